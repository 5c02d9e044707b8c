using UnityEngine;

public class MoneyMove : MonoBehaviour {
		public AudioClip cashsound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Remove()
	{
		// Deactivates rather than destroys, so the object can be re-enabled.
		gameObject.SetActive(false);
	}
	public void Soundplay()
	{
		// Requires an AudioSource on this object.
		audio.PlayOneShot(cashsound );
		
	}
}
