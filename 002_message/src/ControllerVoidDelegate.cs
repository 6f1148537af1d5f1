using UnityEngine;

//共用一个没有返回值和参数的委托
public delegate void ControllerVoidDelegate();
