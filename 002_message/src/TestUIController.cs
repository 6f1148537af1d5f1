/*
 * Controls a test view that lists general cards and general chip items. Opening registers the sale
 * button, covers the screen, shows the menu and hooks the chip-compose callback. It then sorts the
 * generals, splits chips into stacks and sends the placed and unplaced generals to the window. A
 * successful compose refreshes the lists and opens the general info view for the new card. Closing
 * unhooks the menu and compose callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ArtSharedDll;
using UnityEngine;
using Logic;

public class TestUIController : GameUIController
{
   private List<GeneralsCard> cards;
   private List<Item> items;
   private ArrayList unInDataSource;
   private List<GeneralsCard> inDataSouce;

   private ArrayList chipsItems;


   private int mSelectIndex;  // 0 generals 1:equip 2:treasure 3:item
   public ControllerVoidDelegate onCloseHandler;

   public int selectIndex
   {
      set { mSelectIndex = value; }
   }

   protected override void OnCloseView()
   {
      base.OnCloseView();
      this.CoverMask(false);
      TestUIWindow window = this.GameView<TestUIWindow>();
      window.menuComp.onSeletItemTriggerHandler -= OnSelectItemHandler;

      IItem module = this.GetGameModule<IItem>();
      module.mOnItemChipComposeCb -= OnItemChipComposeCb;

   }

   protected override void OnOpenView()
   {
      RegistHandler();
      this.CoverMask(true);
      this.ShowMenu(true, CloseThisView);
      // This plain assignment replaces any other subscribers, and OnCloseView removes it again
      // with -=.
      this.GetGameModule<IItem>().mOnItemChipComposeCb = OnItemChipComposeCb;
      TestUIWindow window = this.GameView<TestUIWindow>();
      window.menuComp.selectIndex = mSelectIndex;
      window.SetShowContainer(mSelectIndex);
      window.menuComp.onSeletItemTriggerHandler = OnSelectItemHandler;
      //cards  
      cards = this.GetGameModule<IGenerals>().GetGenerals();
      cards.Sort(new GeneralsComparer());
      //items 
      items = this.GetGameModule<IItem>().GetItemListByType(ItemType.IT_GeneralsChip);
      ShowSoulItems();

      ChangeItemCategory();

   }

   private void ShowSoulItems()
   {
      chipsItems = GetSpliteItemList(items);
      chipsItems.Sort(new SoulComparer());
   }

   private void OnItemChipComposeCb(int retCode, ChipComposeType type, int id)
   {
      if (retCode == 0)
      {
         LogWrapper.LogCritical("合成 成功");
         //更新界面
         ShowSoulItems();
         ChangeItemCategory();
         GeneralNormalInfoController controller = this.GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
         GeneralsCard card = this.GetGameModule<IGenerals>().GetGeneralById(id);
         ArrayList cardList = new ArrayList();
         cardList.Add(card);
         // The new card is wrapped in a one-item list so the info view shows just that card.
         controller.SetShowList(cardList, card, GeneralNormalInfoState.inceptGeneral);
         controller.SetViewActive(true);
      }
      else
      {
         LogWrapper.LogCritical("合成 失败"+retCode);
      }
   }

   private void ChangeItemCategory()
   {
      // Only tab 0 fills the window's lists, so other tabs leave its data unchanged.
      switch (mSelectIndex)
      {
         case 0:
            // Cards with a grid index of -1 count as not placed, and those with a grid index of
            // 0 or above count as placed.
            unInDataSource = new ArrayList( cards.FindAll(p => p.mGridIndex == -1));
            inDataSouce = cards.FindAll(p => p.mGridIndex>=0);
            FilterAndSetData();
            break;
      }
   }

   private ArrayList GetSpliteItemList(List<Item> items)
   {
      ArrayList lists = new ArrayList();
      foreach (var item in items)
      {
         // This is ceiling division with at least one stack. A count of 25 with a stack limit of
         // 10 gives (25+9)/10 = 3 stacks, and a count of 0 still gives one.
         int copyNum = System.Math.Max((item.mCount + item.mOverCount - 1) / item.mOverCount, 1);
         for (int i = 0; i < copyNum; ++i)
         {
            // Every stack but the last is full, and the last holds the rest. A count of 25 splits
            // into 10, 10 and 5.
            int curCount = (i + 1 == copyNum) ? item.mCount - i * item.mOverCount : item.mOverCount;
            lists.Add(PropItemVOUtil.CreatPropItemVO(item as GeneralsItem, curCount, i));
         }
      }

      return lists;
   }
   private void FilterAndSetData()
   {

      TestUIWindow window = this.GameView<TestUIWindow>();
      window.SetData(unInDataSource,inDataSouce);
   }

   private void OnClickItemHandler(GeneralsCard card)
   {
   }

   /// <summary>
   /// 注册按钮事件
   /// </summary>
   public void RegistHandler()
   {
      TestUIWindow window = this.GameView<TestUIWindow>();
      EventDelegate.Set(window.saleBt.onClick, OpenSaleWindow);
   }

   /// <summary>
   /// 打开批量出售窗口
   /// </summary>
   private void OpenSaleWindow()
   {
      // This view is hidden before the sale view opens with the current tab.
      this.SetViewActive(false);

      SaleBagController saleController = this.GetController<SaleBagController>(GameViewTag.saleGeneral);
      saleController.selectIndex = mSelectIndex;
      saleController.SetViewActive(true);
   }




   private void CloseThisView()
   {
      this.SetViewActive(false);
      if (onCloseHandler != null)
      {
         onCloseHandler();
         // The handler is cleared after it runs, so it fires once per assignment.
         onCloseHandler = null;
      }
      this.GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
   }

   private void OnSelectItemHandler(int curItemIndex)
   {
      LogWrapper.LogInfo("选择了"+curItemIndex);
      // Picking the current tab again only scrolls to the top. A new tab updates the menu, hides
      // the sale button for tab 3 and switches the container, without calling ChangeItemCategory.
      if (mSelectIndex == curItemIndex)
      {
         TestUIWindow window = this.GameView<TestUIWindow>();
         window.ScrollBarToTop();
      }
      else
      {
         mSelectIndex = curItemIndex;
         TestUIWindow window = this.GameView<TestUIWindow>();
         window.menuComp.selectIndex = mSelectIndex;
         window.SetSaleButton(curItemIndex != 3);
         window.SetShowContainer(curItemIndex);
      }
   }
}
