// Stand-in for Unity's UI: onClick.Invoke is a click.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI;

/// <summary>
/// Unlike Unity, fillAmount is not clamped to 0–1 here.
/// </summary>
public class Image : Behaviour { public Color color; public float fillAmount = 1; }

public class Button : Behaviour
{
    public ButtonClickedEvent onClick = new();

    public class ButtonClickedEvent : List<Action>
    {
        public void AddListener(Action call) => Add(call);
        public void RemoveListener(Action call) => Remove(call);
        public void Invoke() => Array.ForEach(ToArray(), call => call());
    }
}
