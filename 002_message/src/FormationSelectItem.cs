/*
 * Selectable item whose game object is shown only while selected.
 */
using UnityEngine;

public class FormationSelectItem : UISelectItem {
	protected override void OnSelecedHandler (bool select)
	{
		base.OnSelecedHandler (select);

		NGUITools.SetActive(gameObject,select);
	}
}
