/*
 * Turns one GameObject on or off. OpenServiceCarnivalWindow uses it to mark the selected day.
 */
using UnityEngine;

public class SetItemState : MonoBehaviour
{
	public GameObject sp;

	public void SetSate(bool show)
	{
		NGUITools.SetActive(this.sp, show);
	}
}
