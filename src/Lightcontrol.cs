using UnityEngine;

public class Lightcontrol : MonoBehaviour {
		

	// Use this for initialization
	void Start () {
		transform.light.intensity=0;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Intensity rises by 0.001 per frame until it reaches 0.9, which takes 900 frames, about
		// 15 seconds at 60 fps.
		if(transform.light.intensity<.9f)
		{transform.light.intensity+=.001f;}
		
		
	
	}

}
