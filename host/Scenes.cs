// The start: the four scenes as their scene files hold them, built when the game loads one.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

namespace Host
{
    // Each builder makes the scene's root objects, the scripts on them and the inspector fields the
    // code reads. Scripts are named as a scene file names them, so a scene holds what of the game
    // is built. Roots stay inactive until the scene is whole; then they wake in order, the scene
    // manager before the kept GameApp root, whose Awake looks the scene manager up.
    public static class Scenes
    {
        const BindingFlags kFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly string[] kAssemblies = { "Game", "ArtSharedDll", "NGUI", "Plugins", "UnityEngine" };

        public static void Register()
        {
            EngineHost.RegisterScene("Entry", BuildEntry);
            EngineHost.RegisterScene("Lobby", BuildLobby);
            EngineHost.RegisterScene("Match", BuildMatch);
            EngineHost.RegisterScene("BattleSimulator", BuildBattleSimulator);
        }

        static void BuildEntry()
        {
            Component manager = SceneManager("EntrySceneManager", "Entry");

            GameObject app = Root("GameApp");
            Component gameApp = Add(app, "GameApp");
            Set(Add(app, "ArtSharedDll.SoundManager"), "uiSoundLib", UISoundLib());
            Set(gameApp, "StateMgr", Add(app, "GameStateManager"));
            // The inspector's tick that makes the game open the battle simulator.
            Set(gameApp, "asBattleSimualtor", Environment.GetEnvironmentVariable("UNITY_BATTLE_SIMULATOR") == "1");
            Set(gameApp, "_debugGUI", Add(app, "DebugGUI"));
            Set(gameApp, "_fpsCounter", Add(app, "FPS"));
            Type languageData = FindType("LanguageData");
            if (gameApp != null && languageData != null)
            {
                Set(gameApp, "_locale", Resources.Load("Locale/" + Get(gameApp, "LocaleType"), languageData));
            }

            Transform ui = UIRoot(app.transform, "UI Root (Global)");
            Set(gameApp, "globalUIRoot", ui);
            Set(gameApp, "gloabalCamera", ui.Find("Camera").gameObject);
            Set(gameApp, "globalloaderRegistHandler", Loaders(ui, "Global"));

            Component uiLock = Add(Child(ui, "UILock"), "UILock");
            if (uiLock != null)
            {
                GameObject lockMask = Child(uiLock.transform, "LockMask");
                lockMask.SetActive(false);
                Set(uiLock, "lockMask", lockMask);
            }
            Set(gameApp, "UILockMgr", uiLock);

            GameObject mask = Child(ui, "MaskPanel");
            mask.AddComponent<UIPanel>();
            Child(mask.transform, "Mask").AddComponent<UISprite>();
            Set(gameApp, "maskPanel", Add(mask, "UIGameMaskPanel"));
            mask.SetActive(false);

            Set(gameApp, "cullState", Add(Child(ui, "CullBorder"), "UICullBorderState"));

            Component fonts = Add(Child(app.transform, "FontSetting"), "GameFontSetting");
            Set(fonts, "fzFont", new Font("fz"));
            Set(fonts, "fzyFont", new Font("fzy"));
            Set(fonts, "arialFont", new Font("arial"));
            Set(gameApp, "fontsetting", fonts);

            Wake(manager, app);
        }

