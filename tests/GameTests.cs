/*
 * Runs xUnit tests one at a time, because they share static game state, and each test starts from
 * a freshly reset and booted game. A helper plays as Scout in zone 0, generates the level and
 * spawns. The tests step frames and then check scenes, menus, loading, spawning, input, pushes,
 * upgrades, post-processing, rendering and small helpers through public state.
 */
using System.IO;
using System.Linq;
using Leviathan;
using Leviathan.Scenes;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test boots the game anew, from the scene content that example/ registers.
public class GameTests
{
    static UIManager UI => UIManager.current;

    /// <summary>
    /// xUnit builds a new instance for each test, so this resets the engine and boots again before
    /// every test. CurrentPlayer is a static field and is cleared by hand.
    /// </summary>
    public GameTests()
    {
        Engine.Reset();
        GameManager.CurrentPlayer = null;
        Game.Boot();
    }

    static GameObject RootObject(string scene, string name) => LeviathanSceneManager.getObjectFromScene(scene, name);

    /// <summary>
    /// Plays as Scout in zone 0, runs loading to the end and spawns, the usual start for tests that
    /// need a live player.
    /// </summary>
    static GameObject Spawned()
    {
        GameObject player = Game.Play(1, 0);
        Game.Generate();
        Game.Spawn();
        return player;
    }

    [Fact]
    public void BootShowsTheStartMenuWithTheUIOff()
    {
        // After Boot the start menu is up while the UI camera and both canvases are off. The
        // Player scene's HUD root exists, so that load has completed.
        Assert.True(RootObject("UI", "StartMenu").activeSelf);
        Assert.False(UI.UICamera.enabled || UI.UIElements[0].enabled || UI.UIElements[1].enabled);
        Assert.NotNull(RootObject("Player", "HUD"));
    }

    [Fact]
    public void ChoosingACharacterShowsItsRig()
    {
        var menu = Object.FindObjectOfType<MenuManager>();
        menu.SelectCharacter(0);
        // Tank's values in StatsUI order; the sliders' maxima are set in the Startmenu builder.
        Assert.Equal(new float[] { 150, 8, 3, 2, 6, 60, 10 }, menu.GetComponent<StatsUI>().sliders.Select(s => s.value));
    }

    [Fact]
    public void PlayPutsACopyOfTheCharacterInThePlayerRootObject()
    {
        GameObject player = Game.Play(1, 0);
        // The (Clone) suffix shows that the returned player is a copy, not the Startmenu template.
        Assert.Equal("Scout(Clone)", player.name);
        Assert.Equal("Player", player.scene.name);
        Assert.Contains("UI", LeviathanSceneManager.immortalScenes);
        Assert.Equal("GameManager", Object.FindObjectOfType<GetUIRefrences>().GameManagerRef.name);
    }

    [Fact]
    public void ZoneZeroShowsTheBasicCanvasAndLaterZonesReloadBehindTheAdvancedOne()
    {
        Game.Play(0, 0);
        LevelManager first = LevelManager.current;
        Assert.True(UI.UICamera.enabled && UI.UIElements[0].enabled && !UI.UIElements[1].enabled);
        UI.setCurrentZone(1);
        GameManager.current.LoadLevel();
        // One frame finishes both the queued unload of the old level and the load of the new one.
        Engine.Frame();
        Assert.Equal(1, GameManager.CurrentLevel);
        Assert.True(UI.UIElements[1].enabled);
        // A destroyed Unity object converts to false, so this proves the first level's manager is
        // gone.
        Assert.False(first);
    }

