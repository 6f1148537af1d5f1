/*
 * Holds one icon entry: an index, a sprite name and a rotation vector, set through the constructor
 * or the properties.
 */
using UnityEngine;

public class TreasureCarbonIconMash  {
    public  TreasureCarbonIconMash(){}

    /// <summary>
    /// The parameters map directly onto the properties; the constructor does no validation or
    /// conversion.
    /// </summary>
    public TreasureCarbonIconMash(int _index,string _spriteName,Vector3 _roation)
    {
        MIndex = _index;
        SpriteName = _spriteName;
        Rotation = _roation;    
    }

    private int mIndex;
    public int MIndex
    {
        get{ return mIndex; }
        set{ mIndex = value; }
    }

    private string spriteName;
    public string SpriteName
    {
        get{ return spriteName; }
        set{ spriteName = value;}
    }

    private Vector3 rotation;
    public Vector3 Rotation
    {
        get{ return rotation; }
        set{ rotation = value;}
    }
}
