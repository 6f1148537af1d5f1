/*
 * A UIPrefabPool that spawns a GeneralModelInfoItem and hands it a general, as a card or a VO,
 * together with the render texture and camera position set on this pool. LoadModel forwards avatar
 * data to the last item spawned, so a SetData call must come first.
 */
using UnityEngine;

/// <summary>
/// 用于Rpc 显示3D模型
/// </summary>
public class GeneralCardModelLoaderItem : UIPrefabPool
{
    public RenderTexture renderTexture;
    public Vector2 cameraPos;

    private GeneralModelInfoItem modelInfoItem;

    public void SetData(GeneralsCard generalCard, bool autoLoadModel = false)
    {
        modelInfoItem = SetSpawnCount<GeneralModelInfoItem>();
        modelInfoItem.SetData(generalCard, renderTexture, cameraPos,autoLoadModel);
    }

    public void SetData(GeneralsCardVO generalCardVO,bool autoLoadModel = false, bool isChip = true)
    {
        modelInfoItem = SetSpawnCount<GeneralModelInfoItem>();
        modelInfoItem.SetData(generalCardVO, renderTexture, cameraPos, autoLoadModel,isChip);
    }

    public void LoadModel(ArtSharedDll.AvatarAppearanceData avatarData)
    {
        modelInfoItem.LoadModel(avatarData);
    }
}
