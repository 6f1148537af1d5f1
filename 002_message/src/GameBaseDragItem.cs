/*
 * Moves a visual copy of a slot's content while the pointer drags, then sends it back.
 * OnDragHandle starts a drag only when the container is idle: it attaches this item there and
 * places it at the first touch. UpdateDragHandler follows the pointer deltas. RemoveHandler ends
 * the drag, optionally tweening to a world position, then runs a callback, releases the item and
 * resets it to DragState.normal.
 */
using UnityEngine;

/***
 * 拖动类
 * 
 * 可拖动Item都必须继承这个类  并实现相应抽象方法
 * 在此只实现了基本定宽的拖动功能
 * 
 **/
public class GameBaseDragItem : UIWidgetContainer {
	public delegate void OnDragItemReturnCallHandler();

    public GameBaseDragConainer dragContainer;																	//装载拖动Item的Container,中转容器
    public bool isShadow;                                                                                       //是否是影子对象，这种类型对象不能拖动
  
	public float moveDur = 0.3f;																				//重置回原位的速度
    public UITweener.Method easeType = UITweener.Method.Linear;                                                //拖动回原位的缓动动画类型
	

	private object mItemData;																			//数据源对象
	
    public float offSetX = 0f;                                                                                  //距离x的偏移
    public float offSetY = 0f;                                                                                  //距离y的偏移  
 
	
	private OnDragItemReturnCallHandler mReturnCallback										//返回方法
		;
	
	private UIRoot mRoot;																				//Roor索引
	
	/**		
	 * 获取数据源对象
	 */
	public virtual object itemData {
		get {
			return mItemData;
		} set {
			mItemData = value;
		}
	}
	
	
	/***
	 * 是否正在拖动
	 ***/
	public bool isDragging {
		get {
            // Reports the container's state rather than this item's own, so it is false while the
            // container is in returnToNormal.
            return dragContainer.dragContainerState == DragContainerState.isDragging;
		}
	}
     /// <summary>
     /// 设置Drag对象的目前状态
     ///
     /// 此方法由各个不同UI分别重写
     ///  </summary> 
	public virtual void SetDragItemState(DragState dragState)
	{
		
	}
	
	 /***
	  * 移除拖动Item 此方法由外部事件触发
	  * 
	  * @parm isNeedTweenToReturn			是否执行返回动画
	  * @parm returnPos						移除时,返回的位置
	  * @parm returnCall 					移除完成后回调
	  * 
	  ***/
	public void RemoveHandler(bool isNeedTweenToReturn, Vector3 returnPos, OnDragItemReturnCallHandler returnCall) {
		//修改状态
		dragContainer.ReturnDragItem();
		
		//移除Item对象
		
		mReturnCallback = returnCall;
		
		if(isNeedTweenToReturn) {
			// The target is converted into the container's local space because AddDragItem made
			// the container this item's parent. ReturnToStartPos runs once the tween ends.
			TweenPosition tp = TweenPosition.Begin(gameObject, moveDur, dragContainer.transform.worldToLocalMatrix.MultiplyPoint3x4(returnPos));
            tp.method = this.easeType;
			EventDelegate.Set(tp.onFinished, new EventDelegate.Callback(ReturnToStartPos));
		} else {
			ReturnToStartPos();
		}
	}
	
	
	/***
	 * 回归到原始状态
	 * 
	 **/
	private void ReturnToStartPos() {
		if(mReturnCallback != null) {
			mReturnCallback();
		}
		dragContainer.RemoveDragItem();
		SetDragItemState(DragState.normal);
	}
	
	/***
	 * 拖动过程中的Drag方法
	 * @parm	delta	鼠标偏移的Delta量
	 * 
	 **/
	public void UpdateDragHandler(Vector2 delta) {
		// pixelSizeAdjustment scales a screen-pixel delta into UIRoot units. mRoot is set in
		// OnDragHandle, so this must only run after a drag has started.
		transform.localPosition += (Vector3)delta * mRoot.pixelSizeAdjustment;
	}
	
	/***
	 * 返回当前是否拖动开始即该方法是否执行成功
	 * 
	 * @parm	dropItem 	当前拖动到的Slot
	 * @parm 	delta		鼠标偏移的Delta量	
	 ***/
	public bool OnDragHandle(GameBaseDropItem dropItem, Vector2 delta) {
		// Only an idle container lets a drag start, so no new drag begins while an item is still
		// returning.
		bool ret = (dragContainer.dragContainerState == DragContainerState.normal);
		if(ret) {
			mRoot=NGUITools.FindInParents<UIRoot>(this.gameObject);
			
			dragContainer.AddDragItem(this);
			//带着偏移量的DragItem
			AddDragItem();
		}
		return ret;
	}

    public void AddDragItem()
    {
      
        transform.position = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y));
        // The offset is added in local space after the world position is taken from the first
        // touch, so it shifts the item relative to the finger.
        transform.localPosition = new Vector3(transform.localPosition.x + offSetX, transform.localPosition.y + offSetY);
       

    }

}
