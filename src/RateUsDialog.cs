using UnityEngine;

/// <summary>
/// Rate prompt of the main menu, drawn by its OnGUI while shown; Sure and Later raise their events.
/// </summary>
public class RateUsDialog
{
	public delegate void OnClickEvent();
	public event OnClickEvent RateUs_Button_Sure_OnClick;
	public event OnClickEvent RateUs_Button_Later_OnClick;
	public bool isShown;

	public void Show() { isShown = true; }
	public void Hide() { isShown = false; }

	public void OnGUI()
	{
		GUI.Label(new Rect(Utils.getX(250), Utils.getY(200), Utils.getX(300), Utils.getY(60)), "Enjoying the game? Rate us!");
		if (GUI.Button(new Rect(Utils.getX(250), Utils.getY(300), Utils.getX(120), Utils.getY(50)), "Sure") && RateUs_Button_Sure_OnClick != null)
			RateUs_Button_Sure_OnClick();
		if (GUI.Button(new Rect(Utils.getX(430), Utils.getY(300), Utils.getX(120), Utils.getY(50)), "Later") && RateUs_Button_Later_OnClick != null)
			RateUs_Button_Later_OnClick();
	}
}
