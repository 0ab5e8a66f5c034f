/*
 * Swaps a UIButton's normal sprite between two named sprites as State flips on each click,
 * starting as off when global audio volume is 0.
 */
using UnityEngine;

public class ToggleImage : MonoBehaviour
{
	public string trueSpriteName;
	public string falseSpriteName;
    public UIButton button;

	public bool startingState = true;
	public bool State
	{
		get;
		private set;
	}

    void Start()
    {
        State = startingState;

        // This follows the saved mute state that Menu applies to AudioListener.volume in Awake, so
        // a muted game starts showing the false sprite.
        if(AudioListener.volume == 0)
        {
            this.State = false;
        }


		if(State)
        {
            button.normalSprite = trueSpriteName;
        }
        else
        {
           button.normalSprite = falseSpriteName;
        }
    }

    /// <summary>
    /// Only the icon changes here; any sound toggling has to be wired to the button separately.
    /// </summary>
    public void OnClick()
	{
		State = !State;

		if(State)
		{
			button.normalSprite = trueSpriteName;
		}
		else
		{
			button.normalSprite = falseSpriteName;
		}
	}
}
