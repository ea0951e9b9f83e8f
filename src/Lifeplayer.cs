/*
 * Drives one life display per player, the end-of-match choice and the drops of extra lives. Each
 * display shows FullLife[lives - 1] for the player named by PlayerLife. When a match is over, a
 * shoot or jump input after a short wait resets all shared static player state and loads scene 1
 * or 2. While the match runs, the display for player 1 drops a life pickup now and then.
 */
using UnityEngine;

public class Lifeplayer : MonoBehaviour
{
	public int PlayerLife;
	public Sprite[] FullLife;
	public Transform createLife;
	/// <summary>
	/// Both counters count frames, not seconds, so their thresholds of 700 and 100 depend on the
	/// frame rate.
	/// </summary>
	private int TimerLife;
	private int TimerContinuer;

	// Use this for initialization
	void Start ()
	{
		TimerLife = 0;
		// Starts on FullLife[8], the sprite for nine lives, since the index is lives minus one.
		// The array needs at least nine entries.
		GetComponent<SpriteRenderer> ().sprite = FullLife [8];
	}

	// Update is called once per frame
	void Update ()
	{
//Sprite Remaining
		if (PlayerLife == 1 && MoveJoueur.iNbvie > 0) {
			// At zero lives the sprite is left as it was. For example, 3 lives shows FullLife[2].
			GetComponent<SpriteRenderer> ().sprite = FullLife [MoveJoueur.iNbvie - 1];
		}
	
		if (PlayerLife == 2 && MoveJoueur2.iNbvie2 > 0) {
			GetComponent<SpriteRenderer> ().sprite = FullLife [MoveJoueur2.iNbvie2 - 1];
		}
	
		if (PlayerLife == 3 && MoveJoueur3.iNbvie3 > 0) {
			GetComponent<SpriteRenderer> ().sprite = FullLife [MoveJoueur3.iNbvie3 - 1];
		}
	
		if (PlayerLife == 4 && MoveJoueur4.iNbvie4 > 0) {
			GetComponent<SpriteRenderer> ().sprite = FullLife [MoveJoueur4.iNbvie4 - 1];
		}

		if (InitialisationPerso.DeuxVsDeux == false) 
		{
			// Entered once fewer than two players remain. TimerContinuer only counts up while this
			// holds, so the wait starts when the match ends.
			if (InitialisationPerso.nbNombreJoueur < 2) {
			
				if (Input.GetButtonDown ("Shootj1") || Input.GetButtonDown ("Shootj2") || Input.GetButtonDown ("Shootj3") || Input.GetButtonDown ("Shootj4") || Input.GetKey (KeyCode.Return)) {
					// Input is accepted only after more than 100 frames in this state. Return and
					// Escape use GetKey, so holding either one fires as soon as the wait ends.
					if (TimerContinuer > 100) {
						// Static fields outlive the scene, so lives go back to nine, deaths to
						// zero and loading flags off before the new load.
						GameLaunch.LaunchTime = 3.3f;
						Shoot.Loading = false;
						Shoot2.Loading2 = false;
						Shoot3.Loading3 = false;
						Shoot4.Loading4 = false;
					
						MoveJoueur.iNbvie = 9;
						MoveJoueur2.iNbvie2 = 9;
						MoveJoueur3.iNbvie3 = 9;
						MoveJoueur4.iNbvie4 = 9;
						
						MoveJoueur.iJoueurDead = 0;
						MoveJoueur2.iJoueurDead = 0;
						MoveJoueur3.iJoueurDead = 0;
						MoveJoueur4.iJoueurDead = 0;
					
						MovePencarte.Bouge = 0;
						TimerContinuer = 0;
						Application.LoadLevel (1);
					}
				
				}
				if (Input.GetButtonDown ("Jumpj1") || Input.GetButtonDown ("Jump2") || Input.GetButtonDown ("Jump3") || Input.GetButtonDown ("Jump4") || Input.GetKey (KeyCode.Escape)) {
					if (TimerContinuer > 100) {
						GameLaunch.LaunchTime = 3.3f;
						Shoot.Loading = false;
						Shoot2.Loading2 = false;
						Shoot3.Loading3 = false;
						Shoot4.Loading4 = false;
					
						MoveJoueur.iNbvie = 9;
						MoveJoueur2.iNbvie2 = 9;
						MoveJoueur3.iNbvie3 = 9;
						MoveJoueur4.iNbvie4 = 9;
						
						MoveJoueur.iJoueurDead = 0;
						MoveJoueur2.iJoueurDead = 0;
						MoveJoueur3.iJoueurDead = 0;
						MoveJoueur4.iJoueurDead = 0;
					
						MovePencarte.Bouge = 0;
						TimerContinuer = 0;
						Application.LoadLevel (2);
					}
				} 
				TimerContinuer ++;
			}
		}

		if (InitialisationPerso.DeuxVsDeux == true) 
		{
			// Team mode ends when either team count reaches 0. Its shoot check here does not
			// accept the Return key.
			if (InitialisationPerso.JoueurTeam1 == 0 || InitialisationPerso.JoueurTeam2 == 0)
			{
			
			if (Input.GetButtonDown ("Shootj1") || Input.GetButtonDown ("Shootj2") || Input.GetButtonDown ("Shootj3") || Input.GetButtonDown ("Shootj4")) {
				if (TimerContinuer > 100) {
					GameLaunch.LaunchTime = 3.3f;
					Shoot.Loading = false;
					Shoot2.Loading2 = false;
					Shoot3.Loading3 = false;
					Shoot4.Loading4 = false;
					
					MoveJoueur.iNbvie = 9;
					MoveJoueur2.iNbvie2 = 9;
					MoveJoueur3.iNbvie3 = 9;
					MoveJoueur4.iNbvie4 = 9;
					
					MoveJoueur.iJoueurDead = 0;
					MoveJoueur2.iJoueurDead = 0;
					MoveJoueur3.iJoueurDead = 0;
					MoveJoueur4.iJoueurDead = 0;
					
					MovePencarte.Bouge = 0;
					TimerContinuer = 0;
					Application.LoadLevel (1);
				}
				
			}
			if (Input.GetButtonDown ("Jumpj1") || Input.GetButtonDown ("Jump2") || Input.GetButtonDown ("Jump3") || Input.GetButtonDown ("Jump4") || Input.GetKey (KeyCode.Escape)) {
				if (TimerContinuer > 100) {
					GameLaunch.LaunchTime = 3.3f;
					Shoot.Loading = false;
					Shoot2.Loading2 = false;
					Shoot3.Loading3 = false;
					Shoot4.Loading4 = false;
					
					MoveJoueur.iNbvie = 9;
					MoveJoueur2.iNbvie2 = 9;
					MoveJoueur3.iNbvie3 = 9;
					MoveJoueur4.iNbvie4 = 9;
					
					MoveJoueur.iJoueurDead = 0;
					MoveJoueur2.iJoueurDead = 0;
					MoveJoueur3.iJoueurDead = 0;
					MoveJoueur4.iJoueurDead = 0;
					
					MovePencarte.Bouge = 0;
					TimerContinuer = 0;
					Application.LoadLevel (2);
				}
			} 
			TimerContinuer ++;
			}
		}

	
		if (MovePencarte.Bouge == 0) {
			if (InitialisationPerso.DeuxVsDeux == false) {
				if (InitialisationPerso.nbNombreJoueur > 1) {
					// Only the spawning display resets TimerLife, to 0, and the increment at the
					// end of Update makes that 1, so it passes 700 again 700 frames later. If
					// nobody is under six lives then, the counter keeps growing, and a pickup
					// drops on the first frame someone is.
					if (TimerLife > 700) {
						
						if(MoveJoueur.iNbvie < 6 || MoveJoueur2.iNbvie2 < 6 || MoveJoueur3.iNbvie3 < 6 || MoveJoueur4.iNbvie4 < 6)
						{
							// Only the display for player 1 spawns, so several displays still give
							// one pickup. It lands at a random x between -9 and 9 at a height of
							// 5.3.
							if (PlayerLife == 1)
							{
								float Spawn = Random.Range(-9f,9f);

								Transform prefab11;
								prefab11 = Instantiate(createLife);
								prefab11.position = new Vector2(Spawn,5.3f);
								TimerLife  = 0;
							}
						}
				
					}


				}
			} 
			if (InitialisationPerso.DeuxVsDeux == true) 
			{
				if (InitialisationPerso.JoueurTeam1 != 0 && InitialisationPerso.JoueurTeam2 != 0) {
					if (TimerLife > 700) {
						
						if(MoveJoueur.iNbvie < 6 || MoveJoueur2.iNbvie2 < 6 || MoveJoueur3.iNbvie3 < 6 || MoveJoueur4.iNbvie4 < 6)
						{
							if (PlayerLife == 1)
							{
								float Spawn = Random.Range(-9f,9f);

								Transform prefab11;
								prefab11 = Instantiate(createLife);
								prefab11.position = new Vector2(Spawn,5.3f);
								TimerLife  = 0;
							}
						}
						
					}
					
					
				}
			}
		}
			TimerLife ++;
	
	}
}
