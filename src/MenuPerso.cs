/*
 * Runs the player-select screen. NombreJoueurMenu starts at 2, and two more players can join. The
 * first joins or leaves with Shootj3 or y; the second uses Shootj4 or f, and only after the first
 * has joined. Team mode can be toggled only at four players. InitialisationPerso reads the static
 * count and mode. Start loads scene 3 and Jump returns to scene 0.
 */
using UnityEngine;

public class MenuPerso : MonoBehaviour
{
	public GameObject SelectJ1;
	public GameObject SelectJ2;
	
	public GameObject J1;
	public GameObject J2;

	public GameObject Mode;
	
	private bool Joueur1la;
	private bool Joueur2la;

	public GameObject Mode1all;
	public GameObject Mode2VS2;
	
	public static bool ChoixModeJeux = false;
	
	public static int NombreJoueurMenu = 2;
	// Use this for initialization
	void Awake()
	{
		// Reset each time the screen loads, because the static value would otherwise carry over
		// from the last visit.
		NombreJoueurMenu = 2;

		SelectJ1.SetActive(true);
		SelectJ2.SetActive(true);
		J1.SetActive(false);
		J2.SetActive(false);
		
		Joueur1la = false;
		Joueur2la = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (ChoixModeJeux == true) 
		{
			Mode2VS2.SetActive (true);
			Mode1all.SetActive (false);
		} 
		else if (ChoixModeJeux == false) 
		{
			Mode2VS2.SetActive (false);
			Mode1all.SetActive (true);
		}


		if (NombreJoueurMenu == 4) 
		{
			Mode.SetActive(true);
		}
		else 
		{
			Mode.SetActive(false);
			// Runs every frame, keeping team mode tied to exactly four players.
			ChoixModeJeux = false;
		}


		
		if (Input.GetButtonDown ("Shootj3") ||Input.GetKeyDown("y")) 
		{
		
			if (Joueur1la == false)
			{
				SelectJ1.SetActive(false);
				J1.SetActive(true);
				Joueur1la = true;
				NombreJoueurMenu ++;
			}
			else
			{
				// Removing the first joiner also removes the second, so the count drops by two if
				// both had joined. For example, 4 becomes 2.
				SelectJ1.SetActive(true);
				J1.SetActive(false);
				Joueur1la = false;
				NombreJoueurMenu --;
				
				if (Joueur2la == true)
				{
					SelectJ2.SetActive(true);
					J2.SetActive(false);
					Joueur2la = false;
					NombreJoueurMenu --;
				}
			}
		}
		
		if (Input.GetButtonDown("Shootj4")  || Input.GetKeyDown("f"))
		{
			if (Joueur1la == true)
			{
				if(Joueur2la == false)
				{
					SelectJ2.SetActive(false);
					J2.SetActive(true);
					Joueur2la = true;
					NombreJoueurMenu ++;
				}
				else
				{
					SelectJ2.SetActive(true);
					J2.SetActive(false);
					Joueur2la = false;
					NombreJoueurMenu --;
				}
			}
		}
		
		
		if (Input.GetButtonDown ("Start1") || Input.GetButtonDown ("Start2") || Input.GetButtonDown ("Start3") || Input.GetButtonDown ("Start4") || Input.GetKeyDown (KeyCode.Return))
		{
			Application.LoadLevel (3);
		}
		if (Input.GetButtonDown ("Jumpj1") || Input.GetButtonDown ("Jump2") || Input.GetButtonDown ("Jump3") || Input.GetButtonDown ("Jump4") || Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.LoadLevel (0);
		}
		
		if (NombreJoueurMenu == 4) 
		{
			if (Input.GetButtonDown(("tauntj1")) || Input.GetButtonDown(("tauntj2")) || Input.GetButtonDown(("tauntj3")) || Input.GetButtonDown(("tauntj4")) || Input.GetKeyDown("a") || Input.GetKeyDown("down") || Input.GetKeyDown("h") || Input.GetKeyDown("b"))
			{
				if (ChoixModeJeux == false )
				{
					ChoixModeJeux = true;
				}
				else 
				{
					ChoixModeJeux = false;
				}
				
			}
		}
	}
}
