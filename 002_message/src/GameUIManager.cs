/// <summary>
/// Parameterless void callback for handlers that need no arguments or result.
/// </summary>
public delegate void UICallbackFunc();
