/*
 * Shows one level object at a time from levels, stepping left or right with wrap-around, and
 * switches between the level-select and game containers while setting the menu state; LoadLevel
 * hands the chosen index to Main.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour
{
	public static SelectLevel Instance;
	public GameObject mainMenuContainer;
	public GameObject levelSelectContainer;
	public GameObject gameContainer;
	public GameObject[] levels;
	public int levelIndex = 0;
	public int maxLevelIndex = 0;
	public int prevLevelIndex = 0;
	
	void Awake()
	{
		Instance = this;
		// Start indexes levels[levelIndex], so levels needs at least one element.
		maxLevelIndex = levels.Length - 1;
	}
	
	void Start()
	{
		ShowLevelSelect();
		levels[levelIndex].SetActive(true);
	}
	
	void Update()
	{
	}
	
	public void SwitchLeft()
	{
		prevLevelIndex = levelIndex;
		// Stepping left from 0 wraps to the last level, so with three levels the index goes 0 to
		// 2.
		if (levelIndex == 0)
		{
			levelIndex = maxLevelIndex;
		}
		else
		{
			levelIndex--;
		}
		levels[prevLevelIndex].SetActive(false);
		levels[levelIndex].SetActive(true);
	}
	
	public void SwitchRight()
	{
		prevLevelIndex = levelIndex;
		levels[levelIndex].SetActive(false);
		if (levelIndex == maxLevelIndex)
		{
			levelIndex = 0;
		}
		else
		{
			levelIndex++;
		}
		levels[prevLevelIndex].SetActive(false);
		levels[levelIndex].SetActive(true);
	}
	
	public void ShowLevelSelect()
	{
		Menu.Instance.state = MenuState.LevelSelect;
		levelSelectContainer.SetActive(true);
		gameContainer.SetActive(false);
	}
	
	public void CloseLevelSelect()
	{
		Menu.Instance.state = MenuState.Game;
		levelSelectContainer.SetActive(false);
		gameContainer.SetActive(true);
	}
	
	public void LoadLevel()
	{
		CloseLevelSelect();
		// The containers and state are switched before the level at levelIndex is loaded.
		Main.Instance.LoadLevel(levelIndex);
	}
}
