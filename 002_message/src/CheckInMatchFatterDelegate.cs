using UnityEngine;

//是否在缘分匹配
public delegate bool CheckInMatchFatterDelegate(int id);
