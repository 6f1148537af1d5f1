/*
 * Shows a notice either as a picture loaded by the file name in mInfo or as rich text from mInfo,
 * switching on the matching container. Any other type leaves the containers as they were. The
 * scroll view is reset so a new notice does not keep the old scroll offset.
 */
using UnityEngine;

public class AnnouncementWindow : UIBasePane { 

	[SerializeField]
	public UIButton closeBtn;
	
	[SerializeField]
	public UIRichText contentLabel;

	[SerializeField]
	public GameObject charContainer;

	[SerializeField]
	public GameObject picContianer;

	[SerializeField]
	public UITexture picTexture;

	[SerializeField]
	public UIScrollView scrollView;

	public void SetData(GameNotice data)
	{
		if(data.mType == GameNoticeType.GNT_Pic)
		{
			NGUITools.SetActive(picContianer, true);
			NGUITools.SetActive(charContainer, false);
			picTexture.mainTexture = ResourceManager.LoadTexture(data.mInfo);
		}

		if(data.mType == GameNoticeType.GNT_Text)
		{			
			NGUITools.SetActive(picContianer, false);
			NGUITools.SetActive(charContainer, true);
			contentLabel.text = data.mInfo;
		}

		scrollView.ResetPosition();
	}
}
