// Stand-in for NGUI's widgets (the UI library no registry serves): they hold the state the game
// sets (text, sprite, colour, alpha, depth, anchor offsets, slider value); nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public partial class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int depth;
    public float alpha { get { return color.a; } set { color.a = value; } }
}

public partial class UILabel : UIWidget
{
    public string text = "";
}

public partial class UIAtlas : MonoBehaviour { }

public partial class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
    public float fillAmount = 1f;
}

public partial class UITexture : UIWidget
{
    public Texture mainTexture;
}

public partial class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}

public partial class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }
    public Camera uiCamera;
    public GameObject container;
    public Side side = Side.Center;
    public Vector2 relativeOffset = Vector2.zero;
}

public partial class UIStretch : MonoBehaviour
{
    public Camera uiCamera;
    public Vector2 relativeSize = Vector2.one;
}

/// <summary>A value 0..1; setting a new value runs the onChange delegates.</summary>
public partial class UIProgressBar : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    private float mValue = 1f;
    public float value
    {
        get { return mValue; }
        set
        {
            value = Mathf.Clamp01(value);
            if (mValue == value) return;
            mValue = value;
            EventDelegate.Execute(onChange);
        }
    }
}

public partial class UISlider : UIProgressBar { }

/// <summary>Shows its pressed sprite on the target while pressed, the normal one otherwise.</summary>
public partial class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite, hoverSprite, pressedSprite, disabledSprite;

    void OnPress(bool pressed)
    {
        if (target == null) target = GetComponent<UISprite>();
        if (target != null) target.spriteName = pressed ? pressedSprite : normalSprite;
    }
}

public static partial class NGUITools
{
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
        {
            T c = t.GetComponent<T>();
            if (c != null) return c;
        }
        return null;
    }
}