    [Fact]
    public void TheLevelIsPlacedAPieceAFrameBehindTheLoadingBar()
    {
        Game.Play(0, 0);
        int raised = 0;
        // Counts how often generation reports that it is complete.
        LevelManager.current.OnlevelWasGenerated += () => raised++;
        string[] bands = { "Uploading Narual Synapsis...", "Pairing nervous System...", "Securing Connection...", "F.I.V.R Connection Complete..." };
        // Seven readings from 0/6 to 6/6, with the band text changing at values 2, 4 and 5.
        Assert.Equal(new[] { 0, 0, 1, 1, 2, 3, 3 }.Select((b, i) => $"{i}/6 {bands[b]}"), Game.Generate());
        // The completion event follows the full bar and is raised once within the next two frames.
        Engine.Frame(2);
        Assert.Equal(1, raised);
        Transform level = LevelManager.current.transform;
        // Six placed pieces; the fourth sits at (10, 0, 10) with a cube collider 10 wide, matching
        // room size 10.
        Assert.Equal(6, level.childCount);
        Assert.Equal(new Vector3(10, 0, 10), level.GetChild(3).position);
        Assert.Equal(new Vector3(10, 10, 10), level.GetChild(3).GetComponent<BoxCollider>().size);
    }

    [Fact]
    public void TheNavMeshIsBakedWhenTheLevelIsGenerated()
    {
        Game.Play(0, 0);
        // Fetched before generation, so the same two components are checked after it.
        var surfaces = Object.FindObjectOfType<bakeNavMesh>().GetComponents<NavMeshSurface>();
        Game.Generate();
        Assert.All(surfaces, s => Assert.True(s.built));
    }

    [Fact]
    public void ThePlayerWaitsBehindTheLoadingScreenThenSpawns()
    {
        GameObject player = Game.Play(0, 0);
        Game.Generate();
        // After loading, the player stands one unit above the spawn point at (5, 0, 5) but stays
        // inactive until Spawn.
        Assert.Equal(new Vector3(5, 1, 5), player.transform.position);
        Assert.False(player.activeSelf);
        Game.Spawn();
        Look look = player.GetComponent<EnterAct>().camera.GetComponent<Look>();
        Assert.True(player.activeSelf && look.isLookOn && look.isCamOn);
        Assert.False(look.clampLook || player.GetComponent<FPScontroller>().isInMainMenu);
    }

    [Fact]
    public void EscapeTogglesTheSettingsMenu()
    {
        GameObject player = Spawned();
        GameObject menu = RootObject("Player", "SettingMenu");
        var input = player.GetComponent<EnterAct>();
        // Hidden first, so finding it visible proves that Escape showed the cursor.
        Cursor.visible = false;
        Engine.Press(KeyCode.Escape);
        Engine.Frame(2);
        Assert.True(menu.activeSelf && input.PauseInputs && Cursor.visible && Cursor.lockState == CursorLockMode.None);
        menu.GetComponent<Slider>().value = 75;
        // The slider raises no event, so the new sensitivity is picked up during a frame: 75 on
        // the slider gives 30.
        Engine.Frame();
        Assert.Equal(30, player.GetComponent<FPScontroller>().mouseSensitivity);
        Engine.Press(KeyCode.Escape);
        Engine.Frame(2);
        Assert.False(menu.activeSelf || input.PauseInputs);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // ActivateMenu opens the menu and pauses input directly, with no key press or frame.
        Object.FindObjectOfType<PlayerSettingMenu>().ActivateMenu();
        Assert.True(menu.activeSelf && input.PauseInputs);
    }

