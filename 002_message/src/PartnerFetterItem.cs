/*
 * Shows one fetter's name and description, styled by whether the fetter is open.
 */
using UnityEngine;
using ArtSharedDll;

public class PartnerFetterItem : MonoBehaviour {

	public UIRichText fetterNameLabel;
	public UIRichText fetterDesLabel;

	public Color nameOpenColor;
	public Color desOpenColor;
	public Color nameCloseColor;
	public Color desCloseColor;
	

	public void SetData(GeneralsFetter generalsFetter)
	{

		fetterNameLabel.text = generalsFetter.mFetterTemplate.mName;
		// GetOpenSkillDes receives both description colours as '#'-prefixed hex strings, together
		// with the open flag.
		fetterDesLabel.text = CardUtil.GetOpenSkillDes(generalsFetter.mFetterTemplate.mEffects, generalsFetter.mFetterTemplate.mDesc,
		                                               generalsFetter.mOpen, "#" + NGUIText.EncodeColor32(desOpenColor), "#" + NGUIText.EncodeColor32(desCloseColor));

		// Open fetters get the open colours, an outline and a gradient. Closed ones get the closed
		// colours with no effect.
		fetterNameLabel.fontColor = generalsFetter.mOpen ? nameOpenColor : nameCloseColor;
		fetterDesLabel.fontColor = generalsFetter.mOpen ? desOpenColor : desCloseColor;
		fetterNameLabel.effectStyle = generalsFetter.mOpen ? "outline" : "none";
		fetterNameLabel.gradient = generalsFetter.mOpen;
	}

}
