using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The project's UI framework and widgets on the engine stand-in.
    public class UiFrameworkTests
    {
        public UiFrameworkTests()
        {
            EngineHost.Reset();
        }

        // GameApp wakes as in the scene; its Awake's LogWrapper.Init silences the log for the rest of
        // the run, so the log switch is put back for the other tests.
        internal static GameApp AwakeGameApp()
        {
            FieldInfo isFinal = typeof(LogWrapper).GetField("mIsFinal", BindingFlags.NonPublic | BindingFlags.Static);
            object was = isFinal.GetValue(null);
            // Other tests leave a GameApp as the instance; this one must be the first to wake.
            typeof(GameApp).GetField("_Inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            GameApp app = new GameObject("GameApp").AddComponent<GameApp>();
            isFinal.SetValue(null, was);
            return app;
        }

        static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go.AddComponent<T>();
        }

        // The markup of a string becomes one label per styled run and a sprite per picture, in a
        // line, and the widths add up.
        [Fact]
        public void RichTextMarkupBecomesLabelsAndSprites()
        {
            GameObject go = new GameObject("rich");
            UIRichText rich = go.AddComponent<UIRichText>();
            rich.fontSize = 20;
            rich.fontColor = Color.white;

            rich.text = "Cost <font size='30' color='#ff0000'>12</font><img name='cash' basewidth='0'></img>"
                + "<effect style='outline' color='#000000'><gradient topColor='#ffffff' bottomColor='#00ff00'>ok</gradient></effect>";

            UILabel[] labels = go.GetComponentsInChildren<UILabel>();
            Assert.Equal(new[] { "Cost ", "12", "ok" }, System.Array.ConvertAll(labels, l => l.text));
            Assert.Equal(30, labels[1].fontSize);
            Assert.Equal(Color.red, labels[1].color);
            Assert.Equal(Color.white, labels[0].color);
            Assert.Equal(UILabel.Effect.Outline, labels[2].effectStyle);
            Assert.Equal(Color.green, labels[2].gradientBottom);
            UISprite img = go.GetComponentInChildren<UISprite>();
            Assert.Equal("cash", img.spriteName);
            Assert.True(labels[0].transform.localPosition.x < labels[1].transform.localPosition.x);
            Assert.True(labels[1].transform.localPosition.x < img.transform.localPosition.x);
            Assert.True(img.transform.localPosition.x < labels[2].transform.localPosition.x);
            Assert.Equal(1, rich.GetTextCurrentLine());
            Assert.Equal("Cost 12ok", rich.GetHtmlText());

            // A new text replaces the old labels, and maxWidth wraps it.
            rich.maxWidth = 40;
            rich.text = "abcdefgh";
            Assert.Equal(new[] { "abcd", "efgh" }, System.Array.ConvertAll(go.GetComponentsInChildren<UILabel>(), l => l.text));
            Assert.Equal(2, rich.GetTextCurrentLine());
        }

        // A click on one of the group's items selects it alone and reports its index.
        [Fact]
        public void SelectOneCompSelectsTheClickedItemAndCallsItsHandler()
        {
            GameObject root = new GameObject("stars");
            UISelectOneComp group = root.AddComponent<UISelectOneComp>();
            List<StarSelectItem> items = new List<StarSelectItem>();
            for (int i = 0; i < 3; i++)
            {
                StarSelectItem item = Child<StarSelectItem>(root, "star" + i);
                item.signSprite = new GameObject("sign" + i);
                item.signSprite.transform.parent = item.transform;
                items.Add(item);
            }
            List<int> picked = new List<int>();
            group.onSeletItemTriggerHandler = index => picked.Add(index);
            group.selectIndex = 0;

            UICamera.Notify(items[2].gameObject, "OnClick", null);

            Assert.Equal(new List<int> { 2 }, picked);
            Assert.Equal(2, group.selectIndex);
            Assert.Equal(UISelectItem.State.selected, items[2].state);
            Assert.Equal(UISelectItem.State.normal, items[0].state);
            Assert.True(items[2].signSprite.activeSelf);
            Assert.False(items[0].signSprite.activeSelf);

            // A disabled item takes no click.
            items[1].state = UISelectItem.State.disable;
            UICamera.Notify(items[1].gameObject, "OnClick", null);
            Assert.Equal(new List<int> { 2 }, picked);
        }

        // ResRecoverItem's recovery timer counts down with the frame clock and calls the finish
        // handler it was given at zero.
        [Fact]
        public void CountDownLabelCountsToZeroAndCallsFinishHandler()
        {
            GameObject root = new GameObject("res");
            ResRecoverItem item = root.AddComponent<ResRecoverItem>();
            item.resLabel = Child<UILabel>(root, "res");
            item.resProgress = Child<UIProgressBar>(root, "bar");
            item.reconverTime = Child<UILabel>(root, "recover").gameObject.AddComponent<UITimeCountDownLabel>();
            item.resTotalTime = Child<UILabel>(root, "total").gameObject.AddComponent<UITimeCountDownLabel>();
            int finished = 0;
            item.onCountFinishHandler = () => finished++;

            item.SetData(120, 30, 3, 3600);
            UILabel label = item.reconverTime.GetComponent<UILabel>();
            Assert.Equal("00:00:03", label.text);
            Assert.Equal("01:00:00", item.resTotalTime.GetComponent<UILabel>().text);

            EngineHost.FrameDelta = 0.5f;
            EngineHost.RunFrames(4);
            Assert.Equal("00:00:02", label.text);
            Assert.Equal(0, finished);

            EngineHost.RunFrames(4);
            Assert.Equal("00:00:00", label.text);
            Assert.Equal(1, finished);
            Assert.Equal("00:59:57", item.resTotalTime.GetComponent<UILabel>().text);

            EngineHost.RunFrames(4);
            Assert.Equal(1, finished);
        }

        // UIChatInputState's styles show the private chat's target field only in private chat,
        // and its own SetState sizes the input label.
        [Fact]
        public void StyleStateItemAppliesTheNamedState()
        {
            GameObject root = new GameObject("chatInput");
            UIChatInputState input = root.AddComponent<UIChatInputState>();
            input.labelInputContent = Child<UILabel>(root, "content");
            input.colliderInput = Child<BoxCollider>(root, "collider");
            GameObject target = new GameObject("target");
            target.transform.parent = root.transform;
            UISprite bg = Child<UISprite>(root, "bg");
            UIStyleStateItem.StyleState privateChat = new UIStyleStateItem.StyleState();
            privateChat.name = "privateChat";
            privateChat.shows.Add(target);
            privateChat.sprites.Add(bg);
            privateChat.spriteNames.Add("bg_private");
            UIStyleStateItem.StyleState publicChat = new UIStyleStateItem.StyleState();
            publicChat.name = "publicChat";
            publicChat.sprites.Add(bg);
            publicChat.spriteNames.Add("bg_public");
            input.styles.Add(privateChat);
            input.styles.Add(publicChat);

            input.SetData(true);
            Assert.True(target.activeSelf);
            Assert.Equal("bg_private", bg.spriteName);
            Assert.Equal(471, input.labelInputContent.width);

            input.SetData(false);
            Assert.False(target.activeSelf);
            Assert.Equal("bg_public", bg.spriteName);
            Assert.Equal(595, input.labelInputContent.width);
            Assert.Equal("publicChat", input.styleState);
        }
    

        // The entry state registers its controllers; the scene's loader handler makes the loaders
        // from UI/UILoaderXml; opening the language picker instantiates its prefab and hooks the
        // confirm button, whose click closes the view again. A loader its entry does not mark
        // CloseCache destroys the view on close; one that is marked, with room in the
        // register's cache, keeps it hidden for the next open.
        [Fact]
        public void ControllerOpensAndClosesItsViewThroughTheLoader()
        {
            AwakeGameApp();
            GameObject scene = new GameObject("EntrySceneManager");
            SceneManagerBase sceneMgr = scene.AddComponent<SceneManagerBase>();
            sceneMgr.loaderRegistHandler = Child<UILoaderRegistHandler>(scene, "UIRoot");
            sceneMgr.loaderRegistHandler.sceneTag = UILoaderRegistHandler.SceneTag.Entry;
            GameApp.Inst.CurrSceneMgr = sceneMgr;
            sceneMgr.RegistViewUI();
            EntryStateHandler state = new EntryStateHandler();
            state.Init();
            GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.selectLanguage);
            UIPaneLoader loader = controller.GetUILoader();
            Assert.Equal("UI/Prefab/SelectLanguageWindow", loader._uiPanePath);

            controller.SetViewActive(true);
            SelectLanguageWindow view = controller.GameView<SelectLanguageWindow>();
            Assert.NotNull(view);
            Assert.Same(loader.transform, view.transform.parent);
            Assert.True(controller.IsActive());
            Assert.Contains(controller, state.controllerRegister.aliveViewList);
            Assert.Equal("提示", view.titleLabel.text);
            ArtSharedDll.ELocaleType? picked = null;
            ((SelectLanguageController)controller).onSelectLangCallHander = locale => picked = locale;

            UICamera.Notify(view.selectComp.selectItems[3].gameObject, "OnClick", null);
            Assert.Equal("Tip", view.titleLabel.text);
            UICamera.Notify(view.confirmBt.gameObject, "OnClick", null);
            Assert.False(controller.IsActive());
            EngineHost.FrameDelta = 0.1f;
            EngineHost.RunFrames(2);
            Assert.Equal(ArtSharedDll.ELocaleType.en, picked);
            Assert.Null(loader.GetUIGameObject());
            Assert.DoesNotContain(controller, state.controllerRegister.aliveViewList);

            loader.closeCache = true;
            loader.tempCacheNum = 1;
            controller.SetViewActive(true);
            GameObject shown = loader.GetUIGameObject();
            controller.SetViewActive(false);
            Assert.Same(shown, loader.GetUIGameObject());
            Assert.False(shown.activeSelf);
            Assert.Contains(controller, state.controllerRegister.cacheViewList);
            controller.SetViewActive(true);
            Assert.Same(shown, loader.GetUIGameObject());
            Assert.True(shown.activeSelf);
            Resources.UnloadUnusedAssets();
        }
    }
}
