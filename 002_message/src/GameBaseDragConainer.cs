/*
 * Holds the one item being dragged by reparenting it under itself and remembering its former
 * parent. Its state goes from normal to isDragging in AddDragItem, to returnToNormal in
 * ReturnDragItem, and back to normal in RemoveDragItem.
 */
using UnityEngine;

/***
 * 
 * 拖动装备Container,用于拖动存放时的中转容器
 * 
 **/
public class GameBaseDragConainer : UIWidgetContainer {

	
	private DragContainerState mDragState = DragContainerState.normal;
	private Transform oldParent;
	private GameBaseDragItem curDragItem;

    public GameBaseDragItem draggingItem {
        get {
            return curDragItem;
        }
    }

	/***
	 * 添加拖动Item到调容器中
	 * 
	 * @parm 	item 	拖动的Item
	 * 
	 **/
	public void AddDragItem(GameBaseDragItem item) {
		curDragItem = item;
		// The former parent is kept so RemoveDragItem can put the item back there. The item is
		// also hidden at that point.
		oldParent = item.transform.parent;
		item.transform.parent = transform;
		mDragState = DragContainerState.isDragging;
		NGUITools.SetActive(item.gameObject,true);
	}
	
	/***
	 * 移除拖动对象 
	 * 
	 **/
	public void RemoveDragItem() {
		mDragState = DragContainerState.normal;
		if(null != curDragItem) {
			curDragItem.transform.parent = oldParent;
			NGUITools.SetActive(curDragItem.gameObject, false);
		}
		curDragItem = null;
	}
	
	/***
	 * 将拖动状态设为返回中 
	 **/
	public void ReturnDragItem() {
		mDragState = DragContainerState.returnToNormal;
	}
	
	/****
	 * 获取拖动状态 
	 * 
	 **/
	public DragContainerState dragContainerState {
		get{
			return mDragState;
		}
	}
}
