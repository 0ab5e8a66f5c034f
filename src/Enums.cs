/// <summary>
/// Declares shared game enums: activity states, fuse modes, leaderboard kinds, menu screens and
/// types, music play modes, petard kinds and stored preference keys.
/// </summary>
public enum ActivityStatusCollection
{
	Idle,
    Move,
    Push
}

public enum FuseWorkType
{
    Auto,
    Manual
}

public enum LeaderboardType
{
    Numeric,
    Timer
}

public enum MenuState
{
    None,
    Game,
    MainMenu,
    PauseGame,
    WinMenu,
    LooseMenu,
    LevelSelect
}

public enum MenuType
{
	MainMenu,
	GameMenu
}

public enum MusicPlayerMode
{
    RandomPlay,
    NormalPlay
}

public enum PetardType
{
    Firework,
    FireworkOff,
    Petard
}

public enum PlayerPrefsCollection
{
    LevelList,
    LastCompletedLevel,
    SoundVolume,
    RateUs
}
