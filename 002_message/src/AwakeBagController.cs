/*
 * Shows the awake equipment bag as a list grouped by star. RefreshView drops equipment with no
 * count, tallies each star's entries for its title, and sorts stars from high to low. It then
 * passes the list, the tallies and the star order to the window. Tapping an item opens its detail,
 * whose close calls RefreshView again; the shop button hides the bag until the shop's close
 * reopens it.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The bag of awake equipment, grouped under one title per star level, highest star first.
/// </summary>
public class AwakeBagController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;

    protected override void OnOpenView()
    {
        ShowMenu(true, OnClickClose);
        AwakeBagWindow window = GameView<AwakeBagWindow>();
        EventDelegate.Set(window.goShopBtn.onClick, OnClickGoShop);
        window.onClickItemHandler = OnClickItemHandler;
        RefreshView();
    }

    protected override void OnCloseView()
    {
        AwakeBagWindow window = GameView<AwakeBagWindow>();
        EventDelegate.Remove(window.goShopBtn.onClick, OnClickGoShop);
        // Removes what OnOpenView added, so reopening does not register the handlers twice.
        window.onClickItemHandler -= OnClickItemHandler;
    }

    private void RefreshView()
    {
        List<AwakeEquip> equips = GetGameModule<IGeneralsAwake>().mEquips;
        ArrayList ar = new ArrayList();
        Dictionary<int, int> titles = new Dictionary<int, int>();
        List<int> starList = new List<int>();
        for (int i = 0; i < equips.Count; i++)
        {
            AwakeEquip e = equips[i];
            // Equipment with a count of zero or less is neither listed nor counted in a title.
            if (e.mCount <= 0)
            {
                continue;
            }
            ar.Add(e);
            if (titles.ContainsKey(e.mStar))
            {
                titles[e.mStar]++;
            }
            else
            {
                titles.Add(e.mStar, 1);
                starList.Add(e.mStar);
            }
        }
        // Stars in descending order; example: stars 3, 5, 3 give starList [5, 3] and titles {3: 2,
        // 5: 1}.
        starList.Sort((a, b) => b.CompareTo(a));
        // Items follow the same star order as the titles, and within a star rise by template id.
        ar.Sort(new AwakeEquipStarComparer());
        GameView<AwakeBagWindow>().SetData(ar, titles, starList);
    }

    private void OnClickItemHandler(AwakeEquip awakeEquip)
    {
        AwakeEquipDetailController controller = GetController<AwakeEquipDetailController>(GameViewTag.cardAwakeEquipDetail);
        controller.awakeEquipTemplateId = awakeEquip.mTemplateId;
        // The bag rebuilds when the detail closes, so counts changed there show up.
        controller.onCloseHandler = RefreshView;
        controller.SetViewActive(true);
        controller.openState = AwakeEquipDetailController.OpenState.bagDetail;
    }

    private void OnClickGoShop()
    {
        SetViewActive(false);
        AwakeShopController controller = GetController<AwakeShopController>(GameViewTag.awakeShop);
        controller.onCloseHandler = delegate
        {
            // Reopening the bag runs OnOpenView, which rebuilds the list after any purchase.
            SetViewActive(true);
        };
        controller.SetViewActive(true);
    }

    private void OnClickClose()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }

    private class AwakeEquipStarComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            AwakeEquip a = (AwakeEquip)x;
            AwakeEquip b = (AwakeEquip)y;
            if (a.mStar != b.mStar)
            {
                // Higher star first, matching the descending starList.
                return b.mStar.CompareTo(a.mStar);
            }
            return a.mTemplateId.CompareTo(b.mTemplateId);
        }
    }
}
