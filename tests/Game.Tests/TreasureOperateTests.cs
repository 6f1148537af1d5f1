using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The treasure operate screen (strengthen and refine) on the running game of
    // GrowthScreensTests.OpenGame, its server answering from TreasureOperate/data: the player holds two
    // treasures of template 1202 (71 at level 1, 72 unfed) and five treasure essences.
    public class TreasureOperateTests
    {
        public TreasureOperateTests()
        {
            EngineHost.Reset();
            LanguageMgr.languageData = ScriptableObject.CreateInstance<LanguageData>();
        }

        static T Open<T>(LobbyStateHandler state, GameViewTag tag) where T : GameBaseController
        {
            return (T)state.controllerRegister.GetRegistController(tag);
        }

        // The equipment bag on its treasure page, the first treasure (71) shown in its info; the
        // info's button that button picks is clicked, and the operate screen it opens.
        static TreasureOperateController OpenFromBag(LobbyStateHandler state, Func<TreasureInfoItem, UIButton> button)
        {
            EquipBagController bag = Open<EquipBagController>(state, GameViewTag.equipBag);
            bag.selectIndex = 1;
            bag.SetViewActive(true);
            TreasureInfoItem info = bag.GameView<EquipBagWindow>().treasureInfoPool.GetComponentsInChildren<TreasureInfoItem>(true)[0];
            TreasureOperateController controller = Open<TreasureOperateController>(state, GameViewTag.treasureOperate);

            UICamera.Notify(button(info).gameObject, "OnClick", null);

            Assert.True(controller.IsActive());
            return controller;
        }

        // The request messages the game sends from now on.
        static List<ProtoBuf.IExtensible> Sent(LogicMain logic)
        {
            List<ProtoBuf.IExtensible> sent = new List<ProtoBuf.IExtensible>();
            NetManager net = logic.ModuleManager.NetMgr;
            NetManager.OnRequestEventHandler was = net.SendRequestHandlerFunc;
            net.SendRequestHandlerFunc = req =>
            {
                sent.Add(req.mRequestMessage);
                if (was != null)
                {
                    was(req);
                }
            };
            return sent;
        }

        // The strengthen button of the treasure info opens the operate screen; a material slot
        // opens the picker, the treasure picked there comes back on confirm and is sent as the
        // feed, and the level of the server's reply shows with the exp its next level needs.
        [Fact]
        public void StrengthenFeedsPickedTreasureAndShowsNewLevel()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = GrowthScreensTests.OpenGame(server, out logic);
                TreasureOperateController controller = OpenFromBag(state, info => info.reforceBtn);
                SelectTreaureExpController picker = Open<SelectTreaureExpController>(state, GameViewTag.selectTreasureExp);
                List<ProtoBuf.IExtensible> sent = Sent(logic);

                UICamera.Notify(controller.GameView<TreasureOperateWindow>().holeItems[0].gameObject, "OnClick", null);
                SelectTreaureExpWindow pickerView = picker.GameView<SelectTreaureExpWindow>();
                SelectTreasureItem material = Array.Find(pickerView.container.GetComponentsInChildren<SelectTreasureItem>(true), i => i.treasureCard != null && i.treasureCard.mId == 72);
                UICamera.Notify(material.baseItem.gameObject, "OnClick", null);
                UICamera.Notify(pickerView.confirmBt.gameObject, "OnClick", null);
                Assert.True(controller.IsActive());
                TreasureOperateWindow view = controller.GameView<TreasureOperateWindow>();
                UICamera.Notify(view.reforceBtn.gameObject, "OnClick", null);
                ITreasure treasures = logic.ModuleManager.GetModule<ITreasure>();
                ServerTests.Pump(logic, () => treasures.GetTreasureById(71).mLevel == 4);

                message.Treasure_StrengthenTreasureRequest request = (message.Treasure_StrengthenTreasureRequest)sent.Find(m => m is message.Treasure_StrengthenTreasureRequest);
                Assert.Equal(new List<int> { 72 }, request.consume_ids);
                Assert.Null(treasures.GetTreasureById(72));
                Logic.CardExpPreviewItem exp = view.GetComponentsInChildren<Logic.CardExpPreviewItem>(true)[0];
                Assert.Equal("4", exp.levelItem.GetComponent<UILabel>().text);
                Assert.Equal("50/[88D52C]1000[-]", exp.expLabel.text);
            }, ServerTests.DataFolder("TreasureOperate"));
        }

        // The refine button of the treasure info opens the operate screen on its refine page; its
        // refine button sends the costs of the refine row (the other treasure of the template and
        // the essence item), and the refine success screen shows the refined treasure's attribute.
        [Fact]
        public void RefinePaysCostsAndOpensSuccessScreen()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = GrowthScreensTests.OpenGame(server, out logic);
                TreasureOperateController controller = OpenFromBag(state, info => info.refineBtn);
                GameBaseController success = Open<GameBaseController>(state, GameViewTag.treasureRefineSuccess);
                List<ProtoBuf.IExtensible> sent = Sent(logic);

                UICamera.Notify(controller.GameView<TreasureOperateWindow>().refineBtn.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => success.IsActive());

                message.Treasure_RefineTreasureRequest request = (message.Treasure_RefineTreasureRequest)sent.Find(m => m is message.Treasure_RefineTreasureRequest);
                Assert.Equal(71, request.treasure_id);
                Assert.Equal(new List<string> { "0:72", "2:6401" }, request.cost.ConvertAll(c => c.source_type + ":" + c.source_id));
                Assert.Equal(1, logic.ModuleManager.GetModule<ITreasure>().GetTreasureById(71).mRefineLevel);
                Assert.Equal("+70", success.GameView<TreasureInfoWindow>().GetComponentsInChildren<RefineSliderItem>(true)[0].valueLabel.text);
            }, ServerTests.DataFolder("TreasureOperate"));
        }

        // The general info of a general wearing treasure 71 as his book: the book's slot opens the
        // operate screen, its replace button the treasure picker, and the other book (72) picked
        // there is sent as the general's new book and worn after the reply.
        [Fact]
        public void WornBookReplacedFromGeneralInfo()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = GrowthScreensTests.OpenGame(server, out logic);
                GeneralsCard general = logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(11);
                general.PutOnEquip(GeneralsEquipPosType.GEPT_Book, logic.ModuleManager.GetModule<ITreasure>().GetTreasureById(71));
                BagCardInfoController info = Open<BagCardInfoController>(state, GameViewTag.bagCardInfo);
                info.SetShowCardList(general, new ArrayList { general });
                info.SetViewActive(true);
                TreasureOperateController controller = Open<TreasureOperateController>(state, GameViewTag.treasureOperate);
                SelectEquipController picker = Open<SelectEquipController>(state, GameViewTag.selectEquip);
                List<ProtoBuf.IExtensible> sent = Sent(logic);

                GeneralEquipBlockItem book = Array.Find(info.GameView<BagCardInfoWindow>().GetComponentsInChildren<GeneralEquipBlockItem>(true), i => i.posType == GeneralsEquipPosType.GEPT_Book);
                UICamera.Notify(book.gameObject, "OnClick", null);
                Assert.True(controller.IsActive());
                UICamera.Notify(controller.GameView<TreasureOperateWindow>().GetComponentsInChildren<TreasureInfoItem>(true)[0].replaceBtn.gameObject, "OnClick", null);
                Assert.True(picker.IsActive());
                SelectEquipWindow pickerView = picker.GameView<SelectEquipWindow>();
                GeneralBaseTallCardItem other = Array.Find(pickerView.mgeneralEquipListPanel.GetComponentsInChildren<GeneralBaseTallCardItem>(true), i => i.card is Treasure && ((Treasure)i.card).mId == 72);
                UICamera.Notify(other.gameObject, "OnClick", null);
                UICamera.Notify(pickerView.treasureInfoPool.GetComponentsInChildren<TreasureInfoItem>(true)[0].equipButton.gameObject, "OnClick", null);
                ServerTests.Pump(logic, () => general.GetEquip(GeneralsEquipPosType.GEPT_Book) != null && general.GetEquip(GeneralsEquipPosType.GEPT_Book).mId == 72);

                message.General_ChangeEquipRequest request = (message.General_ChangeEquipRequest)sent.Find(m => m is message.General_ChangeEquipRequest);
                Assert.Equal(11, request.general_id);
                Assert.Equal(72, request.equip_change_info.Find(c => c.equip_pos == (int)GeneralsEquipPosType.GEPT_Book).equip_id);
                Assert.True(info.IsActive());
            }, ServerTests.DataFolder("TreasureOperate"));
        }
    }
}
