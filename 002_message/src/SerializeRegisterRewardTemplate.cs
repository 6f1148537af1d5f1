/*
 * Unity asset holding the list of register reward templates.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerializeRegisterRewardTemplate : ScriptableObject
{
    public List<RegisterRewardTemplate> mRegisters = new List<RegisterRewardTemplate>();
}
