using UnityEngine;

public class Pivotrotate : MonoBehaviour {
	private bool CameraMove = false;
	private bool CameraMovefront = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (CameraMove){}

		if (CameraMovefront){
			CameraMovefront = false;
		}
	
	}

	/// <summary>
	/// Replaces the whole local rotation with 180° about Y. SetCameraFlagfront sets it back to 0°.
	/// </summary>
	public void SetcameraFlag()
	{
		transform.localRotation = Quaternion.Euler(0, 180, 0);
	}

	public void SetCameraFlagfront()
	{transform.localRotation = Quaternion.Euler(0, 0, 0);
	}
}
