/*
 * Chooses which texture the center reticle shows. Callers set a base texture through SetReticle or
 * its three presets, and a separate interacting flag can override it. updateReticle combines the
 * two: while interacting, the long-interact texture is shown whatever base was chosen, and when
 * interaction ends the stored base texture returns. The RawImage and the static instance are only
 * assigned in Start, so calls made before Start log an error and change nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class CenterReticleUI : MonoBehaviour
{
    public Texture defaultReticle;
    public Texture interactReticle;
    public Texture longInteractReticle;

    public static CenterReticleUI instance;

    RawImage reticle;
    Texture currentReticle;
    /// <summary>
    /// Takes priority over currentReticle in updateReticle.
    /// </summary>
    bool isInteracting = false;
    // Use this for initialization
    void Start()
    {
        instance = this;

        reticle = gameObject.GetComponent<RawImage>();

        currentReticle = defaultReticle;
    }

    public void SetReticle(Texture tex)
    {
        // reticle is only fetched in Start, so this catches calls made before Start and objects
        // that have no RawImage.
        if (reticle == null)
        {
            Debug.LogError(name + ": No RawImage for reticle", this);
            return;
        }

        // The base texture is stored even while interacting, so it appears once
        // SetInteracting(false) is called.
        currentReticle = tex;
        updateReticle();
    }

    public void SetReticleDefault()
    {
        SetReticle(defaultReticle);
    }

    public void SetReticleInteract()
    {
        SetReticle(interactReticle);
    }

    public void SetReticleLongInteract()
    {
        SetReticle(longInteractReticle);
    }

    public void updateReticle()
    {
        // For example, after SetReticleInteract and then SetInteracting(true), the long-interact
        // texture shows; SetInteracting(false) brings back the interact texture.
        if (isInteracting)
        {
            reticle.texture = longInteractReticle;
        }
        else
        {
            reticle.texture = currentReticle;
        }
    }

    public void SetInteracting(bool interacting)
    {
        isInteracting = interacting;
        updateReticle();
    }

    public void SetInteractingTrue()
    {
        SetInteracting(true);
    }

    public void SetInteractingFalse(InputData data)
    {
        SetInteracting(false);
    }
}
