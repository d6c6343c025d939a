// Small working replacement of NGUI: widgets, panels, buttons, toggles, sliders, inputs, event delegates and the
// UI camera's mouse messages, keeping the state the scripts read back (no atlas, font or drawing).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    public MonoBehaviour target;
    public string methodName;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    public void Execute()
    {
        if (target == null || string.IsNullOrEmpty(methodName)) return;
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(target, null);
                return;
            }
        }
        Debug.LogWarning("EventDelegate: " + target.GetType().Name + " has no method " + methodName);
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray()) del.Execute();
    }
}

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    public Vector2 localSize
    {
        get { return new Vector2(width, height); }
    }

    // The atlas and font art are absent: the size stays as it was set.
    public void MakePixelPerfect() {}
}

public class UISprite : UIWidget
{
    public string spriteName;
    float mFillAmount = 1f;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

public class UILabel : UIWidget
{
    public string text = "";
    public int spacingY;
}

public class UIPanel : MonoBehaviour
{
    float mAlpha = 1f;
    public int depth;
    public Vector2 clipOffset;

    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }
}

public class UIButton : MonoBehaviour
{
    /// <summary>
    /// Here this is a plain flag that OnClick checks. In NGUI, isEnabled is a property: it reads
    /// false when the component is disabled or its collider is missing or disabled, and setting it
    /// switches the collider.
    /// </summary>
    public bool isEnabled = true;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        if (isEnabled) EventDelegate.Execute(onClick);
    }
}

public class UIToggle : MonoBehaviour
{
    bool mValue;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public bool value
    {
        get { return mValue; }
        set
        {
            if (mValue == value) return;
            mValue = value;
            EventDelegate.Execute(onChange);
        }
    }

    void OnClick()
    {
        value = !value;
    }
}

public class UISlider : MonoBehaviour
{
    float mValue;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UIScrollBar : UISlider
{
}

public class UIInput : MonoBehaviour
{
    /// <summary>
    /// Here this is a plain field, so setting it updates no label and runs no change handlers.
    /// NGUI's UIInput.value is a property that does both.
    /// </summary>
    public string value = "";
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    public void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }
}

public class UICamera : MonoBehaviour
{
    public static GameObject hoveredObject;

    // Driving surface: the mouse moving onto an object, then pressing and releasing over it, as NGUI reports them.
    public static void Hover(GameObject go)
    {
        if (hoveredObject == go) return;
        if (hoveredObject != null) hoveredObject.SendMessage("OnHover", false, SendMessageOptions.DontRequireReceiver);
        hoveredObject = go;
        if (go != null) go.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);
    }

    public static void Click(GameObject go)
    {
        Hover(go);
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }
}
