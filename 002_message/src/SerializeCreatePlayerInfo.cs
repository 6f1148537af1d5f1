/*
 * Unity asset wrapper that stores one CreatePlayerInfo as a ScriptableObject.
 */
using UnityEngine;

public class SerializeCreatePlayerInfo : ScriptableObject
{
    public CreatePlayerInfo mInfo = new CreatePlayerInfo();
}
