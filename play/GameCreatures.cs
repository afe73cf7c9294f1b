using BTree;
using UnityEngine;

namespace Play {
    /// <summary>
    /// Units that are hit and die, the enemies and their behaviour trees, and the spawn groups.
    /// The home island builds a nav grid, then its spawn groups place an enemy and a few crabs, whose
    /// full count starts the crab swarm; a static spawn spot on the dock holds what the seed picks;
    /// the player can be hit, dies, and wakes again.
    /// </summary>
    public static class GameCreatures {
        public const string CrabSwarm = "CrabSwarm";

        public static void Build() {
            var player = GameScene.player;
            // The player's body takes hits; its death shows a window until the respawn.
            player.AddComponent<HitableSurface>();
            var death = new GameObject("DeathWindow").AddComponent<GUIWindow>();
            death.appearance.draw = false;
            death.text.textShadow = false;
            death.text.text = "You died";
            player.GetComponent<PlayerUnit>().deathGUI = death;
            new GameObject("TriggerMaster").AddComponent<TriggerMaster>();
            // The damage the player takes rises on screen.
            var incoming = new GameObject("IncomingDamage").AddComponent<GUIDamageTextQueue>();
            incoming.defaultStyle = new GUIStyle();
            incoming.critStyle = new GUIStyle();
            Object.FindObjectOfType<GUIMaster>().incomingDamageGUI = incoming;

            // A gangplank from the dock's side over to the island's shore, part of the world.
            var plank = new GameObject("Gangplank");
            plank.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            plank.transform.position = new Vector3(-5, 0.7f, 6);
            plank.AddComponent<BoxCollider>().size = new Vector3(16, 1, 3);

            // The player's padded vest halves every hit; a fire trap on the dock, 6 m left of the start,
            // burns whoever steps in.
            var vest = new GameObject("PaddedVest");
            vest.transform.SetParent(player.transform, false);
            vest.AddComponent<HitMessageModifier>().scalar = 0.5f;
            FireTrap();
            DriftSpot();

            // The island builds its nav grid, then spawns its groups over it.
            var island = Object.FindObjectOfType<IslandPlacement>().homeIsland;
            var tree = island.GetComponent<IslandGenerator>().normalGenTree;
            var navNode = Node<NavGridAddon>(tree.gameObject, "NavGrid");
            var template = navNode.gameObject.AddComponent<NavGrid>();
            template.minWalkableHeight = 0.3f;
            template.unwalkableDegrees = 55f;
            navNode.addRadiusModiferPostprocess = false;
            var enemies = SpawnNode(tree.gameObject, "EnemySpawn", Group("EnemyGroup", Enemy(player)), 1, false);
            var crabGroup = Group("CrabGroup", Crab());
            // Three crabs on an island start the swarm, logged as it starts.
            crabGroup.AddComponent<LogMessageEvent>().name = CrabSwarm;
            crabGroup.GetComponent<GameEvent>().timeDependent = false;
            // They scatter when the ancient skull awakens.
            crabGroup.AddComponent<DespawnSpawngroupOnEvent>().eventName = GameEvents.SkullAwakens;
            var swarm = crabGroup.AddComponent<SpawnGroupCountEventStarter>();
            swarm.compareType = CompareType.GreaterEqual;
            swarm.threshold = 3;
            var crabs = SpawnNode(tree.gameObject, "CrabSpawn", crabGroup, 3, true);
            var children = new System.Collections.Generic.List<AsyncTreeNode>(tree.children);
            children.AddRange(new AsyncTreeNode[] { navNode, enemies, crabs });
            tree.children = children.ToArray();
        }

        static void FireTrap() {
            var trap = new GameObject("FireTrap");
            trap.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            trap.transform.position = new Vector3(-26, 1.6f, -8);
            var box = trap.AddComponent<BoxCollider>();
            box.size = new Vector3(1.5f, 1, 1.5f);
            box.isTrigger = true;
            trap.AddComponent<SparkActionOnTriggerEnterExit>().enterActions = trap;
            var blast = trap.AddComponent<AOEDamageAction>();
            blast.damage = GameItems.Hit(HitMessageTag.Heat, 180);
            blast.damageRadius = 2f;
            blast.requireLOS = false;
            trap.AddComponent<UnitEffectOnCollision>().charges = 1000;
            var burn = Child(trap, "Burn").AddComponent<DamageOverTimeEffect>();
            burn.damagePerTick = GameItems.Hit(HitMessageTag.Heat, 5);
            burn.duration = 5f;
            burn.tickLength = 1f;
            SceneUI.EffectIcon(burn.gameObject, "Burn", "5 heat damage a second for 5 seconds");
        }

