// Stand-in for NGUI's UIToggle and EventDelegate: a checkbox or, with a group, a radio button.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback _callback;

    public EventDelegate(Callback callback)
    {
        _callback = callback;
    }

    public void Execute()
    {
        _callback();
    }
}

/// <summary>
/// A tap checks it; checking it unchecks the other active toggles of its group (0 is no group), and
/// every change of value runs onChange.
/// </summary>
public class UIToggle : MonoBehaviour
{
    public int group;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private bool _value;

    public bool value
    {
        get { return _value; }
        set
        {
            if (_value == value)
            {
                return;
            }
            _value = value;
            if (value && group != 0)
            {
                foreach (GameObject gameObject in Engine.Objects.ToArray())
                {
                    var other = gameObject.GetComponent<UIToggle>();
                    if (other != null && other != this && other.group == group && gameObject.IsLive && gameObject.activeInHierarchy)
                    {
                        other.value = false;
                    }
                }
            }
            foreach (EventDelegate eventDelegate in onChange.ToArray())
            {
                eventDelegate.Execute();
            }
        }
    }

    private void Awake()
    {
        _value = startsActive;
    }

    private void OnClick()
    {
        value = true;
    }
}

public static class NGUITools
{
    /// <summary>
    /// A copy of the prefab under parent, at local position zero and scale one.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject child = Object.Instantiate(prefab, parent.transform);
        child.transform.localPosition = Vector3.zero;
        child.transform.localScale = Vector3.one;
        return child;
    }
}
