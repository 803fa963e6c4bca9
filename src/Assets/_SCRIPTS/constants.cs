/*
 * Shared enumerations naming the game mode, the in-game overlay being shown, the control scheme,
 * the player's hand setting and the current menu screen, each marked serializable.
 */
using System;


[Serializable]
public enum GAME_MODES
{
	CHAMPIONSHIP,
	TIME_TRIAL
}

[Serializable]
public enum CUR_INGAME_SCREEN
{
	HUD,
	PAUSE_MENU,
	SETTINGS,
	SCORECARD,
	CHAM_END_HOLE_CONTINUE,
	TT_LEVEL_COMPLETE
}

[Serializable]
public enum CONTROLS
{
	SET_POWER,
	UP_DOWN,
	SWING,
	DRAG,
}

[Serializable]
public enum HAND_MODE
{
	Right,
	Left,
}

[Serializable]
public enum CUR_SCREEN
{
	MAIN_MENU,
	LEVEL_SELECET,
	SELECT_HOLE,
	SETTINGS,
	HIGH_SCORES,
	STATS,
	ABOUT,
	MESSAGE
}
