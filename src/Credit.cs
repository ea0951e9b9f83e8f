/*
 * Runs a vertical menu of six entries whose index is held in the static ChoixCredit, which
 * AnimeCrea and FlecheCredit read every frame. Any of the four vertical axes past ±0.9 moves the
 * index within 1–6, with a short delay between steps. Each frame the index decides which of the
 * five Tete/Travail pairs and the arrow Fleche are visible. Entry 6 hides all of them, and a Shoot
 * button there opens a web page. Any Jump button or Escape returns to scene 0.
 */
using UnityEngine;

public class Credit : MonoBehaviour {

	public GameObject TetePelmeren;
	public GameObject TeteWeldevex;
	public GameObject TeteJack;
	public GameObject TeteRalrovel;
	public GameObject TeteClement;
	public GameObject TravailPelmeren;
	public GameObject TravailWeldevex;
	public GameObject TravailJack;
	public GameObject TravailRalrovel;
	public GameObject TravailClement;

	public GameObject Fleche;

	/// <summary>
	/// Reset to 1 in Awake and kept within 1 to 6 by the clamps in Update.
	/// </summary>
	public static int ChoixCredit;

	private float Timer;
	private float SecondsFull = 60;

	// Use this for initialization
	void Awake()
	{
		ChoixCredit = 1;
		TeteJack.SetActive(true);
		TetePelmeren.SetActive(false);
		TeteWeldevex.SetActive(false);
		TeteRalrovel.SetActive(false);
		TeteClement.SetActive(false);
		TravailJack.SetActive(true);
		TravailPelmeren.SetActive(false);
		TravailWeldevex.SetActive(false);
		TravailRalrovel.SetActive(false);
		TravailClement.SetActive(false);
		Fleche.SetActive(true);

		// Starting at 1, far above the 0.005 threshold, lets the first stick push act at once.
		Timer = 1;
	}

	// Update is called once per frame
	void Update () 
	{

		
		// Timer grows by elapsed seconds divided by SecondsFull (60), so the 0.005 threshold
		// equals 0.005 × 60 = 0.3 seconds between steps while the stick is held.
		Timer += Time.deltaTime / SecondsFull * 1;

		// Up (a positive axis) lowers the index toward entry 1, which FlecheCredit places highest
		// on screen, and down raises it. At 1 or 6 the clamp skips the change and leaves Timer
		// alone, so holding past the end does nothing.
		if (((Input.GetAxis("Vertical") > 0.9f) || (Input.GetAxis("Vertical2") > 0.9f) || Input.GetAxis ("Vertical3") > 0.9f || Input.GetAxis ("Vertical4") > 0.9f) && Timer > 0.005)
		{
			if (ChoixCredit > 1)
			{
				Timer = 0;
				ChoixCredit--;
			}
		}
		else if ((Input.GetAxis("Vertical") < -0.9f) || (Input.GetAxis("Vertical2") < -0.9f) || Input.GetAxis ("Vertical3") < -0.9f || Input.GetAxis ("Vertical4") < -0.9f)
		{
			if (Timer > 0.005 && ChoixCredit < 6)
			{
				Timer = 0;
				ChoixCredit++;
			}
		}
	
		// Order on screen is 1 Jack, 2 Pelmeren, 3 Ralrovel, 4 Weldevex, 5 Clement, so the branches
		// here are not in number order.
		if (ChoixCredit == 1)
		{
			TeteJack.SetActive(true);
			TetePelmeren.SetActive(false);
			TeteWeldevex.SetActive(false);
			TeteRalrovel.SetActive(false);
			TeteClement.SetActive(false);
			
			TravailJack.SetActive(true);
			TravailPelmeren.SetActive(false);
			TravailWeldevex.SetActive(false);
			TravailRalrovel.SetActive(false);
			TravailClement.SetActive(false);
			
			Fleche.SetActive(true);
		}

		else if (ChoixCredit == 2)
		{
			TeteJack.SetActive(false);
			TetePelmeren.SetActive(true);
			TeteWeldevex.SetActive(false);
			TeteRalrovel.SetActive(false);
			TeteClement.SetActive(false);
			
			TravailJack.SetActive(false);
			TravailPelmeren.SetActive(true);
			TravailWeldevex.SetActive(false);
			TravailRalrovel.SetActive(false);
			TravailClement.SetActive(false);
			
			Fleche.SetActive(true);
		}

		else if (ChoixCredit == 4)
		{
			TeteJack.SetActive(false);
			TetePelmeren.SetActive(false);
			TeteWeldevex.SetActive(true);
			TeteRalrovel.SetActive(false);
			TeteClement.SetActive(false);
			
			TravailJack.SetActive(false);
			TravailPelmeren.SetActive(false);
			TravailWeldevex.SetActive(true);
			TravailRalrovel.SetActive(false);
			TravailClement.SetActive(false);
			
			Fleche.SetActive(true);
		}

		else if (ChoixCredit == 3)
		{
			TeteJack.SetActive(false);
			TetePelmeren.SetActive(false);
			TeteWeldevex.SetActive(false);
			TeteRalrovel.SetActive(true);
			TeteClement.SetActive(false);
			
			TravailJack.SetActive(false);
			TravailPelmeren.SetActive(false);
			TravailWeldevex.SetActive(false);
			TravailRalrovel.SetActive(true);
			TravailClement.SetActive(false);
			
			Fleche.SetActive(true);
		}

		else if (ChoixCredit == 5)
		{
			TeteJack.SetActive(false);
			TetePelmeren.SetActive(false);
			TeteWeldevex.SetActive(false);
			TeteRalrovel.SetActive(false);
			TeteClement.SetActive(true);
			
			TravailJack.SetActive(false);
			TravailPelmeren.SetActive(false);
			TravailWeldevex.SetActive(false);
			TravailRalrovel.SetActive(false);
			TravailClement.SetActive(true);
			
			Fleche.SetActive(true);
		}

		else if (ChoixCredit == 6)
		{
			TeteJack.SetActive(false);
			TetePelmeren.SetActive(false);
			TeteWeldevex.SetActive(false);
			TeteRalrovel.SetActive(false);
			TeteClement.SetActive(false);
			
			TravailJack.SetActive(false);
			TravailPelmeren.SetActive(false);
			TravailWeldevex.SetActive(false);
			TravailRalrovel.SetActive(false);
			TravailClement.SetActive(false);
			
			Fleche.SetActive(false);

			if (Input.GetButtonDown("Shootj1") || Input.GetButtonDown("Shootj2") || Input.GetButtonDown("Shootj3") || Input.GetButtonDown("Shootj4"))
			{
				Application.OpenURL("http://www.school.example?cjtag=supergorkhila"); 
			}
		}

		// Escape is read with GetKey, so it fires on every frame it is held. The Jump buttons use
		// GetButtonDown and fire once per press.
		if (Input.GetButtonDown("Jumpj1") || Input.GetButtonDown("Jump2") || Input.GetButtonDown("Jump3") || Input.GetButtonDown("Jump4") || Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(0);
		}


	}
}
