using UnityEngine;

namespace Play {
    /// <summary>
    /// World events and the bosses: the Draegon's hour, a daily event the EventMaster starts and ends
    /// by the clock; the open sea, started by the player's distance from the islands; and the Draegon
    /// beyond the end of the dock, whose phases start and end their attack events while its hour
    /// lasts and the player is not out at sea. (The moon's phase events are the environment's.)
    /// </summary>
    public static class GameEvents {
        /// <summary>The Draegon's hour: from 01:00 to 05:00 each day (at a day a minute, 2.5 s to 12.5 s).</summary>
        public const string DraegonHour = "DraegonHour";
        public const string OpenSea = "OpenSea";

        /// <summary>The event each phase of the Draegon starts and ends, by phase.</summary>
        public static readonly string[] AttackEvents = { "DeathAttack", "DarkAttack", "DestructionAttack" };

        public static void Build() {
            var world = Object.FindObjectOfType<VirtualPosition>().transform;
            var root = new GameObject("WorldEvents");

            var hour = Event(DraegonHour, root.transform);
            hour.timeDependent = true;
            hour.recurrence = GameEvent.enRecurrence.daily;
            hour.startTime = new TimeObject(0, 0, 1, 0, 0);
            hour.endTime = new TimeObject(0, 0, 5, 0, 0);

            // Out at sea once the nearest island is more than a grid square away.
            var sea = Event(OpenSea, root.transform);
            var starter = sea.gameObject.AddComponent<DistanceFromIslandEventStarter>();
            starter.compareType = CompareType.Greater;
            starter.gridDistance = 1;

            foreach (var name in AttackEvents) {
                Event(name, root.transform);
            }

            BuildDraegon(world);
        }

        static GameEvent Event(string name, Transform parent) {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            var gameEvent = go.AddComponent<GameEvent>();
            gameEvent.name = name;
            gameEvent.timeDependent = false;
            return gameEvent;
        }

        /// <summary>
        /// The Draegon over the sea past the dock's end; each phase: its conditions (the Draegon's hour
        /// on, the player not at open sea), a GameEventAction starting its attack event, another ending it.
        /// </summary>
        static void BuildDraegon(Transform world) {
            var draegon = new GameObject("Draegon");
            draegon.transform.SetParent(world, false);
            draegon.transform.position = new Vector3(-20, 6, 45);
            var battle = draegon.AddComponent<DraegonBattleController>();

            battle.DeathAttackConditions = Conditions(draegon, "DeathAttack");
            battle.DeathAttackActions = EventAction(draegon, "DeathAttackActions", AttackEvents[0], true);
            battle.DeathAttackEndActions = EventAction(draegon, "DeathAttackEndActions", AttackEvents[0], false);
            battle.DarkAttackConditions = Conditions(draegon, "DarkAttack");
            battle.DarkAttackActions = EventAction(draegon, "DarkAttackActions", AttackEvents[1], true);
            battle.DarkAttackEndActions = EventAction(draegon, "DarkAttackEndActions", AttackEvents[1], false);
            battle.DestructionAttackConditions = Conditions(draegon, "DestructionAttack");
            battle.DestructionAttackActions = EventAction(draegon, "DestructionAttackActions", AttackEvents[2], true);
            battle.DestructionAttackEndActions = EventAction(draegon, "DestructionAttackEndActions", AttackEvents[2], false);
        }

        static GameObject Conditions(GameObject parent, string phase) {
            var go = new GameObject(phase + "Conditions");
            go.transform.SetParent(parent.transform, false);
            go.AddComponent<EventActiveCondition>().eventName = DraegonHour;
            var notAtSea = go.AddComponent<EventActiveCondition>();
            notAtSea.eventName = OpenSea;
            notAtSea.not = true;
            return go;
        }

        static GameObject EventAction(GameObject parent, string name, string eventName, bool start) {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            var action = go.AddComponent<GameEventAction>();
            action.eventName = eventName;
            action.newEventState = start;
            return go;
        }
    }
}
