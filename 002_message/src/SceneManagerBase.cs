/*
 * Makes each newly loaded scene's manager the one GameApp treats as current, and has that manager
 * register its view UI.
 */
using UnityEngine;

public class SceneManagerBase : MonoBehaviour
{
    /// <summary>
    /// UILoader Regist Handler, 注册需要加载的UI！
    /// </summary>
    public UILoaderRegistHandler loaderRegistHandler;
    
    /// <summary>
    /// View UI根节点
    /// </summary>
    public Transform viewUIRoot;

    private void OnLevelWasLoaded(int levelIndex)
    {
        // The identity check means a repeated load event on the same manager does not register the
        // UI twice.
        if (GameApp.Inst.CurrSceneMgr != this)
        {
            GameApp.Inst.CurrSceneMgr = this;
            RegistViewUI();
        }
    }

    public void RegistViewUI()
    {
        loaderRegistHandler.RegistViewUI();
    }
}
