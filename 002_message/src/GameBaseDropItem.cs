/*
 * Makes a slot both a drag source and a drop target, driven by NGUI's OnDrag and OnPress messages.
 * The first drag delta gives the slot's data to its drag item and starts the drag. Later deltas
 * move the item and mark the hovered slot as accepting or not. On release over an accepting slot,
 * the target's shadow is tweened in and the two slots swap data, directly or through
 * OnItemSwapHandler. The drag item then returns to this slot, and the tween state blocks input
 * until it arrives.
 */
using UnityEngine;

/***
 * 部分拖动类 
 * 可实现互相交换状态增强动画等 效果
 * 
 **/
public class GameBaseDropItem : UIWidgetContainer {
    public delegate void OnGameItemSwapHandler(GameBaseDropItem sItem, GameBaseDropItem oItem, OnSwapEndCallHandler swapEndCall);
    public delegate void OnSwapEndCallHandler();
    public delegate void OnItemEnableHandler(bool enable);



    public bool canDrag = true;                             //标示该对象是否能拖动
	public bool isNeedTweenToReturn = true;					//标示这个对象是否需要动画，若不需动画，则忽略该字段 													
	
	public GameBaseDragItem dragItem;						//该对象上绑定的拖动对象
	public GameBaseDragItem shadowItem;						//该对象上绑定的影子对象
	
	private object mItemData;								//数据源对象
	
	private GameBaseDropItem curDropItem;				//当前拖动时hover到的对象
	
	public OnGameItemSwapHandler OnItemSwapHandler;			//位置交换的回调方法
	public OnItemEnableHandler OnDisableUIHandler;			//置灰方法

    private Vector3 oldPos;									//记录拖动对象时，被拖动对象的初始位置
	private bool isDragging = false;			
	private DropState mDropState = DropState.normal;		//拖动对象的状态
	
	
	/**
	 * 获取该对象的拖动状态
	 ***/
    
	public DropState dropState {
		get {
			return mDropState;
		}
	}
	
	public virtual object itemData {
		get {
			return mItemData;
		} set {
			mItemData = value;
		}
	}
	
	public virtual Vector3 returnPosition {
		get {
			return oldPos;
		}
	}
	
	
	/***
	  * 返回该对象是否能接受拖动  子类必须实现该方法
	  * 
	  * @param	 item 被拖动的对象
	  ***/
	public virtual bool CanAccept(GameBaseDragItem item) {
		// The base slot accepts nothing, so drops only succeed on slots whose class overrides
		// this.
		return false;
	}

    /**
	 * 判断这个Item能否拖动   可被子类重写
	**/
    public virtual bool CanDrag()
    {
        // Without data a slot can neither start a drag nor react to a release.
        return (null != itemData);
    }

    /***
     * 设置拖动的对象 传入数据
     * 
     **/
    public virtual void InitDragItem()
    {
        //传入数据
        dragItem.itemData = itemData;
    }

	/***
	 * 拖动回调
	 * 
	 *  @parm	 delta 鼠标的Delta量
	 ***/
	private void OnDrag(Vector2 delta) {
		// Input is ignored in the tween state, which clears only when RemoveHandler's callback
		// reaches ReSetItemState.
		if(!canDrag || ! CanDrag() || mDropState == DropState.tween) {
			return ;
		}
        //判断拖动的是否该对象
        if (isDragging && dragItem.isDragging)
        {
				//	逻辑是 开始拖动,也就是Down 然后开始Darg 这样会拖动Item选中改到另外一个Item 以达到交换的目的
				
                dragItem.UpdateDragHandler(delta);
                // The slot hovered last frame is reset first, so only the slot under the pointer
                // now keeps a highlight.
                if (null != curDropItem)
                {
                    curDropItem.SetDropItemState(DropState.normal);
                }
                curDropItem = (null != UICamera.hoveredObject) ? UICamera.hoveredObject.GetComponent<GameBaseDropItem>() : null;
                if (curDropItem == this)
                {
                    curDropItem = null;
                }
                if (null != curDropItem)
                {
                    if (curDropItem.CanAccept(dragItem))
                        curDropItem.SetDropItemState(DropState.canAccept);
                    else
                        curDropItem.SetDropItemState(DropState.canotAccept);
                }
        } else {
            //判断拖动是否被执行
				if (!dragItem.isDragging && !shadowItem.isDragging && dragItem.OnDragHandle(this, delta)) {
					// The world position is stored here, and returnPosition later gives it to
					// RemoveHandler as the place the drag item flies back to.
					oldPos = this.transform.position;
					
					InitDragItem();
					// The drag state disables this slot's collider and sets isDragging, which
					// sends later OnDrag calls into the moving branch.
					SetDropItemState(DropState.drag);
					dragItem.SetDragItemState(DragState.drag);
				} 
        }
		
	}
	
	
	 /**********************************************************************************************
	 *
	 *当鼠标按下和弹出时执行的方法
	 *
	 ***********************************************************************************************/
	private void OnPress(bool isDown) {
		if(mDropState == DropState.tween) {
			return ;
		}
		if(!isDown) {
			//拖动完成 开始移回Item
			if(!canDrag || !CanDrag()) {
				return ;
			}
			if(null == dragItem || null == dragItem.dragContainer) {
				LogWrapper.LogError("if this item can be drag,you must give a gameObject with GameBaseDragItem to him,who must with GameBaseDragConainer component too!");
			}
			
			//拖动对象不在hover上一个对象
			if(dragItem.isDragging && isDragging) {
				if(null != curDropItem) {
					curDropItem.SetDropItemState(DropState.normal);							//去除Drag状态
				  	if(curDropItem.CanAccept(dragItem)) {
						if(isNeedTweenToReturn) {
							// The target's shadow item starts where the drag item was released and
							// tweens into the target.
							TweenTargeItemShadow();														//获取影子动画效果
						}										
						//拖动完成 将Drag对象移动到HoverObject 上
						dragItem.transform.position = curDropItem.transform.position;
						//拖动成功 将数据交换
						if(null != OnItemSwapHandler) {
							// The handler gets SwapData as its end callback, so with a handler set
							// the data changes only when the handler calls it.
							OnItemSwapHandler(this, curDropItem, SwapData);
						} else {
							SwapData();
						}
					}
				} 
				//当前Item拖动结束 设置这个Item状态
				SetDropItemState(DropState.tween);
				
				// ReSetItemState returns this slot to normal once the drag item is back, which
				// re-enables its collider.
				dragItem.RemoveHandler(isNeedTweenToReturn, returnPosition, ReSetItemState);
				
			}
		} else {
			if(null != curDropItem) {
               	// A new press clears any shadow and highlight left on the last hovered slot.
               	curDropItem.shadowItem.dragContainer.RemoveDragItem();
				curDropItem.SetDropItemState(DropState.normal);
			}
			curDropItem = null;
		}
	}
	
