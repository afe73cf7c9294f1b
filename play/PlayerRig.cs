using UnityEngine;
using UnityEngine.UI;

namespace Play {
    /// <summary>
    /// The player as the game scene holds it: body (controller, motor, input, stats, movement, swim,
    /// stamina, health won back from food as hours pass), camera with hands, the HUD bars and effect icons,
    /// and the ground and sea it swims in.
    /// </summary>
    public static class PlayerRig {
        /// <summary>Where the player starts: on the dock, facing along it to the open sea.</summary>
        public static readonly Vector3 DockStart = new Vector3(-20, 2.1f, -8);

        public static GameObject Build() {
            BuildSea();
            BuildDock();

            // Named as the game looks it up (SaveAndRest finds it by this name).
            var player = new GameObject("SaltPlayer");
            player.tag = "Player";
            player.layer = LayerMask.NameToLayer("Player");
            player.transform.position = DockStart;

            var stats = player.AddComponent<UnitStats>();
            stats.initialStats = new[] {
                new UnitStatValue(UnitStat.MaxHealth, 100),
                new UnitStatValue(UnitStat.Health, 100),
                new UnitStatValue(UnitStat.MaxCombatStamina, 100),
                new UnitStatValue(UnitStat.CombatStamina, 100),
                new UnitStatValue(UnitStat.CombatStaminaRegenRate, 20),
                new UnitStatValue(UnitStat.CombatStaminaRecoveryDuration, 1),
                new UnitStatValue(UnitStat.CombatStaminaExhaustionDuration, 2),
                new UnitStatValue(UnitStat.MaxFood, 100),
                new UnitStatValue(UnitStat.Food, 50),
            };
            player.AddComponent<CharacterController>();
            var motor = player.AddComponent<CharacterMotor>();
            motor.movement.maxForwardSpeed = 4;
            motor.movement.maxSidewaysSpeed = 4;
            motor.movement.maxBackwardsSpeed = 3;
            player.AddComponent<FPSInputController>();
            player.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
            // The right stick turns the body as the mouse does, and pitches the camera.
            var controller = new GameObject("ControllerMaster").AddComponent<ControllerMaster>();
            controller.xJoystickLook = player.AddComponent<JoystickLook>();
            player.AddComponent<AudioSource>();
            player.AddComponent<AIVisible>();
            player.AddComponent<SurfaceHitSound>().initialGroups = new SurfaceHitSound.SurfaceHitSoundGroup[0];
            var footsteps = player.AddComponent<PlayerFootsteps>();
            footsteps.motor = motor;

            // Camera on a rig that crouching lowers, the hands under the camera.
            var cameraRig = new GameObject("CameraRig");
            cameraRig.transform.SetParent(player.transform, false);
            cameraRig.transform.localPosition = new Vector3(0, 0.7f, 0);
            var crouchAnimator = cameraRig.AddComponent<GhettoAnimator>();
            var camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.transform.SetParent(cameraRig.transform, false);
            camera.AddComponent<Camera>();
            camera.AddComponent<AudioListener>();
            camera.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;
            controller.yJoystickLook = camera.AddComponent<JoystickLook>();
            controller.yJoystickLook.direction = JoystickLook.Direction.Vertical;
            var cameraAnimator = camera.AddComponent<Animator>();
            // Both hands bob together as the player moves; each hand is moved by its own animator.
            var hands = new GameObject("Hands");
            hands.transform.SetParent(camera.transform, false);
            hands.AddComponent<HandAnimator>();
            var hand = Hand("Hand", hands.transform, new Vector3(0.3f, -0.3f, 0.5f));
            var catcher = hand.AddComponent<AnimationEventCatcher>();
            var offhand = Hand("Offhand", hands.transform, new Vector3(-0.3f, -0.3f, 0.5f));

            var playerComponent = player.AddComponent<Player>();
            playerComponent.hand = hand.transform;
            playerComponent.offhand = offhand.transform;
            playerComponent.cameraAnimator = cameraAnimator;
            playerComponent.handAnimationEventCatcher = catcher;
            playerComponent.playerFootsteps = footsteps;
            player.AddComponent<PlayerUnit>().unitStats = stats;

            var movement = player.AddComponent<PlayerMovement>();
            movement.footsteps = footsteps;
            movement.crouchCamAnim = crouchAnimator;
            movement.dodgeSound = AudioClip.Create("Dodge", 1, 1, 44100, false);
            var swim = player.AddComponent<PlayerSwim>();
            swim.floatPower = 0.5f;
            swim.dragCoefficient = 0.1f;
            player.AddComponent<PlayerCombatStaminaController>();
            player.AddComponent<PlayerStamina>().playerStats = stats;
            var walking = player.AddComponent<ConsumeStaminaOnMove>();
            walking.playerMovement = movement;
            walking.charMotor = motor;
            walking.walkingConsumption = 0.5f;
            player.AddComponent<PassiveHealthRegen>();

            BuildBars(player.AddComponent<EffectIconDetailsGroup>());
            return player;
        }

        static GameObject Hand(string name, Transform parent, Vector3 localPosition) {
            var hand = new GameObject(name);
            hand.transform.SetParent(parent, false);
            hand.transform.localPosition = localPosition;
            hand.AddComponent<GhettoAnimator>();
            return hand;
        }

        /// <summary>
        /// The sea the player swims in: the world's OceanMaster, or a calm one at height 0 when the world
        /// has none.
        /// </summary>
        static void BuildSea() {
            if (Object.FindObjectOfType<OceanMaster>() != null) {
                return;
            }
            if (Object.FindObjectOfType<VirtualPosition>() == null) {
                new GameObject("World").AddComponent<VirtualPosition>();
            }
            var sea = new GameObject("Ocean");
            sea.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Ocean"));
            sea.AddComponent<OceanMaster>().waves = new OceanWave[0];
        }

        /// <summary>
        /// A dock beside the home island, its deck 1 m above the sea, ending at z = 30 over open water.
        /// It belongs to the world, so it moves with it when the world recentres.
        /// </summary>
        static void BuildDock() {
            var dock = new GameObject("Dock");
            var world = Object.FindObjectOfType<VirtualPosition>();
            dock.transform.SetParent(world.transform, false);
            dock.transform.position = new Vector3(-20, 0.5f, 10);
            dock.AddComponent<BoxCollider>().size = new Vector3(16, 1, 40);
        }

        /// <summary>
        /// The HUD's health, combat stamina and food bars, and a row of the player's effects (EffectSlot0...,
        /// along y = 40).
        /// </summary>
        static void BuildBars(EffectIconDetailsGroup effects) {
            var hud = new GameObject("HUD");
            hud.AddComponent<Canvas>();
            Bar<HealthBarController>("HealthBar", hud.transform);
            Bar<StaminaBarController>("StaminaBar", hud.transform);
            Bar<FoodBarController>("FoodBar", hud.transform);
            GameCrafting.Slots<EffectSlotUI, EffectIconSlotUIGroup>("EffectIcons", hud.transform, "EffectSlot", 8, 40).effectIconDetailsGroup = effects;
        }

        static void Bar<T>(string name, Transform parent) where T : StatBarController {
            var bar = new GameObject(name);
            bar.transform.SetParent(parent, false);
            bar.AddComponent<CanvasGroup>();
            bar.AddComponent<Slider>();
            bar.AddComponent<T>();
        }
    }
}
