/*
 * Once at start, it multiplies the X scale and X position by (480 / 800) × screen width / height,
 * each behind its own flag, and leaves Y and Z unchanged.
 */
using UnityEngine;

/// Multiresolution object for Unity3D.
public class MultiResGameObject : MonoBehaviour
{
	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	
	void Start()
	{
		
		float screenWidth = Screen.width; 
		float screenHeight = Screen.height; 
		
		float newScaleX = transform.localScale.x;
		
		// On a 1280×720 screen: 0.6 × 1.778 ≈ 1.067, so an X scale of 1 becomes about 1.067.
		float scaleRatio = ((newScaleX * 480) / 800) * (screenWidth / screenHeight);
		
		if (MultiresScale)
			transform.localScale = new Vector3(scaleRatio, transform.localScale.y, transform.localScale.z);
		
		if (MultiresPosition)
			// Assume landscape, in other ratios X and Y changes...
		{
			float newPosX = (transform.localPosition.x * 480 / 800) * screenWidth / screenHeight;
			transform.localPosition = new Vector3(newPosX, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
