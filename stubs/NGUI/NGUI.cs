// Stand-in for the NGUI UI library: only the widgets and tweens the game's scripts use. Nothing is
// drawn; a tween only runs its factor from 0 to 1.
using UnityEngine;

public class UI2DSprite : MonoBehaviour
{
	private float fill = 1f;

	public float fillAmount
	{
		get { return fill; }
		set { fill = Mathf.Clamp(value, 0f, 1f); }
	}
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;

	public void PlayForward()
	{
		enabled = true;
	}

	public void ResetToBeginning()
	{
		tweenFactor = 0f;
	}

	void Update()
	{
		tweenFactor = Mathf.Clamp(tweenFactor + Time.deltaTime / duration, 0f, 1f);
	}
}

public class TweenPosition : UITweener
{
}

public class TweenOrthoSize : UITweener
{
}
