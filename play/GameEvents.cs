using UnityEngine;

namespace Play {
    /// <summary>
    /// World events and the bosses: the Draegon's hour, a daily event the EventMaster starts and ends
    /// by the clock; the open sea, started by the player's distance from the islands; aboard, while
    /// the player stands on a boat; the Draegon beyond the end of the dock, whose phases start and
    /// end their attack events while its hour lasts and the player is not out at sea; and the rune
    /// pillar that wakes the ancient skull. (The moon's phase events are the environment's.) Each attack
    /// weakens the player while it lasts, and aboard the player fishes the better.
    /// </summary>
    public static class GameEvents {
        /// <summary>The Draegon's hour: from 01:00 to 05:00 each day.</summary>
        public const string DraegonHour = "DraegonHour";
        public const string OpenSea = "OpenSea";
        public const string OnBoat = "OnBoat";
        /// <summary>Started by the rune pillar; it wakes the ancient skull.</summary>
        public const string SkullAwakens = "SkullAwakens";
        /// <summary>Lasts while the ancient skull is awake.</summary>
        public const string SkullBattle = "SkullBattle";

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

            // Each attack weakens the player's guard while it lasts: against blows, cold, blasts.
            var weakened = new[] { UnitStat.Armor, UnitStat.ColdResist, UnitStat.ExplosionArmor };
            for (int i = 0; i < AttackEvents.Length; i++) {
                Event(AttackEvents[i], root.transform);
                Weaken(AttackEvents[i], weakened[i]);
            }

            // Aboard while the player stands on a boat, where they fish the better.
            var aboard = Event<ModifyPlayerStatEvent>(OnBoat, root.transform);
            aboard.statMods = new[] { new UnitStatValue(UnitStat.Fishing, 1) };
            aboard.gameObject.AddComponent<PlayerOnBoatEventStarter>();

            BuildDraegon(world);
            BuildSkull(world, root.transform);
        }

        /// <summary>
        /// A rune pillar on the dock's right edge, 16 m ahead of the start. Interact at it by night
        /// (20:00 to 06:00) and answer yes: it starts its event, and that wakes the ancient skull
        /// over the sea beyond the dock's end, with three pillar tops round it. Awake, it blasts a
        /// pillar top every 15 s (two from the fourth round, three from the eighth) and its skull
        /// every 30 s after the first 15.
        /// </summary>
        static void BuildSkull(Transform world, Transform events) {
            var pillar = new GameObject("RunePillar");
            pillar.transform.SetParent(world, false);
            pillar.transform.position = new Vector3(-13f, 2.5f, 8f);
            pillar.AddComponent<BoxCollider>().size = new Vector3(1, 3, 1);
            pillar.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Standard"));
            pillar.AddComponent<WorldInteractable>();
            pillar.AddComponent<SparkActionOnInteract>();
            var night = new GameObject("Conditions");
            night.transform.SetParent(pillar.transform, false);
            var time = night.AddComponent<TimeOfDayCondition>();
            time.startTime = 20f;
            time.endTime = 6f;
            var sender = pillar.AddComponent<ConditionalMessageSender>();
            sender.conditionsTransform = night.transform;
            pillar.AddComponent<SparkConditionalAction>().targetConditional = sender;
            pillar.AddComponent<RunePillar>().dialogText = "Touch the rune?";
            var awakens = pillar.AddComponent<GameEvent>();
            awakens.name = SkullAwakens;
            awakens.timeDependent = false;

            var skull = new GameObject("AncientSkull");
            skull.transform.SetParent(world, false);
            skull.transform.position = new Vector3(-20, 4, 60);
            skull.SetActive(false);
            skull.AddComponent<UnitStats>().initialStats = new[] {
                new UnitStatValue(UnitStat.MaxHealth, 500), new UnitStatValue(UnitStat.Health, 500),
            };
            skull.AddComponent<GameUnit>().unitName = "Ancient Skull";
            var boss = skull.AddComponent<AncientSkullBoss>();
            boss.SkullExplosionPrefab = Blast("SkullExplosion");
            boss.PillarExplosionPrefab = Blast("PillarExplosion");
            boss.skullPosition = Spot(skull, "Skull", new Vector3(0, 2, 0));
            boss.pillarTopLocations = new[] {
                Spot(skull, "PillarTop0", new Vector3(-8, 6, 0)), Spot(skull, "PillarTop1", new Vector3(8, 6, 0)),
                Spot(skull, "PillarTop2", new Vector3(0, 6, 8)),
            };
            Event(SkullBattle, events);
            boss.OnEnableActions = EventAction(skull, "OnEnableActions", SkullBattle, true);
            boss.OnDisableActions = EventAction(skull, "OnDisableActions", SkullBattle, false);

            var wake = new GameObject("WakeTheSkull");
            wake.transform.SetParent(events, false);
            wake.AddComponent<SparkActionOnGameEvent>().eventName = SkullAwakens;
            wake.AddComponent<ActivateGameObjectAction>().target = skull;
        }

        static Transform Spot(GameObject parent, string name, Vector3 localPosition) {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = localPosition;
            return go.transform;
        }

        /// <summary>A blast placeholder, gone after two seconds.</summary>
        static GameObject Blast(string name) {
            var blast = new GameObject(name);
            blast.transform.SetParent(GameScene.prefabs, false);
            blast.AddComponent<DestroyAfterTime>().lifetime = 2f;
            return blast;
        }

        /// <summary>
        /// An effect on the player, 5 off the stat, applied as the attack event starts and taken off as
        /// it ends; its icon is shown while it lasts.
        /// </summary>
        static void Weaken(string attack, UnitStat stat) {
            var weaken = new GameObject(attack + "Weakness");
            weaken.transform.SetParent(GameScene.player.transform, false);
            weaken.AddComponent<ApplyEffectsOnEvent>().eventName = attack;
            var ended = weaken.AddComponent<ApplyEffectsOnEvent>();
            ended.eventName = attack;
            ended.onEventEnd = true;
            ended.unApplyEffects = true;
            weaken.AddComponent<BuffStats>().statBuffs = new[] { new UnitStatValue(stat, -5) };
            SceneUI.EffectIcon(weaken, "Weakened " + stat, "5 less " + stat + " while the Draegon attacks");
        }

        static GameEvent Event(string name, Transform parent) {
            return Event<GameEvent>(name, parent);
        }

        static T Event<T>(string name, Transform parent) where T : GameEvent {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            var gameEvent = go.AddComponent<T>();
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
