/*
 * Shows one faction building in the map view. SetData sets its depth from camera distance, its
 * name sprite, its level, its new-message marker and any extra colliders. UpdataBuildingState then
 * picks the style state and either grays or restores the widgets. A click reports the building
 * type and whether it is locked.
 */
using UnityEngine;
using System.Collections.Generic;
using ArtSharedDll;
using ProtoBuf;

public class FactionBuildingItem : UIStyleStateItem
{
    public delegate void OnFactionBuildingItemClick(FactioMainData.Building buildingType,bool isLock);
    public enum StationState
    {
        open = 0,
        canUpgrade,
        unOpen,
    }

    public UILabel buildingLevelLabel;
    public UISprite buildingUpgrade;
    public OnFactionBuildingItemClick onFactionBuildingItemClick;
    private StationState mState;
    public UIPaintAllWidgets paintAllWidgets;
    bool mIsLock = false;
    public UIWidget depthWidget;
    public UISprite buildingNameSpr;
    public FactioMainData.Building buildingType;
    bool mhaveNewMessage;

    StationState curState 
    {
        set
        {
            mState = value;
            styleState = mState.ToString();
        }
    }

    public void SetData(FactioMainData buildingData,Camera buildingCarmera,int buildingLevel,List<BuildingColliderConfig> configs,bool isOpen,bool haveNewMessage) 
    {
        buildingType = buildingData.buildingTag;
        // The building's position in camera space gives a z value, truncated to int, so widget
        // depth follows distance from the building camera.
        depthWidget.depth = (int)buildingCarmera.worldToCameraMatrix.MultiplyPoint3x4(buildingData.transform.position).z;
        buildingNameSpr.spriteName = GetBuildingName(buildingData.buildingTag);
        buildingNameSpr.MakePixelPerfect();
        buildingLevelLabel.text = "Lv." + buildingLevel;
        mhaveNewMessage = haveNewMessage;
        NGUITools.SetActive(buildingUpgrade.gameObject,haveNewMessage);

        // Configs are matched by the enum member name of the building tag, and no match adds no
        // colliders.
        BuildingColliderConfig config = configs.Find(p => p.type == buildingData.buildingTag.ToString());
        if (config != null)
        {
            int itemCount = config.centerPosList.Count;
            int boxComponentCount = gameObject.GetComponents<BoxCollider>().Length;
            // Colliders are added only for entries beyond those already on the object. With 3
            // config entries the first call adds 3, and later calls add none.
            for (int i = 0; i < itemCount-boxComponentCount; i++)
            {
                BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
                boxCollider.center = config.centerPosList[i];
                boxCollider.size = config.sizeList[i];
            }
        }
        UpdataBuildingState(isOpen);
    }

    /// <summary>
    /// mhaveNewMessage comes from the last SetData call, so an open building shows canUpgrade only
    /// if that call had a new message.
    /// </summary>
    public void UpdataBuildingState(bool isOpen)
    {
        mIsLock = !isOpen;
        if (isOpen)
        {
            mState = StationState.open;
            if (mhaveNewMessage)
            {
                mState = StationState.canUpgrade;
            }
            paintAllWidgets.ResetAllWidget();
        }
        else
        {
            mState = StationState.unOpen;
            // Locked buildings are grayed and report isLock true on click, so the click handler
            // decides how to treat them.
            paintAllWidgets.GrayAllWidgets();
        }
        styleState = mState.ToString();
    }

    string GetBuildingName(FactioMainData.Building buildType)
    {
        switch (buildType)
        {
            case FactioMainData.Building.zongmenCangBaoGe:
                return "zongmenshangdian";

            case FactioMainData.Building.zongmenDaDian:
                return "zongmendating";

            case FactioMainData.Building.zongmenMiJing:
                return "zongmenfuben";

            case FactioMainData.Building.zongmenShengDi:
                return "zongmencanbai";

            case FactioMainData.Building.zongmenYaoWu:
                return "zongmenrenwu";
        }
        // Building types not listed here get an empty sprite name.
        return string.Empty;
    }

    void OnClick() 
    {
        if (onFactionBuildingItemClick != null) 
        {
            onFactionBuildingItemClick(buildingType,mIsLock);
        }
    }

    protected override System.Type stateType
    {
        get { return typeof(StationState); }
    }
}
