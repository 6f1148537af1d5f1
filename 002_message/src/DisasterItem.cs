/*
 * A clickable list entry that shows a disaster's template name and, when clicked, passes the
 * stored disaster to onClickItemHandler if one is set.
 */
using UnityEngine;
public class DisasterItem : MonoBehaviour {
	public UILabel nameLabael;
	private Catastrophe disaster;

	public delegate void OnClickItem(Catastrophe disaster);
	public OnClickItem onClickItemHandler;



	internal void SetData(Catastrophe disaster)
	{
		this.disaster = disaster;
		nameLabael.text = disaster.mTemplate.mName;
	}

	void OnClick()
	{
		if (onClickItemHandler != null)
		{
			onClickItemHandler(disaster);
		}
	}
	



}
