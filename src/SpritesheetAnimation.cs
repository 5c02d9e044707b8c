using UnityEngine;

/// <summary>
/// The life bar's animation; SetActive shows or hides it.
/// </summary>
public class SpritesheetAnimation : MonoBehaviour
{
	public bool isActive;

	public void SetActive(bool active) { isActive = active; }
}
