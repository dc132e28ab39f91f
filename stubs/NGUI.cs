// Stand-in for the NGUI library: the widgets and buttons the panels use, without drawing.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width, height;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text = "";

    public void UpdateNGUIText()
    {
    }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
    public Vector4 baseClipRegion;
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight;
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    /// <summary>
    /// This is a plain flag here; in NGUI, isEnabled also requires the button's collider to be
    /// enabled.
    /// </summary>
    public bool isEnabled = true;
    GameObject target;

    public GameObject tweenTarget
    {
        get { return target ?? gameObject; }
        set { target = value; }
    }

    /// <summary>A tap on the button: runs onClick while it is enabled.</summary>
    public void Click()
    {
        if (isEnabled) EventDelegate.Execute(onClick);
    }
}

public class EventDelegate
{
    public delegate void Callback();
    Callback callback;

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        list.Add(new EventDelegate { callback = callback });
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate item in list.ToArray()) item.callback();
    }
}
