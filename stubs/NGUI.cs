// Stand-in for NGUI 2 (global namespace): the widgets, tweens and drag component the game calls.
// Nothing is drawn; widgets keep their sprite, colour and depth, and tweens really play from
// `from` to `to` over `duration` while enabled, then disable themselves.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIAtlas : MonoBehaviour
{
	public UIAtlas replacement;
}

/// <summary>Its value stays within 0..1, as NGUI's does.</summary>
public class UISlider : UIWidget
{
	float mValue = 1f;
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }
	public Scaling scalingStyle = Scaling.PixelPerfect;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	/// <summary>Scales the UI so that the screen's height spans 2 world units, as NGUI does.</summary>
	void Update()
	{
		int height = scalingStyle == Scaling.FixedSize ? manualHeight : System.Math.Max(minimumHeight, System.Math.Min(maximumHeight, Screen.height));
		float s = 2f / height;
		transform.localScale = new Vector3(s, s, s);
	}
}

public class UISpriteAnimation : MonoBehaviour
{
	public int frameIndex;
	public void Reset() { frameIndex = 0; }
}

/// <summary>Marks an object the player can drag; the host's `move` does the dragging.</summary>
public class UIDragObject : MonoBehaviour { }

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;

	void Update()
	{
		factor += Time.deltaTime / (duration > 0 ? duration : 0.0001f);
		if (factor >= 1f) { factor = 1f; Sample(1f); enabled = false; }
		else Sample(factor);
	}

	/// <summary>Back to the start, so the next play runs from `from` again.</summary>
	public void Reset()
	{
		factor = 0f;
		Sample(0f);
	}

	protected abstract void Sample(float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float t) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, t)); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Sample(float t)
	{
		var w = GetComponent<UIWidget>();
		if (w != null) w.alpha = from + (to - from) * t;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	protected override void Sample(float t)
	{
		var w = GetComponent<UIWidget>();
		if (w != null) w.color = Color.Lerp(from, to, t);
	}
}
