using UnityEngine;

public class GameLaunch : MonoBehaviour {

	private float creationTime;

	/// <summary>
	/// Static, so a change affects every GameLaunch instance.
	/// </summary>
	public static float LaunchTime = 3.3f;


	// Use this for initialization
	void Awake () {

	
		creationTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {

		// After 2.5 seconds the Loading flags of all four Shoot classes are set; they stay true
		// after the object is gone at 3.3 seconds.
		if (Time.time > creationTime + 2.5f)
		{
			Shoot.Loading = true;
			Shoot2.Loading2 = true;
			Shoot3.Loading3 = true;
			Shoot4.Loading4 = true;
		}

		if (Time.time > creationTime + LaunchTime)
		{
			Destroy(gameObject);
		}
	}
}
