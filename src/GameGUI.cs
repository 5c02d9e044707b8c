/// <summary>
/// Declares one parameterless event for the pause button and holds no state.
/// </summary>
public class GameGUI
{
	public delegate void OnClickEvent();
	public event OnClickEvent MainMenu_Button_Pause_OnClick;
}
