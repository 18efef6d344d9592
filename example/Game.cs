// The engine's part: what the scene files hold, the frames, and the clicks and keys of a player.
using System.Linq;
using Leviathan.Scenes;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// The order here sets the stat index used by the upgrade arrays built in the UI scene: 0 is
    /// STR, 1 Health, 2 AGL, 3 INT, so SpendPoint(1) acts on Health. Each name also becomes a root
    /// object in the UI scene, which is how Get finds a stat's slider, text or button.
    /// </summary>
    public static readonly string[] UpgradeStats = { "STR", "Health", "AGL", "INT" };
    /// <summary>
    /// Assigned when the Player scene is built, and read afterwards to show how its size follows
    /// the screen.
    /// </summary>
    public static RenderTexture screenTexture;

    /// <summary>
    /// The position is world-space and is set after parenting. For example, Hand is a child of the
    /// camera at height 1.6 and is placed at world height 1.4, not 1.4 above the camera. Without a
    /// parent the object is a root, the only kind getObjectFromScene searches.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// Looks among the scene's root objects only. When no root has that name, getObjectFromScene
    /// gives null and the GetComponent call throws NullReferenceException.
    /// </summary>
    public static T Get<T>(string scene, string name) => LeviathanSceneManager.getObjectFromScene(scene, name).GetComponent<T>();

    /// <summary>
    /// Returns the same slider so it can be set inside a Select.
    /// </summary>
    static Slider WithMax(Slider slider, float max)
    {
        slider.maxValue = max;
        return slider;
    }

    /// <summary>
    /// Builds a character template that stays inactive, while Play hands back a copy named with
    /// (Clone). The camera sits at eye height 1.6, and the weapon follows a hand placed under it.
    /// </summary>
    static GameObject Character(string name, float weight, Rig rig)
    {
        GameObject body = Make(name);
        body.SetActive(false);
        var player = body.AddComponent<Player>();
        player.Weight = weight;
        player.Rig = rig;
        body.AddComponent<FPScontroller>();
        body.AddComponent<CharacterController>();
        body.AddComponent<charPhysics>();
        var camera = Make("Camera", body, 0, 1.6f, 0).AddComponent<Camera>();
        camera.gameObject.AddComponent<Look>();
        body.AddComponent<EnterAct>().camera = camera;
        var weapon = Add<weaponParenting>("Weapon", body);
        weapon.parentTo = Make("Hand", camera.gameObject, 0.3f, 1.4f, 0.5f).transform;
        // This object is not kept in a variable; the tests expect Sight.attachmentPos to be this
        // spot, 0.1 above the player.
        Make("AttachmentPos", weapon.gameObject, 0, 0.1f, 0);
        // The dot lies 0.2 behind the weapon, and the sight's ray is expected to start there and
        // point along negative z.
        weapon.gameObject.AddComponent<Sight>().sightDot = Make("SightDot", weapon.gameObject, 0, 0.1f, -0.2f).transform;
        return body;
    }

    /// <summary>
    /// Only registers builders by scene name; Boot then queues the first load.
    /// </summary>
    public static void Scenes()
    {
        // GameManager.Start queues the additive Player load, so this scene brings in the next one.
        Engine.Register("GameManager", () => Add<GameManager>("GameManager").gameObject.AddComponent<BootLoader>());
        Engine.Register("UI", () =>
        {
            var ui = Add<UIManager>("UI");
            ui.UICamera = Add<Camera>("UICamera");
            // Index 0 is the canvas for zone 0 and index 1 the one for later zones, as the zone
            // tests expect.
            ui.UIElements = new[] { Add<Canvas>("BasicCanvas"), Add<Canvas>("AdvancedCanvas") };
            ui.gameObject.AddComponent<GetUIRefrences>();
            ui.gameObject.AddComponent<UIEventSystem>();
            // Created inactive; the boot test expects it active after Boot, so booting turns it
            // on.
            Add<UIRefrences>("StartMenu").gameObject.SetActive(false);
            Add<UIRefrences>("ZoneMenu");
            var bar = Add<loadingBar>("LoadingBar");
            bar.gameObject.AddComponent<Slider>();
            // Generate reads this Text on each frame as the loading band shown next to the bar's
            // value.
            Engine.Set(bar, "loadingtext", bar.gameObject.AddComponent<Text>());
            Add<Rotate_Cube>("LoadingCircle").speed = new Vector3(0, 0, -10);
            GameObject[] stats = UpgradeStats.Select(n => Make(n)).ToArray();
            var upgrade = Add<UpgradeUnbetweenLaod>("Upgrades");
            // All three arrays are built from the same stats array in UpgradeStats order, so index
            // i in each refers to one stat object that holds its button, text and slider.
            Engine.Set(upgrade, "UpgradeButtons", stats.Select(s => s.AddComponent<Button>()).ToArray());
            Engine.Set(upgrade, "Upgradetext", stats.Select(s => s.AddComponent<TMP_Text>()).ToArray());
            // Health's slider tops out at 200 and the rest at 20; the slider clamps any value set
            // above its maximum.
            Engine.Set(upgrade, "sldr_Stats", stats.Select(s => WithMax(s.AddComponent<Slider>(), s.name == "Health" ? 200 : 20)).ToArray());
            Engine.Set(upgrade, "NextZone_btn", Add<Button>("NextZone"));
            // The loading screen handed to the upgrades is the bar's own object.
            Engine.Set(upgrade, "LoadingScreen", bar.gameObject);
        });
        Engine.Register("Startmenu", () =>
        {
            var menu = Add<MenuManager>("Menu");
            // Seven sliders with these maxima, in this order; the test for Tank expects them to
            // read 150, 8, 3, 2, 6, 60 and 10 after selecting it.
            menu.gameObject.AddComponent<StatsUI>().sliders = new float[] { 200, 10, 10, 10, 10, 100, 20 }.Select(m => WithMax(Add<Slider>("Stat"), m)).ToArray();
            // Index 0 is Tank and 1 is Scout, so Play(1, zone) plays as Scout.
            menu.characters = new[]
            {
                Character("Tank", 80, new Rig { Health = 150, STR = 8, AGL = 3, INT = 2, Armor = 6, BatteryCapacity = 60, MoveSpeed = 4, SprintSpeed = 6 }),
                Character("Scout", 40, new Rig { Health = 100, STR = 4, AGL = 8, INT = 6, Armor = 2, BatteryCapacity = 90, MoveSpeed = 6, SprintSpeed = 9 })
            };
        });
        Engine.Register("Player", () =>
        {
            var hud = Add<HUDManager>("HUD");
            // The settings slider runs from 0 to 100; the Escape test expects a value of 75 to
            // give a mouse sensitivity of 30.
            var settings = WithMax(Add<Slider>("SettingMenu"), 100);
            var menu = hud.gameObject.AddComponent<PlayerSettingMenu>();
            Engine.Set(menu, "SettingMenu", settings.gameObject);
            Engine.Set(menu, "slider", settings);
            var volume = Add<Volume>("Volume");
            volume.profile = new VolumeProfile();
            // Glitch1 starts inactive with enable on, and the glitch example later activates it
            // and varies bMultiplier. The IsActive test depends on the order of these five Add
            // calls: true, false, true, false, false.
            var glitch = volume.profile.Add<Limitless_Glitch1>();
            glitch.active = false;
            glitch.enable.value = true;
            volume.profile.Add<LimitlessGlitch10>();
            volume.profile.Add<LimitlessGlitch11>().enable.value = true;
            volume.profile.Add<LimitlessGlitch12>();
            volume.profile.Add<CustomTexV>();
            volume.gameObject.AddComponent<GlitchEffectsManipulationExample>().volume = volume;
            // The same texture is stored in screenTexture and passed as the component's texture,
            // so Main and the tests can watch its size follow Screen.
            Engine.Set(volume.gameObject.AddComponent<RenderTextureAutoResolution>(), "texture", screenTexture = new RenderTexture());
            // The tests expect GraphicsSettings.renderPipelineAsset to be this asset once the
            // component is enabled.
            volume.gameObject.AddComponent<AutoLoadPipelineAsset>().pipelineAsset = new UniversalRenderPipelineAsset();
        });
        Engine.Register("LevelGenerator", () =>
        {
            var level = Add<LevelManager>("Level");
            // With MapSize 4, CountOfPoints 2 and rooms of size 10, the generation test expects
            // six children, the fourth at (10, 0, 10).
            level.MapSize = 4;
            level.CountOfPoints = 2;
            level.room = Make("Room");
            // The room is a template and is kept inactive.
            level.room.SetActive(false);
            level.room.AddComponent<BoxCollider>();
            level.room.AddComponent<RoomOutline>().size = 10;
            // Spawned players end up at (5, 1, 5), one unit above this point.
            Make("SpawnPoint", null, 5, 0, 5).AddComponent<PlayerSpawnPos>();
            GameObject nav = Add<bakeNavMesh>("NavMesh").gameObject;
            // Two surfaces on one object; the navigation test expects both to be built after
            // generation.
            nav.AddComponent<NavMeshSurface>();
            nav.AddComponent<NavMeshSurface>();
            // The only Rigidbody created, which the push test and Main look up with
            // FindObjectOfType.
            Add<Rigidbody>("Crate").gameObject.AddComponent<BoxCollider>();
        });
    }

    // A build's first scene, then the frames in which it boots the rest.
    public static void Boot()
    {
        Scenes();
        // Single mode starts from an empty set of scenes; loads complete only when a frame runs.
        SceneManager.LoadSceneAsync("GameManager", LoadSceneMode.Single);
        // Two frames: the first completes the GameManager load, and loads queued during it, such
        // as Player from GameManager.Start, need the second.
        Engine.Frame(2);
    }

    // The start menu's character button, then Play and a zone.
    public static GameObject Play(int character, int zone)
    {
        // Order matters: the character is chosen before SetCurrentPlayer runs, and the zone is set
        // before LoadLevel builds the level.
        Object.FindObjectOfType<MenuManager>().SelectCharacter(character);
        Object.FindObjectOfType<GetUIRefrences>().SetCurrentPlayer();
        UIManager.current.setCurrentZone(zone);
        GameManager.current.LoadLevel();
        // One frame completes the queued LevelGenerator load; the level itself is then placed over
        // the frames that Generate runs.
        Engine.Frame();
        // For character 1 the tests expect Scout(Clone), a copy living in the Player scene, not
        // the template.
        return GameManager.CurrentPlayer;
    }

    // Frames until the loading bar is full; returns what it showed.
    public static string[] Generate()
    {
        var bar = Object.FindObjectOfType<loadingBar>().GetComponent<Slider>();
        var shown = new System.Collections.Generic.List<string>();
        while (true)
        {
            // The reading is recorded before the check, so the full bar is included: a bar filling
            // to 6 gives seven lines, 0/6 through 6/6.
            shown.Add($"{bar.value}/{bar.maxValue} {bar.GetComponent<Text>().text}");
            // Exact equality can be reached because the slider clamps an overshoot onto maxValue;
            // the loop ends only when it does.
            if (bar.value == bar.maxValue)
                return shown.ToArray();
            Engine.Frame();
        }
    }

    // The loading screen's buttons.
    public static void Spawn()
    {
        // The loading screen is dropped before the player is enabled, and then one frame runs.
        UIManager.current.disableLoadingScreen();
        UIManager.current.EnablePlayer();
        Engine.Frame();
    }

    static void Show(string line) => System.Console.WriteLine("> " + line);

    static void Main()
    {
        Boot();
        UIManager ui = UIManager.current;
        // A local function, so each call reads the current enabled states rather than those at
        // boot.
        string Canvases() => $"UI camera {ui.UICamera.enabled}, canvases {ui.UIElements[0].enabled}/{ui.UIElements[1].enabled}";
        GameObject startMenu = LeviathanSceneManager.getObjectFromScene("UI", "StartMenu");
        Show($"Boot: start menu {startMenu.activeSelf}, {Canvases()}");
        var menu = Object.FindObjectOfType<MenuManager>();
        // Selecting each character in turn shows its rig on the StatsUI sliders.
        for (int i = 0; i < menu.characters.Length; i++)
        {
            menu.SelectCharacter(i);
            Show($"{menu.characters[i].name}: {string.Join(", ", menu.GetComponent<StatsUI>().sliders.Select(s => s.value))}");
        }
        GameObject player = Play(1, 0);
        Show($"Play: {player.name} in {player.scene.name}, zone 0: {Canvases()}");
        foreach (string bar in Generate())
            Show("Loading " + bar);
        Transform level = LevelManager.current.transform;
        Show($"{level.childCount} pieces, room size {level.GetChild(0).GetComponent<BoxCollider>().size}, NavMesh built {string.Join("/", Object.FindObjectOfType<bakeNavMesh>().GetComponents<NavMeshSurface>().Select(n => n.built))}, player at {player.transform.position}, active {player.activeSelf}");
        Spawn();
        Look look = player.GetComponent<EnterAct>().camera.GetComponent<Look>();
        var controller = player.GetComponent<FPScontroller>();
        Show($"Spawned: active {player.activeSelf}, main menu {controller.isInMainMenu}, look/camera/clamped {look.isLookOn}/{look.isCamOn}/{look.clampLook}");
        var sight = Leviathan.Find.FindChild(player.transform, "Weapon").GetComponent<Sight>();
        Show($"Weapon at {sight.transform.position}, hand at {sight.GetComponent<weaponParenting>().parentTo.position}, sight at {sight.attachmentPos}, ray {sight.sightRay.origin} -> {sight.sightRay.direction}");
        GameObject settings = LeviathanSceneManager.getObjectFromScene("Player", "SettingMenu");
        // Two presses: the first opens the settings menu and the second closes it. Each press
        // needs two frames, and a slider value reaches the controller only after one more frame.
        for (int i = 0; i < 2; i++)
        {
            Engine.Press(KeyCode.Escape);
            Engine.Frame(2);
            settings.GetComponent<Slider>().value = 50 + i;
            Engine.Frame();
            Show($"Escape: menu {settings.activeSelf}, inputs paused {player.GetComponent<EnterAct>().PauseInputs}, cursor {Cursor.lockState}; slider {50 + i}: sensitivity {controller.mouseSensitivity}");
        }
        var crate = Object.FindObjectOfType<Rigidbody>();
        // Fakes the controller touching the crate while moving along x; with no downward part, the
        // move stays within the -0.3 limit that the push test shows.
        player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = crate.GetComponent<BoxCollider>(), moveDirection = new Vector3(1, 0, 0) });
        Show($"Push: crate velocity {crate.velocity}");
        GameManager.current.LevelComplete();
        Show($"Level complete: {Canvases()}, sliders {string.Join(", ", UpgradeStats.Select(n => n + " " + Get<Slider>("UI", n).value))}");
        Rig rig = player.GetComponent<Player>().Rig;
        // Stat indices follow UpgradeStats, giving Health, then STR, then AGL; the shared rig is
        // read after each frame.
        foreach (int stat in new[] { 1, 0, 2 })
        {
            Object.FindObjectOfType<UpgradeUnbetweenLaod>().SpendPoint(stat);
            Engine.Frame();
            Show($"SpendPoint({stat}): Rig STR/Health/AGL/INT {rig.STR}/{rig.Health}/{rig.AGL}/{rig.INT}, text {Get<TMP_Text>("UI", "STR").text}, Next zone {Get<Button>("UI", "NextZone").interactable}");
        }
        // Moving to zone 1 reloads LevelGenerator and switches to the advanced canvas.
        ui.setCurrentZone(1);
        GameManager.current.LoadLevel();
        Engine.Frame();
        Show($"Next zone: {Canvases()}");
        var zoneMenu = Get<UIRefrences>("UI", "ZoneMenu");
        zoneMenu.InFocus();
        Show($"Zone menu in focus: shown {zoneMenu.gameObject.activeSelf}, start menu {startMenu.activeSelf}");
        VolumeProfile profile = Object.FindObjectOfType<Volume>().profile;
        profile.TryGet(out Limitless_Glitch1 glitch);
        // Each of the three values is read after its own frame, so the glitch example can change
        // it in between.
        Show($"Glitch1 active {glitch.active}, bMultiplier {string.Join(", ", Enumerable.Range(0, 3).Select(i => { Engine.Frame(); return glitch.bMultiplier.value; }))}");
        Show("IsActive: " + string.Join(", ", profile.components.Select(c => c.GetType().Name + " " + ((IPostProcessComponent)c).IsActive())));
        // The increment runs SetResolution and a frame only after the body, so the first line
        // shows the texture before the change and the second after it.
        for (int i = 0; i < 2; i++, Screen.SetResolution(1280, 720, false), Engine.Frame())
            Show($"Screen {Screen.width}x{Screen.height}: render texture {screenTexture.width}x{screenTexture.height}");
        Show($"Pipeline asset loaded: {GraphicsSettings.renderPipelineAsset == Object.FindObjectOfType<AutoLoadPipelineAsset>().pipelineAsset}");
        Show($"Loading circle rotation {Object.FindObjectOfType<Rotate_Cube>().transform.rotation}");
    }
}
