// Stand-in for the NGUI interface library, written from this project's callers: widgets keep
// their colour, alpha, text and sprite; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	Color widgetColor = Color.white;

	public Color color { get { return widgetColor; } set { widgetColor = value; } }

	public float alpha { get { return widgetColor.a; } set { widgetColor.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UITexture : UIWidget
{
}

public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial;
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = string.Empty;
}

public class UIFilledSprite : UISprite
{
	float fill = 1f;

	/// <summary>Kept between 0 and 1.</summary>
	public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
}

public class UIPanel : MonoBehaviour
{
	float panelAlpha = 1f;

	/// <summary>Kept between 0 and 1.</summary>
	public float alpha { get { return panelAlpha; } set { panelAlpha = Mathf.Clamp01(value); } }
}

/// <summary>
/// Types mText into the UILabel on its own object, charsPerSecond characters a second, from the
/// start again on ResetTypeWriteEffect.
/// </summary>
public class TypewriterEffect : MonoBehaviour
{
	public string mText;
	public int charsPerSecond = 40;
	float typed;

	public void ResetTypeWriteEffect()
	{
		typed = 0;
	}

	void Update()
	{
		if (mText == null)
			return;
		typed = Mathf.Min(typed + charsPerSecond * Time.deltaTime, mText.Length);
		UILabel label = GetComponent<UILabel>();
		if (label != null)
			label.text = mText.Substring(0, (int)typed);
	}
}
