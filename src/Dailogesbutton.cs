using System;
using UnityEngine;

/// <summary>
/// A button of the pause dialog: raises Touch_down_click when its own object is tapped.
/// </summary>
public class Dailogesbutton : MonoBehaviour
{
	public event Action Touch_down_click;
	private RaycastHit hit;

	void Update()
	{
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)
			&& hit.collider.gameObject == gameObject && Touch_down_click != null)
			Touch_down_click();
	}
}
