/*
 * Runs the game's menus and global audio volume. Awake loads the stored volume, chooses the menu
 * state from the scene name, resets time scale and keeps the screen awake. For GameMenu objects,
 * Update shows the win or lose panel whenever the state asks for it and lowers the volume while
 * not in play. Public methods change state and pause: ShowGameMenu and ShowLooseMenu set
 * Time.timeScale to 0, and CloseGameMenu sets it back to 1.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public static Menu Instance;
    public MenuState state;
    public MenuType menuType;
    public GameObject gameMenuButton;
    public GameObject gameMenu;
    public GameObject winMenu;
    public GameObject looseMenu;

    bool audioMuted;
    int audioVol = 1;
    void Awake()
    {
        Instance = this;

        // The "AudioMute" key stores the volume itself: 1 for sound on, 0 for muted, and 1 when
        // nothing is stored.
        audioVol = PlayerPrefs.GetInt("AudioMute", 1);
        AudioListener.volume = audioVol;

        if (audioVol == 0)
        {
            this.audioMuted = true;
        }
        else
        {
            this.audioMuted = false;
        }

        // Time scale is set back to 1, since a paused scene may have left it at 0.
        Time.timeScale = 1.0f;

        if (Application.loadedLevelName == "game")
        {
            state = MenuState.Game;
        }
        else if (Application.loadedLevelName == "menu")
        {
            state = MenuState.MainMenu;
        }

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        if (this.menuType == MenuType.GameMenu)
        {
            switch (state)
            {
                case MenuState.WinMenu:
                    // Win and lose panels are shown again every frame while their state lasts.
                    ShowWinMenu();
                    break;
                case MenuState.LooseMenu:
                    ShowLooseMenu();
                    break;
                case MenuState.PauseGame:
                    break;
                case MenuState.Game:
                    break;
            }

            #region
            //текущее состояние - игра
            if (!audioMuted)
            {
                if (this.state == MenuState.Game)
                {
                    AudioListener.volume = audioVol;
                }
                else
                {
                    // Any non-game state, such as pause, win or lose, lowers sound to 0.3 unless
                    // audio is muted.
                    AudioListener.volume = 0.3f;
                }
            }
            #endregion
        }

    }

    public void MuteSound()
    {
        this.audioMuted = !this.audioMuted;

        // Muting toggles between volume 0 and 1 and saves the value at once, so the choice
        // survives a restart.
        this.audioVol = this.audioMuted ? 0 : 1;

        AudioListener.volume = audioVol;

        PlayerPrefs.SetInt("AudioMute", audioVol);
        PlayerPrefs.Save();
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void ShowGameMenu()
    {
        this.state = MenuState.PauseGame;

		// A time scale of 0 freezes Time.deltaTime-driven timers until CloseGameMenu sets it back
		// to 1.
		Time.timeScale = 0f;
		this.gameMenu.SetActive(true);
		this.gameMenuButton.SetActive(false);
    }

    void ShowWinMenu()
    {
        this.winMenu.SetActive(true);

        this.gameMenuButton.SetActive(false);
    }

    void ShowLooseMenu()
    {
        Time.timeScale = 0;
        this.looseMenu.SetActive(true);
        // Sounds are muted through AudioPlayerScript as well as the game being frozen.
        AudioPlayerScript.Instance.MuteSounds(true);
        this.gameMenuButton.SetActive(false);
    }

    void CloseAllMenu()
    {
        this.winMenu.SetActive(false);
        this.looseMenu.SetActive(false);
        this.gameMenu.SetActive(false);

        Time.timeScale = 1.0f;
    }

    public void CloseGameMenu()
    {
        this.state = MenuState.Game;
        Time.timeScale = 1.0f;
        this.gameMenu.SetActive(false);
        this.gameMenuButton.SetActive(true);
    }

    public void GameOver()
    {
        this.state = MenuState.LooseMenu;
    }

    public void Win()
    {
		this.state = MenuState.WinMenu;
    }
}
