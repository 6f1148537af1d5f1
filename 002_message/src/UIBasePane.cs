/*
 * Sets fixed depth bands for UI windows and a base pane that reads its child UIPanels' depths. The
 * editor menu entries shift every child panel so the lowest one lands on a band's floor while all
 * stay below the next band. They then store the new minimum in minDepth. Open and Close are empty
 * hooks for subclasses.
 */
using UnityEngine;

using ArtSharedDll;

public class UIDefaultDepth
{
    //窗口层级分级值，最小深度
    public const int DEFAULT_MIN_DEPTH     =  -100;
    public const int EXIT_CONTAINER_DEPTH =  120;
    public const int UILOCK_DEPTH          =  100;
    public const int DROG_CONTAINER_DEPTH  =  60;
    public const int TOPPEST_CONFIRM_DEPTH =  55;
    public const int NORMAL_CONFIRM_DEPTH =  52;
    public const int TOPPEST_DEPTH         =  30;
    public const int TOP_DEPTH             =  20;
    public const int CENTER_DEPTH          =  10;
    public const int BOTTOM_DEPTH          =   0;
    public const int BOTTOMEST_DEPTH       =  -10;
}

public class UIBasePane : MonoBehaviour
{
	public bool cacheUI;
	
    public int minDepth = UIDefaultDepth.DEFAULT_MIN_DEPTH;

    // 界面打开和关闭时播放的BGM
    public BGM bgm = BGM.UI_BGM_None;

    // 获取界面中的最小depth
    [ContextMenu("Get Minimum Depth")]
    public void GetMinPanelDepth()
    {
        // Starts at int.MaxValue, so with no child panels the field stays int.MaxValue.
        // GetMinDepth follows the same rule but only returns the value.
        minDepth = int.MaxValue;

        UIPanel[] panels = this.GetComponentsInChildren<UIPanel>();
        int len = panels.Length;

        for (int i = 0; i < len; ++i)
        {
            minDepth = Mathf.Min(minDepth, panels[i].depth);
        }
    }

    [ContextMenu("Correct Depth ( Toppest 30)")]
    public void CorrectToToppestDepth()
    {
        // Moves the panels into the range from 30 up to, but not including, 52.
        CorrectDepth(UIDefaultDepth.TOPPEST_DEPTH, UIDefaultDepth.NORMAL_CONFIRM_DEPTH);
    }

    [ContextMenu("Correct Depth ( Top 20)")]
    public void CorrectToTopDepth()
    {
        CorrectDepth(UIDefaultDepth.TOP_DEPTH, UIDefaultDepth.TOPPEST_DEPTH);
    }

    [ContextMenu("Correct Depth ( Bottom 0)")]
    public void CorrectToBottomDepth()
    {
        CorrectDepth(UIDefaultDepth.BOTTOM_DEPTH, UIDefaultDepth.CENTER_DEPTH);
    }

    [ContextMenu("Correct Depth ( Bottom  -10)")]
    public void CorrectToBottomestDepth()
    {
        CorrectDepth(UIDefaultDepth.BOTTOMEST_DEPTH, UIDefaultDepth.BOTTOM_DEPTH);
    }

    // 修正界面中Panel的depth
    void CorrectDepth(int correctDepth, int topperDepth)
    {
        UIPanel[] panels = this.GetComponentsInChildren<UIPanel>();
        int len = panels.Length;

        // Step 1 获取最小depth
        int minDepth = int.MaxValue;
        for (int i = 0; i < len; ++i)
        {
            minDepth = Mathf.Min(minDepth, panels[i].depth);
        }

        // Step 2 修正所有深度值
        for (int i = 0; i < len; ++i)
        {
            // Keeps the gaps between panels: depths 5, 7 and 12 moved to floor 20 become 20, 22
            // and 27, all below a ceiling of 30. If a panel would reach the ceiling, a warning is
            // logged and the method ends without refreshing minDepth.
            int nValue = correctDepth + (panels[i].depth - minDepth);
            if(nValue >= topperDepth)
            {
                LogWrapper.LogWarning(" The Panel <" + panels[i].name + "> 's Depth " + 
                    panels[i].depth + " is Out Of Topper's Depth Please Check It");
                return;
            }
            
            panels[i].depth = nValue;
        }

		// The local minDepth above hides the field, so the field is refreshed here.
		GetMinPanelDepth();

        LogWrapper.LogInfo("Correct Success!");
    }

    public int GetMinDepth()
    {
        UIPanel[] panels = this.GetComponentsInChildren<UIPanel>();
        int len = panels.Length;

        // 获取最小depth
        int minDepth = int.MaxValue;
        for (int i = 0; i < len; ++i)
        {
            minDepth = Mathf.Min(minDepth, panels[i].depth);
        }

        return minDepth;
    }

	public virtual void Open(object param)
	{

	}
	
	public virtual void Close()
	{

	}
}