        /// <summary>
        /// A static spawn spot on the dock's right edge near its end: the world seed and the spot's
        /// place pick what lies there, a barrel or driftwood, the same in every run of a world.
        /// </summary>
        static void DriftSpot() {
            var spot = new GameObject("DriftSpot");
            spot.transform.SetParent(Object.FindObjectOfType<VirtualPosition>().transform, false);
            spot.transform.position = new Vector3(-13f, 1.5f, 24f);
            var drift = spot.AddComponent<StaticSpawnGroupObject>();
            drift.saveKey = "DriftSpot";
            drift.possibles = new[] {
                new SpawnGroupPrefab { prefab = Prefab("Barrel"), chance = 1 }, new SpawnGroupPrefab { prefab = Prefab("Driftwood"), chance = 1 },
            };
        }

        /// <summary>
        /// An enemy that looks for the player, walks to them over the island's nav grid and bites:
        /// a hit and a poison passed to the player.
        /// </summary>
        static GameObject Enemy(GameObject player) {
            var enemy = Prefab("Enemy");
            enemy.AddComponent<UnitStats>().initialStats = new[] {
                new UnitStatValue(UnitStat.MaxHealth, 30), new UnitStatValue(UnitStat.Health, 30),
            };
            // It climbs what the nav grid routes it over (ground up to 55 degrees).
            enemy.AddComponent<CharacterController>().slopeLimit = 60f;
            enemy.AddComponent<LootableGameUnit>().unitName = "Raider";
            enemy.AddComponent<AITarget>();
            var vision = enemy.AddComponent<AIVision>();
            vision.acuity = 10f;
            vision.visionHalfAngle = 180f;
            vision.minDistanceChance = 1f;
            vision.maxDistanceChance = 1f;
            enemy.AddComponent<AIHearing>();
            var movement = enemy.AddComponent<AIMovement>();
            movement.initialMoveSpeed = 3f;
            movement.reach = 0.5f;
            enemy.AddComponent<NavUnit>().stopShortDistance = 1.5f;
            enemy.AddComponent<AIAttack>().attackDuration = 1f;

            var bite = Child(enemy, "Bite");
            var hit = bite.AddComponent<DamageGameUnitAction>();
            hit.target = player.GetComponent<PlayerUnit>();
            hit.hit = GameItems.Hit(HitMessageTag.Slash, 10);
            bite.AddComponent<ApplyChildEffectsOnTransformAction>().to = player.transform;
            var poison = Child(bite, "Poison").AddComponent<DamageOverTimeEffect>();
            poison.damagePerTick = GameItems.Hit(HitMessageTag.Poison, 1);
            poison.duration = 3f;
            poison.tickLength = 1f;
            SceneUI.EffectIcon(poison.gameObject, "Poison", "1 poison damage a second for 3 seconds");
            enemy.AddComponent<SparkActionOnAIAttack>().actionGameObject = bite;

            // Its mind: gather its parts, look and listen; while it has a target bite it in reach,
            // else walk a path to it; a player it only hears (a sneaking one, out of sight) draws
            // it the same way.
            var brain = Child(enemy, "Brain").AddComponent<BehaviorTreeRoot>();
            brain.runOnStart = true;
            brain.aiTransform = enemy.transform;
            var main = Child(brain.gameObject, "Main").AddComponent<Sequence>();
            Reference(main, "AITarget");
            Reference(main, "NavUnit");
            Reference(main, "AIMovement");
            Reference(main, "AIAttack");
            Child(main.gameObject, "Look").AddComponent<AIVisionLeaf>();
            Child(main.gameObject, "Listen").AddComponent<AIHearingLeaf>();
            var act = Child(main.gameObject, "Act").AddComponent<Selector>();
            var pursue = Child(act.gameObject, "Pursue").AddComponent<Sequence>();
            Child(pursue.gameObject, "HasTarget").AddComponent<HasAITargetLeaf>();
            var strike = Child(pursue.gameObject, "Strike").AddComponent<Selector>();
            var inReach = Child(strike.gameObject, "InReach").AddComponent<WithinStopDistanceDecorator>();
            Child(inReach.gameObject, "Attack").AddComponent<AIAttackLeaf>();
            var chase = Child(strike.gameObject, "Chase").AddComponent<Sequence>();
            Child(chase.gameObject, "TargetTransform").AddComponent<SetTargetTransformDataLeaf>();
            WalkTo(chase.gameObject);
            var heard = Child(act.gameObject, "Heard").AddComponent<HeardSomethingDecorator>();
            heard.soundType = AISoundType.Regular;
            var investigate = Child(heard.gameObject, "Investigate").AddComponent<Sequence>();
            var toPlayer = Child(investigate.gameObject, "PlayerTransform").AddComponent<GetPlayerScriptReferenceLeaf>();
            toPlayer.scriptName = "UnityEngine.Transform, UnityEngine";
            toPlayer.dataKey = "TargetTransform";
            WalkTo(investigate.gameObject);

            // Its pack, filled when it spawns and looted from its body; its death stops its mind and
            // is known to the world.
            var pack = Child(enemy, "Pack");
            pack.AddComponent<ItemContainer>();
            var loot = pack.AddComponent<Lootable>();
            loot.generateOnStart = true;
            loot.lootGroups = new System.Collections.Generic.List<LootGroup> {
                new LootGroup { items = new System.Collections.Generic.List<LootItem> {
                    new LootItem { prefab = GameItems.berriesPrefab, minStackSize = 2, maxStackSize = 4 } } },
                new LootGroup { items = new System.Collections.Generic.List<LootItem> { new LootItem { prefab = GameItems.tonicPrefab } } },
            };
            var death = Child(enemy, "DeathActions");
            death.AddComponent<SparkActionsOnDeath>();
            death.AddComponent<SaveFlagAction>().flag = "RaiderSlain";
            death.AddComponent<InfoTextAction>().infoText = "The raider falls.";
            death.AddComponent<DestroyGameObjectAction>().targetGameObject = brain.gameObject;
            return enemy;
        }

