using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A piece of UI with named looks, one per member of the enum that stateType gives. Setting
/// styleState to a member name applies that look: the objects listed for the state are shown and
/// those listed only for other states hidden, and the state's sprite names and colours are set.
/// </summary>
public abstract class UIStyleStateItem : MonoBehaviour
{
    [Serializable]
    public class StyleState
    {
        public string name;
        public List<GameObject> shows = new List<GameObject>();
        public List<UISprite> sprites = new List<UISprite>();
        public List<string> spriteNames = new List<string>();
        public List<UIWidget> widgets = new List<UIWidget>();
        public List<Color> colors = new List<Color>();
    }

    public List<StyleState> styles = new List<StyleState>();

    [SerializeField]
    private string mStyleState = string.Empty;

    protected abstract Type stateType { get; }

    public string styleState
    {
        get { return mStyleState; }
        set
        {
            if (!string.IsNullOrEmpty(value) && !Enum.IsDefined(stateType, value))
            {
                LogWrapper.LogWarning(name + ": " + value + " is no member of " + stateType.Name);
            }
            mStyleState = value;
            SetState();
        }
    }

    protected virtual void SetState()
    {
        StyleState current = null;
        for (int i = 0; i < styles.Count; i++)
        {
            if (styles[i].name == mStyleState)
            {
                current = styles[i];
            }
        }
        for (int i = 0; i < styles.Count; i++)
        {
            if (styles[i] == current)
            {
                continue;
            }
            foreach (GameObject go in styles[i].shows)
            {
                if (go != null && (current == null || !current.shows.Contains(go)))
                {
                    NGUITools.SetActive(go, false);
                }
            }
        }
        if (current == null)
        {
            return;
        }
        foreach (GameObject go in current.shows)
        {
            if (go != null)
            {
                NGUITools.SetActive(go, true);
            }
        }
        for (int i = 0; i < current.sprites.Count && i < current.spriteNames.Count; i++)
        {
            if (current.sprites[i] != null)
            {
                current.sprites[i].spriteName = current.spriteNames[i];
            }
        }
        for (int i = 0; i < current.widgets.Count && i < current.colors.Count; i++)
        {
            if (current.widgets[i] != null)
            {
                current.widgets[i].color = current.colors[i];
            }
        }
    }
}
