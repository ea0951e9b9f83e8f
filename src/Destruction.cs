using UnityEngine;

public class Destruction : MonoBehaviour {

	private float creationTime;
	public float LaunchTime = 5.0f;

	// Use this for initialization
	void Awake () {

		
		creationTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Destroys the object LaunchTime seconds (5 by default) after it woke.
		if (Time.time > creationTime + LaunchTime)
		{
			Destroy(gameObject);
		}
	}
}
