/*
 * Builds every scene and prefab the game loads by name: Register hands Host a factory for each
 * prefab and a builder for each scene. Each builder makes GameObjects through the Go, Add, Tween
 * and Fill helpers and wires the fields the game's scripts read. Those scripts later find one
 * another by type or through singletons, so the objects made here are what those lookups return.
 * The unnamed level item and island prefabs are kept in static fields while Register runs, and the
 * cover and level builders read them, so Register has to run before those scenes are built.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The scenes and prefabs that the game loads by name, built in code with the objects and
    /// references its scripts use. Art is blank: sprites are named placeholders.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// These two are registered with a null name, so the builders below reach them through
        /// these fields instead of by name.
        /// </summary>
        private static GameObject levelItemPrefab, islandPrefab;

        public static void Register()
        {
            Host.MakePrefab("Main", () =>
            {
                GameObject main = new GameObject("Main");
                // With 40 levels, GameRunCtrl.IsShowSkipButon shows the skip button on every level
                // numbered below 40.
                main.AddComponent<Main>().totalLevel = 40;
                // The order of the tracks matters: PlayBgMusic picks a track by index, and
                // BgMusicControl.Start asks for index 1, which is the GameMusic source here.
                main.AddComponent<BgMusicControl>().bgMusics = new[] { Add<AudioSource>("MenuMusic", main.transform), Add<AudioSource>("GameMusic", main.transform) };
                return main;
            });
            Host.MakePrefab("ExitGame", () => new GameObject("ExitGame"));
            // Fill gives the dialog its messageText and okButton children, because ShowDialog
            // writes messageText.text straight after instantiating the prefab.
            Host.MakePrefab("Dialog", () => Fill(Add<Dialog>("Dialog", null)).gameObject);
            Host.MakePrefab("ShopPanle", () =>
            {
                ShopW shop = Add<ShopW>("ShopPanle", null);
                // The Shopmove tween starts hidden at scale zero.
                Tween("Shopmove", shop.transform);
                return shop.gameObject;
            });
            // The returned prefab object is stored for MakeLevelItem's later use by
            // LevelListMaker.
            levelItemPrefab = Host.MakePrefab(null, MakeLevelItem);
            islandPrefab = Host.MakePrefab(null, () => Add<MeshRenderer>("Island", null).gameObject);
            Host.MakePrefab("UI", MakeUI);

            // Boot holds only the SceneLoad object, which Program opens first.
            Host.RegisterScene("Boot", () => Add<SceneLoad>("SceneLoad", null));
            Host.RegisterScene("gamecover", MakeCover);
            // Fill gives Loading a child for each of its empty public UI fields.
            Host.RegisterScene("Loading", () => Fill(Add<Loading>("Loading", null)));
            // Ingame and Level100 share one builder, so both scenes get the same level layout.
            Host.RegisterScene("Ingame", MakeLevel);
            Host.RegisterScene("Level100", MakeLevel);
        }

        /// <summary>
        /// With a null parent the object sits at the scene root, so the given position is also its
        /// world position.
        /// </summary>
        private static GameObject Go(string name, Transform parent, float x = 0, float y = 0, float z = 0)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent);
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        /// <summary>
        /// Makes a child object named name under parent, offset by x, y, z, and returns the new
        /// component so callers can set its fields in one chain.
        /// </summary>
        private static T Add<T>(string name, Transform parent, float x = 0, float y = 0, float z = 0) where T : Component, new()
        {
            return Go(name, parent, x, y, z).AddComponent<T>();
        }

        /// <summary>
        /// The object's name doubles as the tween's name; hidden objects start at scale zero and
        /// the others at full scale, for example Tween("CoinAdder", null, false) at scale one.
        /// </summary>
        private static UITween Tween(string tweenName, Transform parent, bool hidden = true)
        {
            UITween tween = Add<UITween>(tweenName, parent);
            tween.tweenName = tweenName;
            tween.transform.localScale = hidden ? Vector3.zero : Vector3.one;
            return tween;
        }

        /// <summary>
        /// The sprite carries only a name, which tells the placeholders apart.
        /// </summary>
        private static Sprite Art(string name)
        {
            return new Sprite { name = name };
        }

        /// <summary>
        /// With trigger set, the collider reports overlaps instead of blocking, as the level items
        /// need.
        /// </summary>
        private static Collider Box(GameObject go, float x, float y, float z, bool trigger = false)
        {
            Collider box = go.AddComponent<Collider>();
            box.size = new Vector3(x, y, z);
            box.isTrigger = trigger;
            return box;
        }

        /// <summary>Gives each empty public Text, Image, Button, Slider, AudioSource or transform field a child of its own.</summary>
        private static T Fill<T>(T component) where T : Component
        {
            // typeof(T) is the type at the call site, so passing a base-typed reference fills only
            // the fields of that base type.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Fields that are already set are kept, so callers assign their own children
                // before calling Fill and Fill adds only what is still missing.
                if (field.GetValue(component) != null) continue;
                // Each Transform field gets an empty child named after the field. The UI types are
                // added through a generic AddComponent call built by reflection, because the
                // component type is known only at run time.
                if (field.FieldType == typeof(Transform) || field.FieldType == typeof(RectTransform))
                    field.SetValue(component, Go(field.Name, component.transform).transform);
                else if (field.FieldType == typeof(Text) || field.FieldType == typeof(Image) || field.FieldType == typeof(Button)
                    || field.FieldType == typeof(Slider) || field.FieldType == typeof(AudioSource))
                    field.SetValue(component, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType)
                        .Invoke(Go(field.Name, component.transform), null));
            }
            // Returning the same component lets calls chain, as in
            // Fill(Add<Dialog>(...)).gameObject.
            return component;
        }

        private static GameObject MakeLevelItem()
        {
            // The three stars sit at x of -40, 0 and 40, and the digits are one image for the tens
            // and one for the ones.
            LevelItem item = Add<LevelItem>("LevelItem", null);
            item.lightStartSprite = Art("StarLight");
            item.darkStarSprite = Art("StarDark");
            item.star1 = Add<Image>("Star", Go("Star1", item.transform, -40).transform);
            item.star2 = Add<Image>("Star", Go("Star2", item.transform).transform);
            item.star3 = Add<Image>("Star", Go("Star3", item.transform, 40).transform);
            item.levelNumImage = new[] { Add<Image>("Digit", Go("Tens", item.transform).transform), Add<Image>("Digit", Go("Ones", item.transform).transform) };
            item.numberSpritArray = new List<Sprite>();
            // The sprite at index i is named after the digit i, for i from 0 to 9.
            for (int i = 0; i < 10; i++) item.numberSpritArray.Add(Art(i.ToString()));
            // Fill runs after the stars and digits are set, so it adds only the fields still
            // empty, such as levelbg, which then starts hidden.
            Fill(item).levelbg.gameObject.SetActive(false);
            return item.gameObject;
        }

        private static SoundButton MakeSoundButton(string name, Transform parent, bool isMusic)
        {
            // Fill runs before isMusic is set, and a bool field is never touched by Fill.
            SoundButton button = Fill(Add<SoundButton>(name, parent));
            button.isMusic = isMusic;
            return button;
        }

        private static TwoStateButtonForSp MakeModeButton(string name, Transform parent)
        {
            TwoStateButtonForSp button = Add<TwoStateButtonForSp>(name, parent);
            // The Image shares the button's object; its two sprites are named after the button,
            // for example LevelModeNormal and LevelModeSelected.
            button.gameObject.AddComponent<Image>();
            button.normalSprite = Art(name + "Normal");
            button.selectSprite = Art(name + "Selected");
            return button;
        }

        /// <summary>The menu: coins, settings, mode select, level list, free mode, tips and the garage view.</summary>
        private static void MakeCover()
        {
            // GameCoins reads the Text on its own object, so both components go on the same
            // GameObject.
            Add<Text>("Coins", null).gameObject.AddComponent<GameCoins>();
            Tween("CoinAdder", null, false);

            Setting setting = Add<Setting>("Setting", null);
            setting.music = MakeSoundButton("Music", setting.transform, true);
            setting.sound = MakeSoundButton("Sound", setting.transform, false);
            Tween("Setting", setting.transform);
            SettingPanelW settingPanel = Add<SettingPanelW>("SettingPanel", null);
            ((eeGames.Widget.Widget)settingPanel).OnHide.AddListener(settingPanel.OnHide);
            Tween("SettingButton", null, false);
            Add<DailyPanelW>("DailyPanel", null);
            Add<FirstPurchaseW>("FirstPurchase", null);

            modeSelectContral mode = Add<modeSelectContral>("ModeSelect", null);
            mode.normalModeBtn = MakeModeButton("LevelMode", mode.transform);
            mode.freeModeBtn = MakeModeButton("FreeMode", mode.transform);
            // Both panels are made at the scene root, not under the mode selector.
            mode.normalPanel = Go("NormalPanel", null);
            mode.freePanel = Go("FreePanel", null);
            Fill(mode.freePanel.AddComponent<HighScore>());
            // The free panel starts inactive, so the normal panel and its level list show first.
            mode.freePanel.SetActive(false);

            // The level list sits under the normal panel, so switching that panel off hides the
            // list too.
            LevelSelectCtrl select = Add<LevelSelectCtrl>("LevelSelect", mode.normalPanel.transform);
            select.modeselect = mode;
            select.pageSelect = select.gameObject.AddComponent<SelectType1>();
            select.maker = select.gameObject.AddComponent<LevelListMaker>();
            // This relies on Register having filled levelItemPrefab before the cover scene is
            // built.
            select.maker.itemPrefab = levelItemPrefab;
            // LevelListMaker.MakeList puts each new item under this List child.
            select.maker.parent = Go("List", select.transform).transform;

            LockFreePanel unlockPanel = Fill(Add<LockFreePanel>("UnlockPanel", null));
            unlockPanel.freeModePanel = mode.freePanel;
            unlockPanel.modectrl = mode;
            unlockPanel.freeModeKey = "unlock_free_mode";
            Tween("unlockPanel", unlockPanel.transform);
            freeModeUnlockContral unlock = Add<freeModeUnlockContral>("FreeModeLock", null);
            unlock.lockImages = Go("LockImages", unlock.transform);
            unlock.panel = unlockPanel;

            Add<Image>("RemoveAds", null).gameObject.AddComponent<RemoveAdButton>();

            // The Info tweens below are parented to scroll.root, so Fill runs before they are
            // made.
            ScrollInfo scroll = Fill(Add<ScrollInfo>("ScrollInfo", null));
            scroll.infoScrollTween = new[] { Tween("Info0", scroll.root), Tween("Info1", scroll.root), Tween("Info2", scroll.root) };
            scroll.loopInfoCount = 2;
            MenuTipInfo tip = Fill(Add<MenuTipInfo>("TipInfo", null));
            tip.infoTween = Tween("Tip", tip.transform);

            CameraTouchCtrl garage = Add<CameraTouchCtrl>("GarageCamera", null);
            garage.gameObject.AddComponent<Camera>();
            garage.angle = new Vector3(0, 180, 0);
            garage.roundPanel = Go("Stand", null).transform;
            garage.lights = new List<GameObject> { Go("Light0", null), Go("Light1", null) };
            garage.needAngles = new List<float> { 200, 300 };
            Add<CameraRotation>("ViewCamera", null).gameObject.AddComponent<Camera>();
        }

        private static pausemenu MakeMenu(string name, Transform parent, bool isGameOver)
        {
            // The tween name matches the menu's object name.
            pausemenu menu = Add<pausemenu>(name, parent);
            // GameRunCtrl.Start picks the pausemenu with this flag set as its game-over menu.
            menu.isGameOverMenu = isGameOver;
            menu.tweenName = name;
            menu.houseTweenName = "";
            menu.root = (RectTransform)Tween(name, menu.transform).transform;
            menu.skipbutton = Go("Skip", menu.root);
            menu.levelButtons = new List<Button> { Add<Button>("Retry", menu.root), Add<Button>("Home", menu.root) };
            return menu;
        }

        /// <summary>The level's controls and menus, made by LevelPrefabMaker.</summary>
        private static GameObject MakeUI()
        {
            GameObject ui = new GameObject("UI");
            ui.AddComponent<MultiLayerUI>();
            Camera uiCamera = Add<Camera>("UICamera", ui.transform, 0, 0, -10);
            // DW_BoatController steers by tilt whenever Gas is active in the hierarchy, and Gas
            // lives under AcceCtrl, so activating one group or the other picks the way of driving.
            GameObject arrow = Go("ArrowCtrl", ui.transform), acce = Go("AcceCtrl", ui.transform);
            CtrlUIChoose choose = ui.AddComponent<CtrlUIChoose>();
            choose.arrowCtrl = arrow;
            choose.acceCtrl = acce;

            // DW_BoatController.Start finds this wheel, the throttle and Gas by type, so each of
            // them exists only once per UI.
            PanCtrl wheel = Add<PanCtrl>("Wheel", arrow.transform, -400, -200);
            Box(wheel.gameObject, 200, 200, 1);
            wheel.UIcamera = uiCamera;
            Fill(wheel);
            PowerCtrl power = Fill(Add<PowerCtrl>("Throttle", arrow.transform, 400, -200));
            // The throttle is drawn at 60% opacity until it is pressed, then fully opaque.
            power.normalColor = new Color(1, 1, 1, 0.6f);
            power.pressColor = Color.white;

            // Gas sits at the throttle's screen position, but in the tilt group.
            ShipCtrlor gas = Add<ShipCtrlor>("Gas", acce.transform, 400, -200);
            gas.ctrltor = gas.gameObject.AddComponent<tk2dButton>();
            gas.ctrltor.viewCamera = uiCamera;
            Box(gas.gameObject, 200, 200, 1);
            ControlTypeSprite hint = Add<ControlTypeSprite>("TiltHint", acce.transform);
            hint.gameObject.AddComponent<Image>();
            hint.sp = Art("TiltLeft");
            hint.sp1 = Art("TiltRight");

            pausemenu pause = MakeMenu("Pause", ui.transform, false);
            ControlChoose controls = Add<ControlChoose>("Controls", pause.root);
            controls.ctrls = new[] { Add<Toggle>("Arrows", controls.transform), Add<Toggle>("Tilt", controls.transform) };
            controls.arrow = arrow;
            controls.acce = acce;
            // This is the one menu GameRunCtrl shows when the time runs out.
            MakeMenu("GameOver", ui.transform, true);

            // GameRunCtrl.Start finds this WinMenu by type and shows it once iswin is set.
            WinMenu win = Add<WinMenu>("WinMenu", ui.transform);
            win.root = (RectTransform)Tween("WinMenuBg", win.transform, false).transform;
            // There are three star slots, each with its own sound, to match the most stars
            // GetCircleGrade gives.
            win.starsRectTransform = new RectTransform[3];
            win.starEffect = new AudioSource[3];
            for (int i = 0; i < 3; i++)
            {
                win.starsRectTransform[i] = (RectTransform)Tween("Star" + (i + 1), win.root).transform;
                win.starEffect[i] = win.starsRectTransform[i].gameObject.AddComponent<AudioSource>();
            }
            win.cashAward = Add<VerticalLayoutGroup>("CashAward", win.root).transform;
            Tween("WinMenu1", win.root, false);
            win.levelButtons = new List<Button> { Add<Button>("Next", win.root), Add<Button>("Home", win.root) };
            Tween("info", win.root);
            // Fill runs last, so it keeps every field wired above.
            Fill(win);

            MiniMap map = Fill(Add<MiniMap>("MiniMap", ui.transform, 500, 250));
            map.points = new List<MiniMapPoint>();
            // The four limits sit 100 units up, down, left and right of the map's centre.
            map.limits = new[] { Go("Up", map.transform, 0, 100).transform, Go("Down", map.transform, 0, -100).transform,
                Go("Left", map.transform, -100).transform, Go("Right", map.transform, 100).transform };
            map.mapSprites = new[] { Art("Map1"), Art("Map2"), Art("Map3"), Art("Map4"), Art("Map5") };
            map.scale = 2;

            Add<Image>("RemoveAds", ui.transform).gameObject.AddComponent<RemoveAdButton>();
            Tween("CoinAdder", ui.transform, false);
            return ui;
        }

        /// <summary>A level: the boat, its parking zone, cameras, items to pass, islands and scenery.</summary>
        private static void MakeLevel()
        {
            Add<LevelPrefabMaker>("LevelPrefabMaker", null);
            // GameRunCtrl's Start calls ShipCamera.GetSingle(), so the ShipCamera made below has
            // to exist in the same scene.
            Add<GameRunCtrl>("GameRunCtrl", null);
            SceneInitManager init = Add<SceneInitManager>("SceneInitManager", null);
            init.NowScene = Go("Map0", null);

            DW_BoatController boat = Add<DW_BoatController>("Boat", null);
            Box(boat.gameObject, 2, 2, 4);
            // The boat is marked on the mini map as the player.
            boat.gameObject.AddComponent<MiniMapPoint>().type = MiniMapPoint.MiniPointType.Player;
            // The anchor sits 2 up and 1 behind the boat and becomes the first-person camera's
            // transform.
            Transform anchor = Go("FirstCameraAnchor", boat.transform, 0, 2, -1).transform;
            Add<boatMovey>("Model", boat.transform);

            // The parking zone is 40 units ahead of the start and scaled tenfold.
            ParkZone zone = Fill(Add<ParkZone>("ParkZone", null, 0, 0, 40));
            zone.transform.localScale = new Vector3(10, 10, 10);
            zone.gameObject.AddComponent<MiniMapPoint>();

            // DW_BoatController.Update calls ShipCamera.GetSingle().FreshPosition each frame, so
            // each level needs this follow camera.
            ShipCamera follow = Add<ShipCamera>("ShipCamera", boat.transform, 0, 20, -10);
            follow.gameObject.AddComponent<Camera>();
            follow.looktarget = boat.transform;
            follow.firstCameraTransform = anchor;
            follow.firstCamera = Add<Camera>("FirstCamera", boat.transform, 0, 3, -2);
            Add<WinCamera>("WinCamera", null, 10, 10, 40).gameObject.AddComponent<Camera>();

            ObjectLayout items = Add<ObjectLayout>("Items", null);
            for (int i = 0; i < 3; i++)
            {
                // The items sit at z of 10, 20 and 30 with trigger boxes. GameRunCtrl counts them
                // as 3, so passing 3 gives 3 stars, 2 gives 2 (4 ≥ 3) and 1 gives 1.
                ItemCtrl item = Add<ItemCtrl>("Item" + i, items.transform, 0, 0, 10 + 10 * i);
                Box(item.gameObject, 2, 12, 2, true);
                item.outline = Go("Outline", item.transform).transform;
                item.inside = Go("Inside", item.transform).transform;
            }
            // One column of three, starting at z 10 with a step of 10, matches the item positions
            // above.
            items.horizontalEachCount = 1;
            items.verticalEachCount = 3;
            items.startOffset = new Vector3(0, 0, 10);
            items.interval = new Vector3(0, 0, 10);

            IsLandsMaker islands = Add<IsLandsMaker>("Islands", null);
            islands.isLandsLoader = islands.gameObject.AddComponent<IsLandsLoader>();
            // LoadInfo applies these values as local position, rotation (a 45 degree turn about y)
            // and scale.
            islands.isLandList.Add(new IslandConfigure { islandPrefab = islandPrefab, position = new Vector3(30, 0, 20), eulerAngles = new Vector3(0, 45, 0), scale = new Vector3(5, 1, 5) });

            RoadControl road = Add<RoadControl>("Road", null);
            road.transform.localScale = new Vector3(4, 1, 20);
            road.gameObject.AddComponent<Renderer>().materials = new[] { new Material(), new Material(), new Material() };
            Wireframe wireframe = Add<Wireframe>("Wireframe", null);
            wireframe.gameObject.AddComponent<MeshRenderer>();
            Add<MeshRenderer>("Edges", wireframe.transform);
            // The AudioSource goes on before PlayAudioSource, so it is already present when Reset
            // is called.
            GameObject engine = Go("Engine", null);
            engine.AddComponent<AudioSource>();
            engine.AddComponent<PlayAudioSource>().Reset();
        }
    }
}
