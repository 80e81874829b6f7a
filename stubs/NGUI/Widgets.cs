// Stand-in for NGUI's widgets: UIWidget, UISprite, UITexture, UILabel and UIStretch. They hold what
// they show in public fields, so copies of a prefab show it too; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width;
    public int height;
    public Color color = Color.white;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UITexture : UIWidget
{
}

public class UILabel : UIWidget
{
    public string text;
}

/// <summary>
/// Stretches a widget to the screen; the settings bar only disables it.
/// </summary>
public class UIStretch : MonoBehaviour
{
}
