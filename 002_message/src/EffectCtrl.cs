using UnityEngine;

public class EffectCtrl : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void Play()
	{
		gameObject.SetActive(true);
	}
	/// <summary>
	/// Only deactivates the object; Play activates it again.
	/// </summary>
	public void Reset()
	{
		gameObject.SetActive(false);
	}
}
