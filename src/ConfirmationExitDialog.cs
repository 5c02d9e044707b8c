/// <summary>
/// Show and Hide only flip isShown, and callers subscribe to the Yes and No click events.
/// </summary>
public class ConfirmationExitDialog
{
	public delegate void OnClickEvent();
	public event OnClickEvent Exit_Button_Yes_OnClick;
	public event OnClickEvent Exit_Button_No_OnClick;
	public bool isShown;

	public void Show() { isShown = true; }
	public void Hide() { isShown = false; }
}
