/*
 * Despawns every unit of the SpawnGroup on this object when a named game event starts, ends or
 * both, as chosen by begin and end. The handler is added in Start and removed in OnDestroy under
 * the same flags, so the flags must keep their Start values.
 */
using UnityEngine;

public class DespawnSpawngroupOnEvent : MonoBehaviour
{
    public string eventName;
    public bool end;
    public bool begin = true;

    void Start()
    {
        // An unknown event name leaves nothing subscribed.
        GameEvent gameEvent = EventMaster.GetEvent(eventName);
        if (gameEvent)
        {
            if (begin)
            {
                gameEvent.startAction += DespawnSpawnGroup;
            }

            if (end)
            {
                gameEvent.endAction += DespawnSpawnGroup;
            }
        }
    }

    void DespawnSpawnGroup()
    {
        // The group is looked up on each event, so an object without one simply does nothing.
        SpawnGroup sp = GetComponent<SpawnGroup>();
        if (sp)
        {
            sp.DespawnAll();
        }
    }

    void OnDestroy()
    {
        GameEvent gameEvent = EventMaster.GetEvent(eventName);
        if (gameEvent)
        {
            if (begin)
            {
                gameEvent.startAction -= DespawnSpawnGroup;
            }

            if (end)
            {
                gameEvent.endAction -= DespawnSpawnGroup;
            }
        }
    }
}
