using UnityEngine;

public class Mybutton : MonoBehaviour {

	private RaycastHit hit;
	private Ray ray; 
	/// <summary>
	/// Set in Start and overwritten by each later Start. Until one has run, HitChecker throws.
	/// </summary>
	public static Mybutton mybutton;
	void Start(){

		mybutton = this;
	}
	//link to button to be queried use (Mybutton.mybutton.Basichit(gameObject)) mybutton is used because script is not attached to any gameobject instead being used as a static ref.
	
	public static bool HitChecker(GameObject button)
	{
	return mybutton.Basichit(button);
	}
	public static bool HitChecker(GameObject button, Camera hcamera)
	{
	return mybutton.Basichit(button, hcamera);
	}
	/// <summary>
	/// True only when the nearest collider under the pointer belongs to button, so any collider in
	/// front blocks it. This does not check for a press; callers check GetMouseButtonDown.
	/// </summary>
	public bool Basichit(GameObject button){
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			if (hit.collider.gameObject == button) {
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	
	}
	/// <summary>
	/// Same test, but the ray is cast through the given camera instead of Camera.main.
	/// </summary>
	public bool Basichit(GameObject button, Camera camera){
		ray = camera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			if (hit.collider.gameObject == button) {
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
		
	}
}
