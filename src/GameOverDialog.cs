using System;

/// <summary>
/// Game-over choices; the scene's game-over panel is what the player sees.
/// </summary>
public class GameOverDialog
{
	public delegate void OnClickEvent();
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Next_OnClick;
	public event Action leaderboard;
	public bool isShown;

	public void Show(int val) { isShown = true; }
	public void Hide() { isShown = false; }
}
