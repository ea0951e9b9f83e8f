using UnityEngine;

public class Chargement : MonoBehaviour {

	private float Timer;

	// Use this for initialization
	void Awake () 
	{
		Timer = 0;
	}
	
	// Update is called once per frame
	void Update () {

		// Dividing by 1 leaves deltaTime unchanged, so Timer counts real seconds.
		Timer += Time.deltaTime / 1;
		
		// After 3.5 seconds scene index 1 is loaded; this keeps firing every frame until the scene
		// changes.
		if(Timer >= 3.5)
		{
			Application.LoadLevel(1);
		}
	}
}
