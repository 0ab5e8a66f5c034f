using UnityEngine;

public enum SwitchType { OneSide, BothSides }

/// <summary>
/// Clicking shows the activate objects and hides the deactivate ones; under BothSides every click
/// swaps the two groups.
/// </summary>
public class ToggleObjectsOnClick : MonoBehaviour
{
	public SwitchType switchType;
	public GameObject[] activate;
	public GameObject[] deactivate;
	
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
			// flag starts true, so the first BothSides click hides the activate group and shows
			// the deactivate group.
			flag = !flag;
			if (flag)
			{
				Activate(true);
				Deactivate(false);
			}
			else
			{
				Activate(false);
				Deactivate(true);
			}
		}
		else if (switchType == SwitchType.OneSide)
		{
			Activate(true);
			Deactivate(false);
		}
	}
	
	void Activate(bool active)
	{
		foreach (var obj in activate)
		{
			obj.SetActive(active);
		}
	}
	
	void Deactivate(bool active)
	{
		foreach (var obj in deactivate)
		{
			obj.SetActive(active);
		}
	}
}
