/*
 * Cycles two traps and a Foudre object on a normalized timer that grows by deltaTime/60 and wraps
 * at 0.28, every 16.8 seconds: the traps rise from 0.12 to 0.15, Foudre shows until 0.25, then it
 * hides while the traps sink.
 */
using UnityEngine;

public class GestionFoudre : MonoBehaviour {
	public GameObject Trap1;
	public GameObject Trap2;
	
	public GameObject Foudre;
	
	private float TimerUp;
    private float SecondsFullTrap = 60;
	
	void Awake()
	{
		TimerUp = 0;
	}
	// Update is called once per frame
	void Update () {
		UpDateTrap();
		
		TimerUp += Time.deltaTime/SecondsFullTrap* 1;
	    if (TimerUp >= 0.28)
		{
			TimerUp = 0f;
		}
	}
	void UpDateTrap()
	{
		if ( TimerUp >=0.12f  && TimerUp <= 0.15f) 
		{
			Trap1.GetComponent<Transform>().position = new Vector2(Trap1.GetComponent<Transform>().position.x, Trap1.GetComponent<Transform>().position.y + 1.0f * Time.deltaTime);
			Trap2.GetComponent<Transform>().position = new Vector2(Trap2.GetComponent<Transform>().position.x, Trap2.GetComponent<Transform>().position.y + 1.0f * Time.deltaTime);			
		}
		else if(TimerUp >= 0.15f && TimerUp <= 0.25f)
		{
			Foudre.SetActive(true);

		}
		else if ( TimerUp >= 0.25f )
		{
			Foudre.SetActive(false);
			// The rise and sink windows both span 0.03, or 1.8 seconds at one unit per second, so
			// each cycle ends near the start height.
			Trap1.GetComponent<Transform>().position = new Vector2(Trap1.GetComponent<Transform>().position.x, Trap1.GetComponent<Transform>().position.y - 1.0f * Time.deltaTime);
			Trap2.GetComponent<Transform>().position = new Vector2(Trap2.GetComponent<Transform>().position.x, Trap2.GetComponent<Transform>().position.y - 1.0f * Time.deltaTime);			
		}
	}
}
