using UnityEngine;




/// <summary>
/// Sparks when the WorldInteractable it watches raises its interact event.
/// </summary>
public class SparkActionOnInteract : ActionSparker
{
    public WorldInteractable worldInteractableScript;
    public WorldInteractableGroup interactableGroup;


    /// <summary>
    /// The handler is added on enable and removed on disable, so enabling the object again does not
    /// add a second subscription.
    /// </summary>
    void OnEnable()
    {
        if (!worldInteractableScript)
            worldInteractableScript = GetComponent<WorldInteractable>();

        if (worldInteractableScript)
            worldInteractableScript.interactEvent += SparkAction;

        // This error fires on every enable while no interactable can be found.
        if (!worldInteractableScript)
            Debug.LogError(name + " needs world interactable reference or attached on same gameobject", this);
    }

    void OnDisable()
    {
        if (!worldInteractableScript)
            worldInteractableScript = GetComponent<WorldInteractable>();

        if (worldInteractableScript)
            worldInteractableScript.interactEvent -= SparkAction;
    }
}
