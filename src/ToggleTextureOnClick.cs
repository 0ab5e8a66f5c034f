using UnityEngine;

/// <summary>
/// Clicking shows the to texture; under BothSides clicks alternate between to and from.
/// </summary>
public class ToggleTextureOnClick : MonoBehaviour
{
	public SwitchType switchType;
	public UITexture textureComponent;
	public Texture2D from;
	public Texture2D to;
	
	private bool flag = true;
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	void OnClick()
	{
		if (switchType == SwitchType.BothSides)
		{
			// flag starts true, so the first click shows to.
			flag = !flag;
			if (flag)
			{
				textureComponent.mainTexture = from;
			}
			else
			{
				textureComponent.mainTexture = to;
			}
		}
		else if (switchType == SwitchType.OneSide)
		{
			textureComponent.mainTexture = to;
		}
	}
}
