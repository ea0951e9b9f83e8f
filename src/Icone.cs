/*
 * Destroys its object once the shared static LaunchTime seconds pass after Awake.
 */
using UnityEngine;

public class Icone : MonoBehaviour 
{
	float creationTime;
	public static float LaunchTime = 3.2f;


	void Awake()
	{
		creationTime = Time.time;
	}
	
	void Update ()
	{
		if (Time.time > creationTime + LaunchTime) 
		{
			Destroy(gameObject);
		}
	}
}
