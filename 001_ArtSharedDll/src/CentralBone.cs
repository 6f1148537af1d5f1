/*
 * Serializable record of a bone Transform plus rotation, position and mirror flag; Unity
 * serializes only the public bone field, not the private backing fields.
 */
using UnityEngine;

[System.Serializable] //标记该类可被序列化
public class CentralBone{
	public Transform bone; //绑定骨骼对象
	Quaternion _rot;
	Vector3 _pos;
	bool _needMirror;

	public Quaternion rot
	{
		set
		{
			this._rot = value;
		}
		
		get
		{
			return this._rot;
		}
	}
	
	public Vector3 pos
	{
		set
		{
			this._pos = value;
		}
		
		get
		{
			return this._pos;
		}
	}

	public bool needMirror
	{
		set
		{
			_needMirror = value;
		}
		get
		{	
			return _needMirror;
		}
	}
}