        static void BuildLobby()
        {
            Component manager = SceneManager("LobbySceneManager", "Lobby");
            Transform ui = (Transform)Get(manager, "viewUIRoot");
            if (ui != null)
            {
                Set(manager, "baseDragContainer", Add(Child(ui, "BaseDragContainer"), "GameBaseDragConainer"));
                Set(manager, "shadowDragContainer", Add(Child(ui, "ShadowDragContainer"), "GameBaseDragConainer"));
            }
            // The scene's main camera, which the lobby's scroll view anchors to.
            GameObject camera = Root("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            Wake(manager, camera);
        }

        static void BuildMatch()
        {
            Wake(MatchManager());
        }

        // The battle simulator's scene: the match scene and, under its UI Root, the simulator's
        // panel: nine formation slots a side (the enemy's waves paged), the generals' list with its
        // pages, the picked slot's attributes, weapons and pet, the battle's options and its start.
        static void BuildBattleSimulator()
        {
            Component manager = MatchManager();
            GameObject simulator = Child((Transform)Get(manager, "viewUIRoot"), "Simulator");
            MonoBehaviour panel = (MonoBehaviour)Add(simulator, "BattleSimulator.BattleSimulator");
            if (panel != null)
            {
                Transform t = simulator.transform;
                Set(panel, "leftSlots", Formation(t, "left", panel));
                Set(panel, "rightSlots", Formation(t, "right", panel));
                Button(t, "addSlot", panel, "OnAddSlot");
                Button(t, "delSlot", panel, "OnDelSlot");
                Button(t, "newEnemyFmt", panel, "OnNewEnemyFmt");
                Button(t, "delEnemyFmt", panel, "OnDelEnemyFmt");
                Button(t, "lastEnemyFmt", panel, "OnLastEnemyFmt");
                Button(t, "nextEnemyFmt", panel, "OnNextEnemyFmt");
                // The head icon grid's item: a toggle showing a general's name and id, which it
                // hands on when picked. The page buttons hand on their own label.
                GameObject headIcon = Child(t, "headIconProtoItem");
                Child(headIcon.transform, "name").AddComponent<UILabel>();
                Toggle(headIcon, 2, panel, "OnHeadIconSelChanged", new EventDelegate.Parameter(Child(headIcon.transform, "id").AddComponent<UILabel>(), "text"));
                Set(panel, "headIconProtoItem", headIcon);
                foreach (string page in new[] { "prev", "next" })
                {
                    GameObject button = Child(t, page);
                    button.AddComponent<UIButton>().onClick.Add(new EventDelegate(panel, "OnCharIdPageChanged", new EventDelegate.Parameter(button.AddComponent<UILabel>(), null)));
                }
                UIInput finder = Child(t, "charIdForFinder").AddComponent<UIInput>();
                Set(panel, "charIdForFinder", finder);
                Button(t, "findTemplateId", panel, "OnFindTemplateId");
                // The options: auto battle on, speed 1x (of 1x and 2x), level 0 (no reinforcements),
                // the scene's default place.
                UIToggle auto = Toggle(Child(t, "autoBattle"), 0, null, null);
                auto.startsActive = true;
                Set(panel, "autoBattle", auto);
                UIToggle speed = Toggle(Child(t, "1x"), 3, null, null);
                speed.startsActive = true;
                Set(panel, "playSpeed", speed);
                Toggle(Child(t, "2x"), 3, null, null);
                Set(panel, "showAssist", Toggle(Child(t, "showAssist"), 0, panel, "OnDisplayGeneralsModeChange"));
                UIInput level = Child(t, "levelId").AddComponent<UIInput>();
                level.value = "0";
                Set(panel, "levelId", level);
                UIPopupList scenes = Child(t, "sceneNamePopupList").AddComponent<UIPopupList>();
                Set(panel, "sceneNamePopupList", scenes);
                Set(panel, "mwId", Slots<UIPopupList>(t, "mwId", 3));
                Set(panel, "mwSklLv", Slots<UIInput>(t, "mwSklLv", 3));
                // The two formation assets the scene holds.
                Type formation = FindType("BattleSimulator.BattleFmtData");
                Set(panel, "leftFmt", Resources.Load("BattleSimulator/LeftFmt", formation));
                Set(panel, "rightFmt", Resources.Load("BattleSimulator/RightFmt", formation));
                Fill(panel);
                // The picked slot's attributes hand their text in, its weapon and pet lists their pick.
                foreach (UIInput input in t.GetComponentsInChildren<UIInput>(true))
                {
                    if (input != level && input != finder)
                    {
                        input.onSubmit.Add(new EventDelegate(panel, "OnCharAttrSubmit", new EventDelegate.Parameter(input, null)));
                    }
                }
                foreach (UIPopupList list in t.GetComponentsInChildren<UIPopupList>(true))
                {
                    if (list != scenes)
                    {
                        list.onChange.Add(new EventDelegate(panel, "OnWeaponOrPetIdSelected", new EventDelegate.Parameter(list, null)));
                    }
                }
                Button(t, "startBattle", panel, "OnStartBattle");
            }
            Wake(manager);
        }

        // A side's nine formation slots: toggles of the slot group under the side's object, each
        // with the label of its general.
        static UIToggle[] Formation(Transform parent, string side, MonoBehaviour panel)
        {
            Transform slots = Child(parent, side).transform;
            UIToggle[] toggles = new UIToggle[9];
            for (int i = 0; i < toggles.Length; i++)
            {
                GameObject slot = Child(slots, "slot" + i);
                Child(slot.transform, "name").AddComponent<UILabel>();
                toggles[i] = Toggle(slot, 1, panel, "OnSlotSelChanged");
            }
            return toggles;
        }

        // A toggle of the group, tapped as a button, that calls the panel's method when it changes.
        static UIToggle Toggle(GameObject go, int group, MonoBehaviour panel, string method, params EventDelegate.Parameter[] parameters)
        {
            UIToggle toggle = go.AddComponent<UIToggle>();
            toggle.group = group;
            go.AddComponent<UIButton>();
            if (method != null)
            {
                toggle.onChange.Add(new EventDelegate(panel, method, parameters));
            }
            return toggle;
        }

        static void Button(Transform parent, string name, MonoBehaviour panel, string method)
        {
            Child(parent, name).AddComponent<UIButton>().onClick.Add(new EventDelegate(panel, method));
        }

        static Component MatchManager()
        {
            Component manager = SceneManager("MatchSceneManager", "Match");
            if (manager != null)
            {
                Fill(manager);
                Set(Get(manager, "hpLoading"), "_uiPanePath", "UI/Prefab/Battle/HpContainer");
                Set(Get(manager, "textLoading"), "_uiPanePath", "UI/Prefab/Battle/HpText");
                Component spawner = (Component)Get(manager, "_positionIndicator");
                if (spawner != null)
                {
                    // The dark mask behind a skill is a quad: a mesh renderer.
                    Set(spawner, "_darkMask", Child(spawner.transform, "_darkMask"));
                    ((GameObject)Get(spawner, "_darkMask")).AddComponent<MeshRenderer>();
                    Fill(spawner);
                    Component emulator = Add(((Transform)Get(spawner, "_BGSceneParent")).gameObject, "ViewDepthEmulator");
                    Set(emulator, "_mainCamera", Get(spawner, "_mainCamera"));
                    ((Component)Get(spawner, "_mainCamera")).gameObject.tag = "MainCamera";
                }
                Set(Get(manager, "hpLoading"), "_uiPanePath", "UI/Prefab/Battle/HpContainer");
                Set(Get(manager, "textLoading"), "_uiPanePath", "UI/Prefab/Battle/HitText");
            }
            return manager;
        }

        // A scene manager root, its view root (an NGUI root with its camera) and, under it, the
        // loader handler for the scene's views.
        static Component SceneManager(string typeName, string sceneTag)
        {
            GameObject root = Root(typeName);
            Component manager = Add(root, typeName);
            Transform ui = UIRoot(root.transform, "UI Root");
            Set(manager, "viewUIRoot", ui);
            Set(manager, "loaderRegistHandler", Loaders(ui, sceneTag));
            return manager;
        }

        static Transform UIRoot(Transform parent, string name)
        {
            GameObject root = Child(parent, name);
            root.AddComponent<UIRoot>();
            root.AddComponent<UIPanel>();
            GameObject camera = Child(root.transform, "Camera");
            camera.AddComponent<Camera>();
            camera.AddComponent<UICamera>();
            return root.transform;
        }

        static Component Loaders(Transform ui, string sceneTag)
        {
            Component handler = Add(Child(ui, "UILoader"), "UILoaderRegistHandler");
            Set(handler, "sceneTag", sceneTag);
            return handler;
        }

        // The sound manager's table of UI sounds: each one's clip, from Sound/UI (Sound_None plays
        // nothing).
        static object UISoundLib()
        {
            Type sound = FindType("ArtSharedDll.UISound");
            Type item = FindType("ArtSharedDll.UISoundItem");
            Type lib = FindType("ArtSharedDll.GameUISoundLib");
            if (sound == null || item == null || lib == null)
            {
                return null;
            }
            Array values = Enum.GetValues(sound);
            Array items = Array.CreateInstance(item, values.Length - 1);
            int count = 0;
            foreach (object value in values)
            {
                if (Convert.ToInt32(value) == 0)
                {
                    continue;
                }
                object entry = Activator.CreateInstance(item);
                Set(entry, "sound", value);
                Set(entry, "clip", Resources.Load("Sound/UI/" + value, typeof(AudioClip)));
                items.SetValue(entry, count++);
            }
            object table = Activator.CreateInstance(lib);
            Set(table, "soundList", items);
            return table;
        }

        static T[] Slots<T>(Transform parent, string name, int count) where T : Component
        {
            T[] slots = new T[count];
            for (int i = 0; i < count; i++)
            {
                slots[i] = Child(parent, name + i).AddComponent<T>();
            }
            return slots;
        }

        // Every object field still unset gets a blank child named after it, holding a component of
        // the field's type, as a prefab's unset fields do.
        static void Fill(Component component)
        {
            for (Type t = component.GetType(); t != null && t.Assembly != typeof(Component).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(kFields))
                {
                    if (field.IsStatic || (!field.IsPublic && !field.IsDefined(typeof(SerializeField), true)))
                    {
                        continue;
                    }
                    Type type = field.FieldType;
                    if ((type != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract))
                        || (UnityEngine.Object)field.GetValue(component) != null)
                    {
                        continue;
                    }
                    GameObject child = Child(component.transform, field.Name);
                    if (type == typeof(GameObject))
                    {
                        field.SetValue(component, child);
                    }
                    else if (type == typeof(Transform))
                    {
                        field.SetValue(component, child.transform);
                    }
                    else
                    {
                        field.SetValue(component, child.AddComponent(type));
                    }
                }
            }
        }