        /// <summary>
        /// A path to a point half a metre in front of the "TargetTransform", walked for a second:
        /// the path then follows a moving target, and its end lies in reach of a bite.
        /// </summary>
        static void WalkTo(GameObject sequence) {
            Child(sequence, "TargetPosition").AddComponent<RelativeRadialPointDataLeaf>().distance = 0.5f;
            Child(sequence, "FindPath").AddComponent<NavigationPathLeaf>();
            var walk = Child(sequence, "WalkForASecond").AddComponent<LimitRunningTime>();
            walk.minSeconds = walk.maxSeconds = 1f;
            Child(walk.gameObject, "WalkPath").AddComponent<NavigatePathLeaf>();
        }

        /// <summary>
        /// A placeholder creature: a unit with a body that takes hits, a crab's, 0.6 m across and its top a quarter
        /// metre above the ground, which a walker steps over.
        /// </summary>
        static GameObject Crab() {
            var crab = Prefab("Crab");
            crab.AddComponent<UnitStats>().initialStats = new[] {
                new UnitStatValue(UnitStat.MaxHealth, 5), new UnitStatValue(UnitStat.Health, 5),
            };
            crab.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.5f, 0.6f);
            crab.AddComponent<GameUnit>().unitName = "Crab";
            return crab;
        }

        static GameObject Group(string name, GameObject unit) {
            var group = Prefab(name).AddComponent<SpawnGroup>();
            group.prefabs.Add(new SpawnGroupPrefab { prefab = unit, chance = 1 });
            group.canSpawnNearPlayer = true;
            return group.gameObject;
        }

        /// <summary>
        /// A spawn group node of the island's tree: count units at points chosen on the land, each
        /// dead one back after an hour of game time when respawn is on.
        /// </summary>
        static SpawnGroupAddon SpawnNode(GameObject tree, string name, GameObject group, int count, bool respawn) {
            var node = Node<SpawnGroupAddon>(tree, name);
            node.randomizeString = name;
            node.spawnGroupPrefab = group;
            node.minHeight = 0.5f;
            node.radiusFromCenter = 5f;
            node.minSpawnPointCount = node.maxSpawnPointCount = count + 1;
            node.minSpawnCount = node.maxSpawnCount = count;
            node.randomizeRotation = false;
            node.respawnEnabled = respawn;
            node.minRespawnHours = node.maxRespawnHours = 1f;
            node.respawnVariance = 0f;
            return node;
        }

        static void Reference(Sequence parent, string type) {
            var leaf = Child(parent.gameObject, "Get" + type).AddComponent<GetAncestorScriptReferenceLeaf>();
            leaf.scriptName = type;
            leaf.dataKey = type;
        }

        static GameObject Prefab(string name) {
            var go = new GameObject(name);
            go.transform.SetParent(GameScene.prefabs, false);
            return go;
        }

        static GameObject Child(GameObject parent, string name) {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        static T Node<T>(GameObject parent, string name) where T : AsyncTreeNode {
            var node = Child(parent, name).AddComponent<T>();
            node.children = new AsyncTreeNode[0];
            return node;
        }
    }
}
