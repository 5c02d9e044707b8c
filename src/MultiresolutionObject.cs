// Multiresolution object for Unity3D.

using UnityEngine;


/// <summary>
/// Always scales X and moves position X. Unlike MultiResGameObject, there are no toggles.
/// </summary>
public class MultiresolutionObject : MonoBehaviour {
	public float x;
	public float y;
	private SpriteRenderer render;
	
	// Use this for initialization
	void Start ()
	{
				Screen.orientation = ScreenOrientation.Landscape;
				// Requires a SpriteRenderer on this object, otherwise the next line throws.
				render= gameObject.GetComponent<SpriteRenderer>();
				
				Vector3 spritescale=Camera.main.WorldToScreenPoint(render.transform.localScale);

		float screenWidth = Screen.width; 
		float screenHeight = Screen.height; 
		
		float newScaleX = transform.localScale.x;
		
		float scaleRatio = ((newScaleX * 480) / 800) * (screenWidth / screenHeight);
		// Only the width/height factor is applied: on 1280x720, X scale 1 becomes about 1.07.
		transform.localScale = new Vector3(scaleRatio, transform.localScale.y, transform.localScale.z);

			
			// Assume landscape, in other ratios X and Y changes...

		float newPosX = (transform.localPosition.x * 480 / 800) * screenWidth / screenHeight;
		transform.localPosition = new Vector3(newPosX, transform.localPosition.y, transform.localPosition.z);
			
	}

	/// <summary>
	/// Not idempotent, since each call multiplies again. On 1280x720, position X 1 becomes about
	/// 1.07, then about 1.14.
	/// </summary>
	public static void MultiScaleX( GameObject obj)
	{
		float screenWidth = Screen.width; 
		float screenHeight = Screen.height; 
		float newPosX = (obj.transform.localPosition.x * 480 / 800) * screenWidth / screenHeight;
		obj.transform.localPosition = new Vector3(newPosX, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}

}
