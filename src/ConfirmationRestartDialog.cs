/// <summary>
/// Show and Hide only set isShown, and callers attach handlers to the Yes and No events.
/// </summary>
public class ConfirmationRestartDialog
{
	public delegate void OnClickEvent();
	public event OnClickEvent Restart_Button_Yes_OnClick;
	public event OnClickEvent Restart_Button_No_OnClick;
	public bool isShown;

	public void Show() { isShown = true; }
	public void Hide() { isShown = false; }
}
