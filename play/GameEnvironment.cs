using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace Play {
    /// <summary>
    /// Time, sky, light, wind and sea, and the music and sounds.
    /// </summary>
    public static class GameEnvironment {
        public static void Build() {
            BuildSky();
            BuildSea();
            BuildMusic();
        }

        /// <summary>
        /// The sun and the moon turning with the clock (the moon a little slower, so its phase moves
        /// through the month), the light, fog and tone they give, and the sky sphere they tint.
        /// </summary>
        static void BuildSky() {
            var environment = new GameObject("EnvironmentControl");
            var control = environment.AddComponent<EnvironmentControl>();
            control.dayFogColor = new Color(0.7f, 0.8f, 0.9f, 1f);
            control.nightFogColor = new Color(0.05f, 0.05f, 0.1f, 1f);

            // A day starts at midnight: the sun stands a quarter turn below the horizon.
            var sun = Body("Sun", 270f, 1f);
            sun.maxLightBrightness = 1f;
            // The moon starts opposite the sun (full) and falls back a turn a month.
            var moon = Body("Moon", 90f, 1f - 1f / 29.5f);
            moon.lightGraphScalar = 0.3f;
            // MoonPhase scales the moon's light keys 2 and 3, flare and shaft keys 1 and 2, ambient key 1.
            moon.lightGraph = new AnimationCurve(new Keyframe(-10f, 0f), new Keyframe(0f, 0.05f),
                new Keyframe(20f, 0.6f), new Keyframe(45f, 1f));
            moon.flareGraph = new AnimationCurve(new Keyframe(-10f, 0f), new Keyframe(10f, 0.5f), new Keyframe(45f, 1f));
            moon.sunshaftGraph = new AnimationCurve(new Keyframe(-10f, 0f), new Keyframe(10f, 0.1f), new Keyframe(45f, 0.2f));
            moon.ambientLightGraph = new AnimationCurve(new Keyframe(-10f, 0f), new Keyframe(45f, 0.3f));
            moon.ambientLightColor = new Color(0.6f, 0.7f, 1f);
            control.sun = sun;
            control.moon = moon;

            var phase = moon.gameObject.AddComponent<MoonPhase>();
            phase.sunObject = sun.gameObject;
            foreach (var name in new[] { "NewMoon", "CrescentMoon", "QuarterMoon", "GibbousMoon", "FullMoon" }) {
                var go = new GameObject(name);
                go.transform.SetParent(environment.transform, false);
                // Logged as it starts.
                var gameEvent = go.AddComponent<LogMessageEvent>();
                gameEvent.name = name;
                // Started and ended by MoonPhase, not by the clock.
                gameEvent.timeDependent = false;
            }

            var sky = new GameObject("Skysphere");
            sky.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Skysphere"));
            var skysphere = sky.AddComponent<Skysphere>();
            skysphere.dayColor = new Color(0.4f, 0.6f, 1f);
            skysphere.nightColor = new Color(0.01f, 0.01f, 0.05f);
            skysphere.HorizonFadeColor = new Color(1f, 0.6f, 0.4f);

            // The camera's effects: tone mapping, fog and sun shafts aimed at a point kept towards the sun, with
            // the options that turn them and forward rendering on and off.
            var camera = Camera.main.gameObject;
            camera.AddComponent<HDROption>().tonemapper = camera.AddComponent<Tonemapping>();
            camera.AddComponent<ForwardRenderingOption>();
            var globalFog = camera.AddComponent<GlobalFog>();
            globalFog.startDistance = 50f;
            var shaftTarget = new GameObject("SunShaftTarget").AddComponent<StayTowardsSun>();
            shaftTarget.sun = sun.transform;
            camera.AddComponent<SunShafts>().sunTransform = shaftTarget.transform;
            camera.AddComponent<SunshaftsOption>();
            environment.AddComponent<UpdateSunshafts>();

            // Under the sea the camera thickens the fog, plays its sound and shows the water sphere.
            // The scene's own fog density, which FogMaster keeps as the default to restore.
            RenderSettings.fogDensity = 0.01f;
            var fogMaster = new GameObject("FogMaster").AddComponent<FogMaster>();
            fogMaster.globalFog = globalFog;
            var underwaterSound = camera.AddComponent<AudioSource>();
            underwaterSound.clip = AudioClip.Create("Underwater", 44100 * 10, 1, 44100, false);
            underwaterSound.loop = true;
            var sphere = new GameObject("UnderwaterSphere");
            sphere.transform.SetParent(camera.transform, false);
            var sphereRenderer = sphere.AddComponent<MeshRenderer>();
            sphereRenderer.material = new Material(Shader.Find("Underwater"));
            sphereRenderer.enabled = false;
            var underwater = camera.AddComponent<UnderwaterCamera>();
            underwater.underwaterSphere = sphereRenderer;
            underwater.fogDensity = 0.2f;
            underwater.fogStartDistance = 0f;
        }

        static Sun Body(string name, float rotationOffset, float rotationSpeed) {
            var go = new GameObject(name);
            go.AddComponent<Light>();
            go.AddComponent<LensFlare>();
            var body = go.AddComponent<Sun>();
            body.rotationOffset = rotationOffset;
            body.rotationSpeed = rotationSpeed;
            return body;
        }

        /// <summary>
        /// The wind, and the sea the player rig built: a wave across it, the tide raised and lowered by
        /// the moon, and waves scaled with the wind as the player moves from grid square to square.
        /// </summary>
        static void BuildSea() {
            var wind = new GameObject("WindMaster").AddComponent<WindMaster>();
            wind.windStrengthMultiplier = 8f;
            wind.gustMultiplier = 2f;

            var ocean = Object.FindObjectOfType<OceanMaster>();
            ocean.waves = new[] { new OceanWave { speed = 1f, frequency = 0.5f, scale = 0.05f, direction = new Vector3(1, 0, 1) } };
            var tides = ocean.gameObject.AddComponent<Tides>();
            tides.baseSeaLevel = ocean.transform.position.y;
            tides.tidePower = 0.25f;
            ocean.gameObject.AddComponent<ScaleWavesByPlayerPosition>();
            // The old ocean option swaps the sea's material for a plain one.
            var oceanOption = ocean.gameObject.AddComponent<OceanShaderOption>();
            oceanOption.newOceanMat = ocean.GetComponent<Renderer>().material;
            oceanOption.oldOceanMat = new Material(Shader.Find("OldOcean"));
        }

        /// <summary>
        /// The music player (at the volume option), the sound master with its one-shot source, the
        /// theme at the start, and along the dock: a gate that rings a bell and fades the music out,
        /// then a stretch with its own tune, and a pirate with his.
        /// </summary>
        static void BuildMusic() {
            var musicGO = new GameObject("MusicMaster");
            musicGO.AddComponent<AudioSource>();
            var music = musicGO.AddComponent<MusicMaster>();
            music.normalVolume = 0.4f;
            musicGO.AddComponent<VolumeOptions>().musicVolumeMultiplier = 0.4f;

            var soundGO = new GameObject("SoundMaster");
            soundGO.AddComponent<AudioSource>();
            var sound = soundGO.AddComponent<SoundMaster>();
            var quick = new GameObject("QuickSound");
            quick.transform.SetParent(soundGO.transform, false);
            sound.quickSoundSource = quick.AddComponent<AudioSource>();
            sound.pickupSound = Clip("Pickup", 0.5f);
            sound.critSound = Clip("Crit", 0.5f);
            sound.cripplingBlowSound = Clip("CripplingBlow", 0.5f);
            sound.moneySound = Clip("Money", 0.5f);
            sound.itemEquipSound = Clip("ItemEquip", 0.5f);
            sound.defaultBlockSound = Clip("Block", 0.5f);
            sound.questCompleteSound = Clip("QuestComplete", 2f);

            var theme = Clip("Theme", 60f);
            var dockTune = Clip("DockTune", 30f);
            var bell = Clip("Bell", 3f);
            musicGO.AddComponent<MusicOnStart>().musicClip = theme;

            var world = Object.FindObjectOfType<VirtualPosition>().transform;
            var gate = Zone("DockGate", world, new Vector3(-20, 2, -2), new Vector3(16, 4, 2));
            var enter = new GameObject("DockGateActions");
            enter.transform.SetParent(gate.transform, false);
            var ring = enter.AddComponent<PlaySound>();
            ring.clip = bell;
            ring.playQuickFromSoundMaster = true;
            enter.AddComponent<MusicAction>().fadeOut = true;
            gate.AddComponent<SparkActionOnTriggerEnterExit>().enterActions = enter;

            var dock = Zone("DockMusic", world, new Vector3(-20, 2, 18), new Vector3(16, 4, 12));
            dock.AddComponent<MusicArea>().music = dockTune;
            Pirate(world);
        }

        /// <summary>
        /// A pirate on the dock's right side past the gate: his shanty plays while the player stands
        /// near him and he lives, and he cries out as he dies.
        /// </summary>
        static void Pirate(Transform world) {
            var pirate = new GameObject("Pirate");
            pirate.transform.SetParent(world, false);
            pirate.transform.position = new Vector3(-15, 2.5f, 10);
            pirate.AddComponent<BoxCollider>().size = new Vector3(0.6f, 2f, 1.2f);
            var stats = pirate.AddComponent<UnitStats>();
            stats.initialStats = new[] { new UnitStatValue(UnitStat.MaxHealth, 15), new UnitStatValue(UnitStat.Health, 15) };
            pirate.AddComponent<GameUnit>().unitStats = stats;
            var shanty = pirate.AddComponent<MusicWhileGameUnitAlive>();
            shanty.music = Clip("Shanty", 40f);
            shanty.distance = 3f;
            var cry = new GameObject("PirateDeathCry");
            cry.transform.SetParent(pirate.transform, false);
            cry.AddComponent<AudioSource>().clip = Clip("PirateCry", 2f);
            cry.AddComponent<PlaySoundAction>();
            cry.AddComponent<SparkActionsOnDeath>();
        }

        static AudioClip Clip(string name, float seconds) {
            return AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);
        }

        static GameObject Zone(string name, Transform parent, Vector3 position, Vector3 size) {
            var zone = new GameObject(name);
            zone.transform.SetParent(parent, false);
            zone.transform.position = position;
            var box = zone.AddComponent<BoxCollider>();
            box.size = size;
            box.isTrigger = true;
            // Out of the way of the look, shots and blows, as a trigger volume is.
            zone.layer = LayerMask.NameToLayer("Ignore Raycast");
            return zone;
        }
    }
}
