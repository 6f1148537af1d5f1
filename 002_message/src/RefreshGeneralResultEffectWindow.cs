/*
 * Plays a timed reveal of a newly obtained general. SetData hides the card model, instantiates a
 * 3D scene once and binds its camera to the pane's anchors, then starts a chain of three
 * coroutines. After 2.3 seconds the card model is shown, filled from the template's appearance
 * data and placed at the scene's standing point if one is found. The show animation plays 0.5
 * seconds later, and 2 seconds after that the close handler given to SetData is invoked. Dispose
 * moves the model back under avatarTrans, releases it, clears skill effects and destroys the scene
 * instance.
 */
using System;
using System.Collections;
using ArtSharedDll;
using UnityEngine;

public class RefreshGeneralResultEffectWindow : UIBasePane
{
    public CardModelContainer cardModel;
    private GameObject sceneModel;
    private MatchSceneData matchSceneData;
    public Transform avatarTrans;
    private Transform standingPos;
    public Transform leftAnchor;
    public Transform rightAchor;
    public BoxCollider boxCollider;
    private OnCloseHandler mOnCloseHandler;
    private GeneralsTemplate mGeneralsTemplate;

    public delegate void OnCloseHandler();

    public void SetData(GeneralsTemplate generalsTemplate, OnCloseHandler onCloseHandler)
    {
        this.mOnCloseHandler = onCloseHandler;
        this.mGeneralsTemplate = generalsTemplate;
        NGUITools.SetActive(this.cardModel.gameObject, false);
        this.AddScene();
        base.StartCoroutine(LoadCardModel(2.3f));
    }

    /// <summary>
    /// The parameter is passed to WaitForSeconds, so it is a time in seconds.
    /// </summary>
    private IEnumerator LoadCardModel(float waitFrameNum)
    {
        yield return new WaitForSeconds(waitFrameNum);
        NGUITools.SetActive(this.cardModel.gameObject, true);
        this.cardModel.SetData(mGeneralsTemplate.mAppearanceData, false, false);
        if (this.standingPos != null)
        {
            // Reparenting and then resetting local scale, rotation and position puts the model
            // exactly on the standing point whatever its previous transform was. Without a
            // standing point the model keeps its current parent.
            this.cardModel.transform.parent = this.standingPos;
            this.cardModel.transform.localScale = Vector3.one;
            this.cardModel.transform.localRotation = Quaternion.Euler(Vector3.zero);
            this.cardModel.transform.localPosition = Vector3.zero;
        }

        base.StartCoroutine(StartPlayDefalutShowAnimation(0.5f));
    }

    private IEnumerator StartPlayDefalutShowAnimation(float time)
    {
        yield return new WaitForSeconds(time);
        this.cardModel.PlayDefalutShowAnimation();
        base.StartCoroutine(StartClosedWindow(2f));
    }

    private IEnumerator StartClosedWindow(float time)
    {
        yield return new WaitForSeconds(time);
        // The handler stored by SetData is called directly, so a non-null handler must have been
        // passed in by then.
        this.mOnCloseHandler();
    }

    private void AddScene()
    {
        // The null check loads the scene only once per instance, so repeated SetData calls reuse
        // it and skip both the camera binding and the sound.
        if (this.sceneModel == null)
        {
            this.sceneModel = ResourceManager.InstantiateGameObject("Scene/chouka");
            this.standingPos = this.sceneModel.transform.Find("StandingPos");
            this.matchSceneData = this.sceneModel.GetComponent<MatchSceneData>();
            if (this.matchSceneData != null)
            {
                this.matchSceneData.ActivateLightmapSetting(true);
            }

            Camera componentInChildren = this.sceneModel.GetComponentInChildren<Camera>();
            this.SetViewPortToCamera(componentInChildren);
            SoundManager.PlayUISound(UISound.Trigger_ShuaJiang);
        }
    }

    private void SetViewPortToCamera(Camera ca)
    {
        // AddMissingComponent reuses a viewport already on the camera. The pane's two anchor
        // transforms become its top-left and bottom-right corners.
        UISceneViewport component = NGUITools.AddMissingComponent<UISceneViewport>(ca.gameObject);
        component.topLeft = this.leftAnchor;
        component.bottomRight = this.rightAchor;
    }

    private void OnClickHandler(GameObject go)
    {
        this.mOnCloseHandler();
    }

    public void Dispose(OnCloseHandler onCloseHandler)
    {
        // The model is moved out of the scene before the scene is destroyed; a child of a
        // destroyed GameObject is destroyed with it.
        this.cardModel.transform.parent = this.avatarTrans;
        this.mOnCloseHandler -= onCloseHandler;
        this.cardModel.Dispose();
        GameApp.Inst.DefaultSkillFxMgr.Clear(null);
        UnityEngine.Object.Destroy(this.sceneModel);
    }
}