	/***
	 * 重置Item状态 
	 **/
	private void ReSetItemState() {
		SetDropItemState(DropState.normal);
	}
	
	/***
	 * 交换数据源对象 和 DropItem对象
	 **/
	private void SwapData() {
		// Example: this slot holds A and the target holds B. Afterwards the target and its shadow
		// hold A, and this slot and its drag item hold B.
		object temp = curDropItem.itemData;
		curDropItem.itemData = itemData;
        curDropItem.shadowItem.itemData = itemData;
		itemData = temp;
		dragItem.itemData = temp;
	}
	
	/***
	 * 让影子对象渐变 移动位置
	 **/
	public void TweenTargeItemShadow() {
		if(null != shadowItem || isNeedTweenToReturn) {
            // The shadow begins at the release point. Calling ReturnDragItem right after
            // AddDragItem puts its container into returnToNormal, so the shadow cannot start a
            // drag of its own.
            curDropItem.shadowItem.transform.position = dragItem.transform.position;
            curDropItem.shadowItem.dragContainer.AddDragItem(curDropItem.shadowItem);
            curDropItem.shadowItem.dragContainer.ReturnDragItem();
			curDropItem.shadowItem.itemData = dragItem.itemData;
            // Marking the target as tween blocks its presses and drags until FinishTweenShadow
            // resets it.
            curDropItem.SetDropItemState(DropState.tween);

            // Target is converted into the space of the shadow container, which AddDragItem made
            // the shadow's parent.
            TweenPosition tp = TweenPosition.Begin(curDropItem.shadowItem.gameObject, curDropItem.shadowItem.moveDur, curDropItem.shadowItem.dragContainer.transform.worldToLocalMatrix.MultiplyPoint3x4(curDropItem.transform.position));
            tp.method = curDropItem.shadowItem.easeType;
            EventDelegate.Set(tp.onFinished, new EventDelegate.Callback(FinishTweenShadow));
		}
	}
	
	private void FinishTweenShadow() {
		if(null != curDropItem) {
			curDropItem.shadowItem.dragContainer.RemoveDragItem();
			curDropItem.SetDropItemState(DropState.normal);
		}
	}
	
	/***
	 * 该方法是最复杂的一个方法，主要设置这个Item的状态
	 * 
	 * 把状态相关代码放在一个方法中集中处理，可以减少很多潜在问题
	 * 
	 * 每个不同的状态，一定要考虑参数的有效性与完整性
	 * 
	 * @parm	dropState	要设置的状态
	 ***/
	public virtual void SetDropItemState(DropState dropState) {
		mDropState = dropState;
		// Only drag, tween and normal have side effects. Other states, such as canAccept, are only
		// recorded for dropState.
		switch(dropState) {
			case DropState.drag:
				this.collider.enabled= false;
				isDragging = true;
				break;
			case DropState.tween:
				if(null != OnDisableUIHandler) {
					OnDisableUIHandler(false);
				}
				break;
			case DropState.normal:
				this.collider.enabled =true;
				isDragging = false;
				if(null != OnDisableUIHandler)
				{
					OnDisableUIHandler(true);
				}
				break;
		}
	}
}
