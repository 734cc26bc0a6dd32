// Stands in for NGUI's widgets (UIWidget, UILabel, UISprite, UITexture): they keep what is set on them; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width = 100;
	public int height = 100;
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor = Color.black;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;

	// Sizes the widget to its sprite's native size: the stand-in has no atlas, so the size stays as set.
	public void MakePixelPerfect() { }
}

public class UITexture : UIWidget
{
}
