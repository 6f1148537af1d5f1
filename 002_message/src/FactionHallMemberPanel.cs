/*
 * Fills the member list from the faction info. It shows the member count as current/max, sorts a
 * copy of the members and passes it to the scroll container with the row delegates. The scroll
 * position is kept across the refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FactionHallMemberPanel : MonoBehaviour
{
    public UILabel memberNumInfoLabel;
    public FactionHallMemberContainer factionHallMemberContainer;
    public UIScrollView scrollView;
    float mScrollValue;

    public void SetData(MyFactionInfo myFactionInfo, FactionHallMemberItem.GetUserInfo getUserInfo, FactionHallMemberItem.OnClickItemButtonHandler onClickItemButtonHandler)
    {
        // The scroll bar value is saved before the data reset and restored afterwards, so a
        // refresh keeps the list where the user left it.
        mScrollValue = scrollView.verticalScrollBar.value;
        memberNumInfoLabel.text = myFactionInfo.mBaseInfo.mCurMemberCount + "/" + myFactionInfo.mBaseInfo.mMaxMemberCount;

        myFactionInfo.mHall.SortMemberContributeRank();

        // A copy is sorted, so mMemberInfos keeps the order that SortMemberContributeRank gave it.
        List<FactionMemberInfo> updateList = new List<FactionMemberInfo>();
        updateList.AddRange(myFactionInfo.mHall.mMemberInfos);
        updateList = UISort(updateList);
        ArrayList datas = new ArrayList(updateList);
        factionHallMemberContainer.getUserInfo = getUserInfo;
        factionHallMemberContainer.onClickItemButtonHandler = onClickItemButtonHandler;
        factionHallMemberContainer.SetGameItemData(datas);
        scrollView.verticalScrollBar.value = mScrollValue;
    }

    public void Dispose(FactionHallMemberItem.GetUserInfo getUserInfo, FactionHallMemberItem.OnClickItemButtonHandler onClickItemButtonHandler)
    {
        factionHallMemberContainer.getUserInfo -= getUserInfo;
        factionHallMemberContainer.onClickItemButtonHandler -= onClickItemButtonHandler;
        mScrollValue = 0f;
    }

    List<FactionMemberInfo> UISort(List<FactionMemberInfo> list)
    {

        // The first entry is taken out and put back at index 0 after sorting, so it keeps the top
        // place while the rest follow the comparer.
        FactionMemberInfo info = list[0];
        list.RemoveAt(0);

        list.Sort(new FactionMemberInfoComparer());

        list.Insert(0, info);

        return list;
    }
}

class FactionMemberInfoComparer : IComparer<FactionMemberInfo>
{
    /// <summary>
    /// Orders by position ascending, then power descending, then contribution rank and arena rank
    /// ascending. For example, two members with the same position and powers 900 and 500 are
    /// ordered 900 first.
    /// </summary>
    public int Compare(FactionMemberInfo x, FactionMemberInfo y)
    {
        int ret = x.mPosition.CompareTo(y.mPosition);

        if (0 == ret)
        {
            ret = -(x.mPower.CompareTo(y.mPower));
            if (0 == ret)
            {
                ret = x.mContributeRank.CompareTo(y.mContributeRank);
                if (0 == ret)
                {
                    ret = x.mArenaRank.CompareTo(y.mArenaRank);
                }
            }
        }
        return ret;
    }
}
