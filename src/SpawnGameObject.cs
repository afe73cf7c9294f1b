/*
 * Base for spawners that can be nested in a hierarchy. Spawn asks the subclass for an object
 * through OnSpawn, raises spawnEvent with the result, and can then run every IAction on this
 * object. weight is read by a parent random selector, and spawnOnStart triggers Spawn once after
 * the Conditional setup.
 */
using UnityEngine;

public abstract class SpawnGameObject : Conditional
{
    public bool spawnOnStart = false;
    public bool runActionsOnSpawn = false;
    public float weight = 1.0F;

    public event System.Action<GameObject> spawnEvent;

    public GameObject Spawn()
    {
        GameObject newObject = OnSpawn();
        // The event fires even when OnSpawn returned null, so listeners must accept null.
        if (spawnEvent != null) { spawnEvent(newObject); }
        if (runActionsOnSpawn)
        {
            IAction[] actions = gameObject.GetInterfaces<IAction>();
            // Actions receive null as their argument and run whether or not anything was spawned.
            foreach(IAction action in actions) { action.DoAction(null); }
        }
        return newObject;
    }

    public abstract GameObject OnSpawn();

    protected override void Start()
    {
        base.Start();
        if (spawnOnStart) { Spawn(); }
    }

}
