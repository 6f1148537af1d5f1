/*
 * Shows game notices one at a time in a masked window, starting from ShowNotice, which must be set
 * before opening. Picture notices whose file is not present locally are downloaded first by a
 * coroutine run on GameApp, with the UI locked and the busy view shown until the download
 * finishes. Closing the window moves on to a later notice from the player's list, downloading its
 * picture in the same way, or hides the view when no later notice exists.
 */
using UnityEngine;
using System.Collections;

public class AnnouncementController : GameUIController
{
	public GameNotice ShowNotice{get;set;}

	/// <summary>
	/// Removes the close handler that OnOpenView set, so open and close stay paired.
	/// </summary>
	protected override void OnCloseView()
	{
		CoverMask(false);
		AnnouncementWindow window = this.GameView<AnnouncementWindow>(); 
		
		EventDelegate.Remove(window.closeBtn.onClick, OnCloseHandler);

		base.OnCloseView();
	}

	protected override void OnOpenView()
	{
		CoverMask(true);
		AnnouncementWindow window = this.GameView<AnnouncementWindow>(); 
		
		// EventDelegate.Set replaces the button's delegates, so reopening the view does not stack
		// handlers.
		EventDelegate.Set(window.closeBtn.onClick, OnCloseHandler);
		window.SetData(ShowNotice);

		base.OnOpenView();
	}

	public void DownloadAssetAndOpenView()
	{
		// Only picture notices need a file; text notices open at once.
		if(ShowNotice.mType == GameNoticeType.GNT_Pic && !ResourceManager.Exist(ShowNotice.mInfo))
		{
			this.LockUI();
			AnnouncementController ann = this;
			GameBusyController busy = GetController<GameBusyController>(GameViewTag.gameBusy);
			busy.SetViewActive(true);
			GameApp app = GameApp.Inst;
			// The coroutine's callback hides the busy view, opens this view and unlocks the UI, in
			// that order.
			app.StartCoroutine(DownloadNoticeTexture(app, ShowNotice.mInfo, 
				() => 
			{
				busy.SetViewActive(false);
				ann.SetViewActive(true);
				ann.UnLockUI();
			}));
		}else
		{
			this.SetViewActive(true);
		}
	}

	IEnumerator DownloadNoticeTexture(MonoBehaviour worker, string fileName, System.Action action)
	{
		// The action runs only after the nested download coroutine has finished.
		yield return worker.StartCoroutine(ResourceManager.DownloadAsset(fileName));
		if(action != null)
		{
			action();
		}
	}

	private void OnCloseHandler()
	{
		ICreatePlayer palyer = GetGameModule<ICreatePlayer>();

		// Find returns the first match in list order: with current id 3 and ids [1, 5, 4], it
		// picks 5.
		GameNotice nextNotice = palyer.mGameNotice.Find(p=>
		                                                {
			return p.mId > ShowNotice.mId;
		}
		);		
		if(nextNotice != null)
		{	
			// The UI stays locked while the next notice loads; each branch unlocks it, the
			// download branch only inside its callback.
			LockUI();
			if(nextNotice.mType == GameNoticeType.GNT_Pic)
			{			
				if(ResourceManager.Exist(nextNotice.mInfo))
				{	
					ShowNotice = nextNotice;
					AnnouncementWindow window = this.GameView<AnnouncementWindow>(); 
					window.SetData(ShowNotice);
					UnLockUI();
				}else
				{
					AnnouncementController ann = this;
					GameBusyController busy = GetController<GameBusyController>(GameViewTag.gameBusy);
					busy.SetViewActive(true);
					GameApp app = GameApp.Inst;
					app.StartCoroutine(DownloadNoticeTexture(app, nextNotice.mInfo, 
						() => 
						{
							// ShowNotice changes only after the download finishes, so the window
							// is never handed a picture that is still absent.
							ShowNotice = nextNotice;
							busy.SetViewActive(false);
							AnnouncementWindow window = this.GameView<AnnouncementWindow>(); 
							window.SetData(ShowNotice);
							ann.UnLockUI();
						}));

				}
			}else
			{				
				ShowNotice = nextNotice;
				AnnouncementWindow window = this.GameView<AnnouncementWindow>(); 
				window.SetData(ShowNotice);
				UnLockUI();
			}
		}else
		{
			// No notice with a larger id remains, so the announcement view is hidden.
			SetViewActive(false);
		}
	}
}
