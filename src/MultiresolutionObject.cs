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
				// Requires a SpriteRenderer on this object, otherwise this line throws.
				render= (SpriteRenderer) gameObject.GetComponent<SpriteRenderer>().renderer;
				
				Vector3 spritescale=Camera.main.WorldToScreenPoint(render.transform.localScale);

		float screenWidth = Screen.width; 
		float screenHeight = Screen.height; 
		
		float newScaleX = transform.localScale.x;
		float newScaleY = transform.localScale.y;
		
		float scaleRatio = ((newScaleX * 480) / 800) * (screenHeight / screenWidth);
		float scaleRatio480 = ((newScaleX * 480) / 800) * (screenWidth / screenHeight);
		
		float newVerScaleRatio = ((newScaleY * 480) / 800) * (screenHeight / screenWidth);
		float newVerScaleRatio480 = ((newScaleY * 480) / 800) * (screenWidth / screenHeight);
		
		float newVerScaleRatio1 = ((newScaleY * 800) / 480) * (screenWidth / screenHeight);
		float newVerScaleRatio8001 = ((newScaleY * 800) / 480) * (screenHeight / screenWidth);
		
		float newScaleRatio = ((newScaleX * 800) / 480) * (screenWidth / screenHeight);
		float newScaleRatio8001 = ((newScaleX * 800) / 480) * (screenHeight / screenWidth);
		
		// Only the width/height factor is applied: on 1280x720, X scale 1 becomes about 1.07.
		transform.localScale = new Vector3(scaleRatio480, transform.localScale.y, transform.localScale.z);

			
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