        static GameObject Root(string name)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        static GameObject Child(Transform parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent;
            return go;
        }

        static void Wake(params object[] roots)
        {
            foreach (object root in roots)
            {
                GameObject go = root as GameObject ?? (root != null ? ((Component)root).gameObject : null);
                if (go != null)
                {
                    go.transform.root.gameObject.SetActive(true);
                }
            }
        }

        static Component Add(GameObject go, string typeName)
        {
            Type type = FindType(typeName);
            if (type == null)
            {
                Console.Error.WriteLine("[host] no script " + typeName + " in the build; " + go.name + " goes without it");
                return null;
            }
            return go.AddComponent(type);
        }

        static Type FindType(string name)
        {
            foreach (string assembly in kAssemblies)
            {
                Type type = Assembly.Load(assembly).GetType(name);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        static FieldInfo Field(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, kFields);
                if (field != null)
                {
                    return field;
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        static object Get(object target, string name)
        {
            return target == null ? null : Field(target, name).GetValue(target);
        }

        // A string given for an enum field names its member.
        static void Set(object target, string name, object value)
        {
            if (target == null || value == null)
            {
                return;
            }
            FieldInfo field = Field(target, name);
            if (field.FieldType.IsEnum && value is string)
            {
                value = Enum.Parse(field.FieldType, (string)value);
            }
            field.SetValue(target, value);
        }
    }
}
