/*
 * Holds one side's message widgets: text, bubble, sender name and timestamp.
 */
using UnityEngine;


public class UIFactionNoteMessageItemContent : MonoBehaviour
{
    public UILabel labelContent;

    public UISprite imgContentBack;
    public UILabel labelPlayerName;
	public UILabel labelTime;
}
