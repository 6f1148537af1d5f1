/*
 * Controls the general-preview popup. Before the view opens, a caller must set Generals. Opening
 * sorts that list in place, passes it to the window with a head-click handler, and covers the
 * screen with a mask. Closing removes the mask, the handler and the close-button listener. Tapping
 * a general opens the general info view in its not-owned state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

	public class GeneralPreviewController : GameUIController
	{
		private List<GeneralsTemplate> mGenerals;

		public List<GeneralsTemplate> Generals
		{
			get
			{
				return mGenerals;
			}
			set
			{
			    mGenerals = value;
			}
		}
		
		protected override void OnOpenView()
		{
			CoverMask(true);
			GeneralPreviewWindow tmpWindow = GameView<GeneralPreviewWindow>();
			EventDelegate.Set(tmpWindow.closeBtn.onClick, CloseThis);
		    // Sorts the caller's list itself, not a copy, by quality and then by template id, both
		    // ascending. For example, (quality 3, id 20), (1, 12) and (1, 5) become (1, 5), (1,
		    // 12), (3, 20).
		    mGenerals.Sort((GeneralsTemplate x, GeneralsTemplate y) =>
		    {
		        if(x.mQua != y.mQua)
		            return x.mQua.CompareTo(y.mQua);
		        return x.mTemplateId.CompareTo(y.mTemplateId);
		    });

		    tmpWindow.SetData(new ArrayList(mGenerals),OnClickHeadItem);
            
			base.OnOpenView();
		}
		

		protected override void OnCloseView()
		{
			CoverMask(false);
			GeneralPreviewWindow tmpWindow = GameView<GeneralPreviewWindow>();
		    // Removes the same handler passed to the window on open, which mirrors the setup done
		    // in OnOpenView.
		    tmpWindow.Dispose(OnClickHeadItem);
			EventDelegate.Remove(tmpWindow.closeBtn.onClick, CloseThis);
			base.OnCloseView();
		}

		private void CloseThis()
		{
			SetViewActive(false);
		}

	    public void OnClickHeadItem(GeneralsTemplate general)
	    {
	        GeneralNormalInfoController tmpController = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
            // Opens the info view for a general the player doesn't own; the other arguments are
            // left as 0 and null.
            tmpController.SetShowList(general, GeneralNormalInfoState.unHaveGeneral, 0, null, null);
            tmpController.SetViewActive(true);
	    }
	}
