/*
 * Card view configuration. Init exposes the loaded template list as is, and the two classes below
 * describe the serialized form. mList stays null until Init runs.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class CardViewConfig
{
	public CardViewConfig()
	{		
	}

	public void Init(GameConfigData config)
	{
		mList = config.card_view.mTemplates;
	}

	public List<CardViewTemplate> mList { get; private set; }
}

[Serializable]
public class CardViewTemplate
{
	public CardViewType mType;
	public int mTemplateId;
	public string mPveJumpInfo;
	public List<int> mSystemJumpInfo = new List<int>();
}

public class SerializeCardViewTemplate : ScriptableObject
{
	public List<CardViewTemplate> mTemplates = new List<CardViewTemplate>();
}
