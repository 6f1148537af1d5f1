/*
 * Adds the two login buttons and a grid to the shared server-select window, and switches between
 * the inherited content object and the grid.
 */
using UnityEngine;

public class LoginSelectServerYYBWindow : LoginSelectServerWindow
{
    public UIGridPlusComp grid;
    public UIButton wxLoginBtn;
    public UIButton qqLoginBtn;

    public void SetView(bool isContent, bool isGrid)
    {
        NGUITools.SetActive(content, isContent);
        NGUITools.SetActive(grid.gameObject, isGrid);
    }
}