    [Fact]
    public void ThePlayerPushesBodiesSidewaysByItsWeight()
    {
        GameObject player = Spawned();
        var crate = Object.FindObjectOfType<Rigidbody>();
        // Sets the player's weight, clears the crate's velocity and fakes one controller hit. It
        // returns the velocity's summed components, so one number shows the push.
        float Push(float weight, float down, Collider collider)
        {
            player.GetComponent<Player>().Weight = weight;
            crate.velocity = new Vector3();
            player.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = collider, moveDirection = new Vector3(1, down, 1) });
            return crate.velocity.x + crate.velocity.y + crate.velocity.z;
        }
        Collider box = crate.GetComponent<Collider>();
        // With a slight downward move of -0.3, weights of 50, 49, 25 and 24 give pushes of 10,
        // 4.9, 2.5 and 1.6.
        Assert.Equal(new[] { 10f, 4.9f, 2.5f, 1.6f }, new[] { 50f, 49, 25, 24 }.Select(w => Push(w, -0.3f, box)));
        // Just past -0.3 downward there is no push at all.
        Assert.Equal(0, Push(50, -0.31f, box));
        // Touching the player's own controller collider pushes nothing.
        Assert.Equal(0, Push(50, 0, player.GetComponent<CharacterController>()));
        crate.isKinematic = true;
        // A kinematic body is not pushed, even by a level move.
        Assert.Equal(0, Push(50, 0, box));
    }

    [Fact]
    public void ALevelCompleteOpensUpgradesThatRaiseThenLowerStats()
    {
        GameObject player = Spawned();
        GameManager.current.LevelComplete();
        Assert.True(UI.UICamera.enabled && UI.UIElements[0].enabled && !UI.UIElements[1].enabled);
        Rig rig = player.GetComponent<Player>().Rig;
        string Spend(int stat)
        {
            if (stat >= 0)
                Object.FindObjectOfType<UpgradeUnbetweenLaod>().SpendPoint(stat);
            Engine.Frame();
            // One line of state: the AGL slider, the rig's STR, Health and AGL, the INT text, and
            // whether Next zone can be pressed.
            return $"{Game.Get<Slider>("UI", "AGL").value} {rig.STR} {rig.Health} {rig.AGL} {Game.Get<TMP_Text>("UI", "INT").text} {Game.Get<Button>("UI", "NextZone").interactable}";
        }
        // Before spending: Scout's base stats, INT shows + and Next zone is off.
        Assert.Equal("8 4 100 8 + False", Spend(-1));
        // A point on Health adds 25, taking it from 100 to 125.
        Assert.Equal("8 4 125 8 + False", Spend(1));
        // After a point on STR, the INT text turns to - and Next zone turns on.
        Assert.Equal("8 5 125 8 - True", Spend(0));
        // AGL now drops by one, from 8 to 7, on both the rig and the slider; a second try changes
        // nothing.
        Assert.Equal("7 5 125 7 - True", Spend(2));
        Assert.Equal("7 5 125 7 - True", Spend(2));
        // The template's rig still has Health 100, so the upgrades changed only the copy's rig.
        Assert.Equal(100, MenuManager.currentSelectedChar.GetComponent<Player>().Rig.Health);
    }

    [Fact]
    public void APanelInFocusHidesTheOthers()
    {
        GameObject start = RootObject("UI", "StartMenu");
        GameObject zone = RootObject("UI", "ZoneMenu");
        // Focusing one panel hides the other, whichever way round.
        zone.GetComponent<UIRefrences>().InFocus();
        Assert.False(start.activeSelf);
        Assert.True(zone.activeSelf);
        start.GetComponent<UIRefrences>().InFocus();
        Assert.True(start.activeSelf && !zone.activeSelf);
    }

    [Fact]
    public void TheGlitchExampleDrivesGlitch1OrLogsItsHint()
    {
        VolumeProfile profile = Object.FindObjectOfType<Volume>().profile;
        profile.TryGet(out Limitless_Glitch1 glitch);
        // Ten samples, one per frame, must stay within the parameter's -2 to 2 range and must not
        // all be equal.
        float[] seen = Enumerable.Range(0, 10).Select(i => { Engine.Frame(); return glitch.bMultiplier.value; }).ToArray();
        Assert.True(glitch.active && seen.All(v => v >= -2 && v <= 2) && seen.Distinct().Count() > 1);
        // In Add order, Glitch1 and Glitch11, whose enable was set, report active and the rest do
        // not.
        Assert.Equal(new[] { true, false, true, false, false }, profile.components.Select(c => ((IPostProcessComponent)c).IsActive()));
        var log = new StringWriter();
        // Console output is captured so the hint can be checked.
        System.Console.SetOut(log);
        profile.components.Remove(glitch);
        // A second example, now with no Glitch1 in the profile, should log the hint within two
        // frames.
        new GameObject("Other").AddComponent<GlitchEffectsManipulationExample>().volume = Object.FindObjectOfType<Volume>();
        Engine.Frame(2);
        Assert.Contains("Add Glitch1 effect to your Volume", log.ToString());
    }

    [Fact]
    public void TheRenderTextureFollowsTheScreenOrKeepsItsResolution()
    {
        // One frame after a resolution change, the shared texture matches the screen.
        Screen.SetResolution(1280, 720, false);
        Engine.Frame();
        Assert.Equal((1280, 720), (Game.screenTexture.width, Game.screenTexture.height));
        var texture = new RenderTexture();
        var holder = new GameObject("Fixed");
        // Kept inactive while its fields are filled, so once enabled the component starts with
        // auto resolution off and a fixed 640x480.
        holder.SetActive(false);
        var resolution = holder.AddComponent<RenderTextureAutoResolution>();
        Engine.Set(resolution, "texture", texture);
        Engine.Set(resolution, "autoResolution", false);
        Engine.Set(resolution, "resolution", new Vector2Int(640, 480));
        holder.SetActive(true);
        Engine.Frame();
        Assert.Equal((640, 480), (texture.width, texture.height));
    }

    [Fact]
    public void ThePipelineAssetIsLoadedOnEnable()
    {
        Assert.Same(Object.FindObjectOfType<AutoLoadPipelineAsset>().pipelineAsset, GraphicsSettings.renderPipelineAsset);
    }

    [Fact]
    public void ACubeTurnsBySpeedEveryFrame()
    {
        var cube = new GameObject("Cube").AddComponent<Rotate_Cube>();
        cube.speed = new Vector3(0, 30, 0);
        // Speed is applied per frame: 30 degrees about y, three times, makes 90 and turns forward
        // from +z to +x, so x is 1 to four places.
        Engine.Frame(3);
        Assert.Equal(1, cube.transform.forward.x, 4);
    }

    [Fact]
    public void TheWeaponFollowsTheHand()
    {
        Transform player = Spawned().transform;
        // After spawning, the weapon's position matches the hand's.
        Assert.Equal(Find.FindChild(player, "Hand").position, Find.FindChild(player, "Weapon").position);
    }

    [Fact]
    public void TheSightKeepsItsAttachmentAndCastsBackwardsFromItsDot()
    {
        GameObject player = Spawned();
        var sight = Find.FindChild(player.transform, "Weapon").GetComponent<Sight>();
        // The attachment point keeps its height of 0.1 above the player, and the ray starts at the
        // sight dot and points along -z.
        Assert.Equal(player.transform.position + new Vector3(0, 0.1f, 0), sight.attachmentPos);
        Assert.Equal(sight.sightDot.position, sight.sightRay.origin);
        Assert.Equal(-1, sight.sightRay.direction.z);
    }

    [Fact]
    public void TheBlueprintCopyConstructorCopiesTheGunsStats()
    {
        // Made without running any constructor, so only the fields set below hold values and
        // reciolSpeed keeps its default.
        var gun = (BluePrintGun)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(BluePrintGun));
        gun.damage = 40;
        gun.shootType = BluePrintGun.ShootType.Burrst;
        gun.gunType = BluePrintGun.GunType.HandGun;
        gun.recoilRot = gun.HIP_POS = gun.ADS_POS = new Vector3(1, 2, 3);
        var copy = new BluePrintGun(gun);
        // Seven fields, including the unset reciolSpeed, must match between the original and the
        // copy.
        Assert.Equal((40, BluePrintGun.ShootType.Burrst, gun.recoilRot, gun.gunType, gun.HIP_POS, gun.ADS_POS, gun.reciolSpeed),
            (copy.damage, copy.shootType, copy.recoilRot, copy.gunType, copy.HIP_POS, copy.ADS_POS, copy.reciolSpeed));
    }

    [Fact]
    public void CrossSceneObjectsAreFoundByName()
    {
        var door = new GameObject("Door");
        CrossGameOjectRefrences.CrossSceneObjects.Add(door);
        // Lookup by name returns the registered object, or null when no object has that name.
        Assert.Same(door, CrossGameOjectRefrences.Find("Door"));
        Assert.Null(CrossGameOjectRefrences.Find("Window"));
    }
}
