/*
 * Keeps the materials of renderers under this object drawn just in front of or behind the NGUI
 * draw call that renders padWidget. Each LateUpdate sets their render queue to queueDelta above or
 * below that draw call's queue.
 */
using UnityEngine;

public class UIRenderQueue : MonoBehaviour {
	public enum RenderType
	{
		front,
		back,
	}
	
	public UIWidget padWidget;
	public RenderType mRenderType = RenderType.front;

	private Renderer[] renderers;
	public int mLastRenderQueue	= 0;
    public int queueDelta = 1;

    void Start () {
		// Renderers are collected once, inactive ones included, and the queue is applied straight
		// away.
		renderers = GetComponentsInChildren<Renderer>(true);
		LateUpdate ();
	}

	void LateUpdate()
	{
		if(null == padWidget)
		{
			LogWrapper.LogError("padWidget is null" + NGUITools.GetHierarchy(gameObject).Replace("\"", string.Empty));
			return ;
		}

		if (renderers == null || null == padWidget.drawCall) return;

		int len = renderers.Length;

        // E.g. a draw call queue of 3000 with queueDelta 1 gives 3001 for front and 2999 for back.
        // Materials are written only when this value changes.
        int renderQueue = mRenderType == RenderType.front ? (padWidget.drawCall.renderQueue +queueDelta)
                                                            : (padWidget.drawCall.renderQueue - queueDelta);
        if (mLastRenderQueue == renderQueue)
			return ;
		else
			mLastRenderQueue = renderQueue;
		for(int i = 0;i < len;i++) {
			if(renderers[i] == null)
				continue;
            if (renderers[i].material != null)
            {
                renderers[i].material.renderQueue = mLastRenderQueue;
            }
        }
	}
}
