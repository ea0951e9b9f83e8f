/*
 * Runs a four-entry menu. A vertical stick pushed past 0.9 on any of four axes moves ChoixButon
 * between 1 and 4. A confirm press then loads scene 2 or 4, quits, or opens a web page.
 */
using UnityEngine;

public class MenuElement : MonoBehaviour
{
	private float Timerb;
	public static int ChoixButon = 0;
	float SecondsFullb = 60;

	// Use this for initialization
	void Awake()
	{
		ChoixButon = 1;
		Timerb = 0;
	}

	// Update is called once per frame
	void Update ()
	{
		// Timerb grows by deltaTime/60, so the 0.005 gap below means 0.3 seconds between moves
		// while the stick is held.
		Timerb += Time.deltaTime/SecondsFullb* 1;

		if (Input.GetAxis("Vertical")  > 0.9f ||Input.GetAxis("Vertical2")  > 0.9f ||Input.GetAxis("Vertical3")  > 0.9f ||Input.GetAxis("Vertical4")  > 0.9f )
		{
			if (Timerb > 0.005)
			{
				if (ChoixButon > 1)
				{
				
					Timerb  = 0;
					ChoixButon --;
				}
			}
		}
		
		
		if (Input.GetAxis("Vertical")  < -0.9f ||Input.GetAxis("Vertical2")  < -0.9f ||Input.GetAxis("Vertical3")  < -0.9f ||Input.GetAxis("Vertical4")  < -0.9f )
		{
			if (Timerb > 0.005)
			{
				if (ChoixButon < 4)
				{
					Timerb  = 0;
					ChoixButon ++;
				}
			}
		}
		
		
		
		// Return counts on the frame it is pressed, so holding it fires the action once.
		if (Input.GetButtonDown("Shootj1") || Input.GetButtonDown("Shootj2") || Input.GetButtonDown("Shootj3") || Input.GetButtonDown("Shootj4") || Input.GetKeyDown(KeyCode.Return)) 
		{
			if (ChoixButon == 1) 
			{
				Application.LoadLevel (2);
				
			}
			if (ChoixButon == 2) 
			{
				Application.Quit ();
				
			}	
			if (ChoixButon == 3) 
			{
				Application.LoadLevel (4);
				
			}
			if (ChoixButon == 4) 
			{
				Application.OpenURL("http://www.studio.example?tag=game");
			}
		}
	}
}
