/*
 * Pools floating damage-text objects cloned from the single template given to Init. GetItem pops
 * an inactive object when one is available; otherwise it clones the template under the same parent
 * and points the clone's ShowTimeCtrl callback at UpdatePool, which moves the object back to the
 * stack. PlayTextAt takes an object, then positions, fills and shows its TextContrl. Destroy
 * destroys every object in both collections and empties them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Match;


public class TextPoolManager
{
	/// <summary>
	/// Created on the first read of Inst and reused after that.
	/// </summary>
	protected static TextPoolManager _Inst = null;

    public static TextPoolManager Inst
    {
        get
        {
            if (_Inst == null)
            {
                _Inst = new TextPoolManager();
                return _Inst;
            }
            return _Inst;
        }
    }

    private GameObject mInitGo;
    /// <summary>
    /// Must run before GetItem, which clones and parents from mInitGo.
    /// </summary>
    public void Init(GameObject go)
	{
        mInitGo = go;
	}


    private List<GameObject> mActiveList = new List<GameObject>();
    private Stack<GameObject> mInActiveList = new Stack<GameObject>();

	public void Destroy()
	{
        foreach (GameObject item in mActiveList)
		{
			GameObject.Destroy( item );
		}
        mActiveList.Clear();

        foreach (var item in mInActiveList)
		{
			GameObject.Destroy( item );
		}
        mInActiveList.Clear();
	}

	public GameObject  GetItem()
	{
        GameObject ret;

        if (mInActiveList.Count == 0)
		{			
            ret = GameObject.Instantiate(this.mInitGo) as GameObject;
            ret.transform.parent = this.mInitGo.transform.parent;
            mActiveList.Add(ret);

			// The callback is wired once per clone, and popped objects keep it.
			ret.GetComponent<ShowTimeCtrl>().callback = UpdatePool;
		}
		else 
		{
			// Reused objects are not reactivated here; in PlayTextAt, Show does that.
			ret = mInActiveList.Pop();
            mActiveList.Add(ret);
		}

		return ret;
	}

    public void PlayTextAt(AvatarController target, HitDamageType type, int val)
    {
        var text = GetItem().GetComponent<TextContrl>();
        text.SetPosition(target.HpPosition);
        text.SetText(type, val.ToString());
        text.Show();
    }

	/// <summary>
	/// Matches by reference. An object that is not active returns false and is left alone, so
	/// releasing the same object twice pushes it only once.
	/// </summary>
	public bool OperateGameObject( GameObject go )
	{
        for (int i = 0; i < mActiveList.Count; i++)
		{
            GameObject item = mActiveList[i] as GameObject;
			if (item == go)
			{
                mActiveList.RemoveAt(i);
                mInActiveList.Push(go);
				return true;
			}
		}
        return false;
	}

    public int ActiveCount
    {
        get
        {
            return mActiveList.Count;
        }
    }

    public int InActiveCount
    {
        get
        {
            return mInActiveList.Count;
        }
    }

    public bool UpdatePool(GameObject go)
    {       
        for ( int i = 0; i < mActiveList.Count; ++i ) 
        {
            GameObject item = mActiveList[i] as GameObject;
            if( item == go )
            {
                mActiveList.RemoveAt(i);
                mInActiveList.Push(go);
                return true;
            }
        }
        return false;
    }

    public List<GameObject> GetActiveGameObjects()
    {
        // Returns the live list, not a copy, so changes made by callers change the pool.
        return mActiveList;
    }
}
