using System.Collections.Generic;
using UnityEngine;

#if UNITY_EDITOR
#endif

public class SerializeAwakeTemplate : ScriptableObject {

    public List<GeneralAwakeTemplate> mAwakeCond = new List<GeneralAwakeTemplate>();

    public List<AwakeTalentTemplate> mAwakeTalent = new List<AwakeTalentTemplate>();

    public List<AwakeEquipTemplate> mAwakeEquip = new List<AwakeEquipTemplate>();

	public List<AwakeEquipComposeTemplate> mComposeInfo = new List<AwakeEquipComposeTemplate>();
}
