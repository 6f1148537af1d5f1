/*
 * Shows a pet's name, coloured by quality, along with its level and its model, and releases the
 * avatar render texture when the object is destroyed.
 */
using ArtSharedDll;
using UnityEngine;

public class PlayerPetModelInfoItem : MonoBehaviour
{
    public CardModelContainer modelLoader;
    public UITexture avatarTexture;
    public UILabel nameLabel;
    public UILabel levelLabel;

    public void SetData(Pet pet)
    {
        nameLabel.text = pet.mName;
        nameLabel.color = CardUtil.GetPetCardTextColor(pet.mQua);
        levelLabel.text = "Lv." + pet.mLevel;
        LoadModel(pet.mAppearanceData);
    }

    public void LoadModel(AvatarAppearanceData avatarData)
    {
        modelLoader.SetData(avatarData);
    }

    void OnDestroy()
    {
        // Only a RenderTexture is released; any other texture type gives null here and is left
        // alone.
        RenderTexture texture = avatarTexture.mainTexture as RenderTexture;
        if (null != texture)
        {
            texture.Release();
        }
    }
}
