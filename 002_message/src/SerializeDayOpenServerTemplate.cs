using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity asset that stores the list of open-server day templates.
/// </summary>
public class SerializeDayOpenServerTemplate : ScriptableObject {
    public List<DayOpenServerTemplate> mDays = new List<DayOpenServerTemplate>();
}
