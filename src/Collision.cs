/*
 * Handles a player body's physical contacts and writes the results into the static state of
 * MoveJoueur, MoveJoueur2, MoveJoueur3 and MoveJoueur4. Which class is changed depends on this
 * object's own tag (Player to Player4) and on InitialisationPerso.NombreJoueur. Contacts with
 * players and hearts come through the collision callback, and ground, barrel and lightning come
 * through the trigger callbacks. Together these set lives, the jump value, the animator flags, the
 * lightning hit and its knockback. Update lowers the lightning immunity counters that the trigger
 * code checks and resets. Because this state is static, several objects sharing one tag would each
 * change the same values.
 */
using UnityEngine;

public class Collision : MonoBehaviour {

	/// <summary>
	/// A force of (50, 50), up and sideways, added to this object's own body when it touches any
	/// player, and again on both entering and leaving a Tonneau trigger. It can be set in the
	/// Inspector.
	/// </summary>
	public Vector2 Jump = new Vector2(50,50);



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Lightning immunity counters drop 0.1 per frame, not per second; each player's instance
		// of this script lowers its own player's counter.
		if (gameObject.tag == "Player") {MoveJoueur.delayimufoudre -= 0.1f;}
		if (gameObject.tag == "Player2") {MoveJoueur2.delayimufoudre -= 0.1f;}
		if (gameObject.tag == "Player3") {MoveJoueur3.delayimufoudre -= 0.1f;}
		if (gameObject.tag == "Player4") {MoveJoueur4.delayimufoudre -= 0.1f;}
	}

	/// <summary>
	/// Handles non-trigger contacts only. The push goes to this object, not to the player it
	/// touched.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll)
	{
		// This tag test covers all four player tags whatever NombreJoueur is.
		if (coll.gameObject.tag == "Player" || coll.gameObject.tag == "Player2" || coll.gameObject.tag == "Player3" || coll.gameObject.tag == "Player4")
		{
			GetComponent<Rigidbody2D>().AddForce(Jump);
		}

		// A heart raises lives only for a tag whose slot exists under the current NombreJoueur.
		if (coll.gameObject.tag == "AddCoeur")
		{
			if (InitialisationPerso.NombreJoueur == 2)
			{
				if (gameObject.tag == "Player")
				{
					// Adding 20 and then clamping to 9 turns any count from 1 to 8 into 9, for
					// example 4 → 24 → 9. A count of 0 stays 0 and 9 stays 9, so a player at 0
					// lives gains nothing from a heart.
					if (MoveJoueur.iNbvie < 9 && MoveJoueur.iNbvie > 0)
					{
						MoveJoueur.iNbvie += 20;
					}
					if (MoveJoueur.iNbvie > 9)
					{
						MoveJoueur.iNbvie = 9;
					}
				}
				
				if (gameObject.tag == "Player2")
				{
					if (MoveJoueur2.iNbvie2 < 9 && MoveJoueur2.iNbvie2 > 0)
					{
						MoveJoueur2.iNbvie2 += 20;
					}
					if (MoveJoueur2.iNbvie2 > 9)
					{
						MoveJoueur2.iNbvie2 = 9;
					}
				}
			}

			if (InitialisationPerso.NombreJoueur == 3)
			{
				if (gameObject.tag == "Player")
				{
					if (MoveJoueur.iNbvie < 9 && MoveJoueur.iNbvie > 0)
					{
						MoveJoueur.iNbvie += 20;
					}
					if (MoveJoueur.iNbvie > 9)
					{
						MoveJoueur.iNbvie = 9;
					}
				}
				
				if (gameObject.tag == "Player2")
				{
					if (MoveJoueur2.iNbvie2 < 9 && MoveJoueur2.iNbvie2 > 0)
					{
						MoveJoueur2.iNbvie2 += 20;
					}
					if (MoveJoueur2.iNbvie2 > 9)
					{
						MoveJoueur2.iNbvie2 = 9;
					}
				}

				if (gameObject.tag == "Player3")
				{
					if (MoveJoueur3.iNbvie3 < 9 && MoveJoueur3.iNbvie3 > 0)
					{
						MoveJoueur3.iNbvie3 += 20;
					}
					if (MoveJoueur3.iNbvie3 > 9)
					{
						MoveJoueur3.iNbvie3 = 9;
					}
				}
			}

			if (InitialisationPerso.NombreJoueur == 4)
			{
				if (gameObject.tag == "Player")
				{
					if (MoveJoueur.iNbvie < 9 && MoveJoueur.iNbvie > 0)
					{
						MoveJoueur.iNbvie += 20;
					}
					if (MoveJoueur.iNbvie > 9)
					{
						MoveJoueur.iNbvie = 9;
					}
				}
				
				if (gameObject.tag == "Player2")
				{
					if (MoveJoueur2.iNbvie2 < 9 && MoveJoueur2.iNbvie2 > 0)
					{
						MoveJoueur2.iNbvie2 += 20;
					}
					if (MoveJoueur2.iNbvie2 > 9)
					{
						MoveJoueur2.iNbvie2 = 9;
					}
				}
				
				if (gameObject.tag == "Player3")
				{
					if (MoveJoueur3.iNbvie3 < 9 && MoveJoueur3.iNbvie3 > 0)
					{
						MoveJoueur3.iNbvie3 += 20;
					}
					if (MoveJoueur3.iNbvie3 > 9)
					{
						MoveJoueur3.iNbvie3 = 9;
					}
				}

				if (gameObject.tag == "Player4")
				{
					if (MoveJoueur4.iNbvie4 < 9 && MoveJoueur4.iNbvie4 > 0)
					{
						MoveJoueur4.iNbvie4 += 20;
					}
					if (MoveJoueur4.iNbvie4 > 9)
					{
						MoveJoueur4.iNbvie4 = 9;
					}
				}
			}

			
			// This runs for every AddCoeur contact, even when no branch above matched (for example
			// NombreJoueur outside 2–4), so the heart is spent without effect.
			Destroy(coll.gameObject);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// Entering Sol sets the jump value to 2 and clears bJump and bDouble through the static
		// anim_Perso of the matching class. OnTriggerExit2D drops the value to 1 when the ground
		// is left.
		if (other.gameObject.tag == "Sol")
		{
			// Only NombreJoueur 2, 3 and 4 are handled, and each block covers just the tags up to
			// that count, so with 2 players a Player3-tagged object changes nothing here.
			if (InitialisationPerso.NombreJoueur == 2)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.Saut = 2;
					MoveJoueur.anim_Perso.SetBool("bJump", false);
					MoveJoueur.anim_Perso.SetBool("bDouble", false);
				}
				
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.SautJoueur2 = 2;
					MoveJoueur2.anim_Perso.SetBool("bJump", false);
					MoveJoueur2.anim_Perso.SetBool("bDouble", false);
				}
			}

			if (InitialisationPerso.NombreJoueur == 3)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.Saut = 2;
					MoveJoueur.anim_Perso.SetBool("bJump", false);
					MoveJoueur.anim_Perso.SetBool("bDouble", false);
				}
				
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.SautJoueur2 = 2;
					MoveJoueur2.anim_Perso.SetBool("bJump", false);
					MoveJoueur2.anim_Perso.SetBool("bDouble", false);
				}

				if (gameObject.tag == "Player3")
				{
					MoveJoueur3.SautJoueur3 = 2;
					MoveJoueur3.anim_Perso.SetBool("bJump", false);
					MoveJoueur3.anim_Perso.SetBool("bDouble", false);
				}
			}

			if (InitialisationPerso.NombreJoueur == 4)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.Saut = 2;
					MoveJoueur.anim_Perso.SetBool("bJump", false);
					MoveJoueur.anim_Perso.SetBool("bDouble", false);
				}
				
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.SautJoueur2 = 2;
					MoveJoueur2.anim_Perso.SetBool("bJump", false);
					MoveJoueur2.anim_Perso.SetBool("bDouble", false);
				}
				
				if (gameObject.tag == "Player3")
				{
					MoveJoueur3.SautJoueur3 = 2;
					MoveJoueur3.anim_Perso.SetBool("bJump", false);
					MoveJoueur3.anim_Perso.SetBool("bDouble", false);
				}

				if (gameObject.tag == "Player4")
				{
					MoveJoueur4.SautJoueur4 = 2;
					MoveJoueur4.anim_Perso.SetBool("bJump", false);
					MoveJoueur4.anim_Perso.SetBool("bDouble", false);
				}
			}
		}


		// Collisions avec les foudres

		if (other.gameObject.tag == "FoudreDroite")
		{
			// Each player's hit is gated on that player's own counter. A hit sets it to 1 and
			// Update lowers it by 0.1 per frame, so it must fall below 0 again: ten steps bring it
			// to roughly 0, and the next hit can land about ten or eleven frames later.
			if (MoveJoueur.delayimufoudre < 0)
			{
			if (gameObject.tag == "Player")
				{
					MoveJoueur.anim_Perso.SetBool("grilled", true);
					MoveJoueur.timej1grill = 1;
					MoveJoueur.delayimufoudre = 1;



					GetComponent<Rigidbody2D>().isKinematic = true;
					GetComponent<Rigidbody2D>().isKinematic = false;
					// FoudreDroite pushes the player left and up with (-300, 100); the sideways
					// part is six times that of Jump.
					GetComponent<Rigidbody2D>().AddForce(new Vector2(-300,100));
				}
			}

			if (MoveJoueur2.delayimufoudre < 0)
			{
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.anim_Perso.SetBool("grilled", true);
					MoveJoueur2.timej2grill = 1;
					MoveJoueur2.delayimufoudre = 1;
					
					GetComponent<Rigidbody2D>().isKinematic = true;
					GetComponent<Rigidbody2D>().isKinematic = false;
					GetComponent<Rigidbody2D>().AddForce(new Vector2(-300,100));
				}
			}

			// Player3 is checked only with more than 2 players and Player4 only with exactly 4,
			// while Player and Player2 are checked at any count.
			if (InitialisationPerso.NombreJoueur > 2)
			{
			if (MoveJoueur3.delayimufoudre < 0)
			{
				if (gameObject.tag == "Player3")
				{
					MoveJoueur3.anim_Perso.SetBool("grilled", true);
					MoveJoueur3.timej3grill = 1;
					MoveJoueur3.delayimufoudre = 1;
					
					GetComponent<Rigidbody2D>().isKinematic = true;
					GetComponent<Rigidbody2D>().isKinematic = false;
					GetComponent<Rigidbody2D>().AddForce(new Vector2(-300,100));
				}
			}
			}

			if (InitialisationPerso.NombreJoueur == 4)
			{
			if (MoveJoueur4.delayimufoudre < 0)
			{
				if (gameObject.tag == "Player4")
				{
					MoveJoueur4.anim_Perso.SetBool("grilled", true);
					MoveJoueur4.timej4grill = 1;
					MoveJoueur4.delayimufoudre = 1;
					
					GetComponent<Rigidbody2D>().isKinematic = true;
					GetComponent<Rigidbody2D>().isKinematic = false;
					GetComponent<Rigidbody2D>().AddForce(new Vector2(-300,100));
				}
			}
			}
		}

		// Same as FoudreDroite with the sideways push reversed: (300, 100) sends the player right.
		if (other.gameObject.tag == "FoudreGauche")
		{
			if (MoveJoueur.delayimufoudre < 0)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.anim_Perso.SetBool("grilled", true);
					MoveJoueur.timej1grill = 1;
					MoveJoueur.delayimufoudre = 1;
					
					
					GetComponent<Rigidbody2D>().isKinematic = true;
					GetComponent<Rigidbody2D>().isKinematic = false;
					GetComponent<Rigidbody2D>().AddForce(new Vector2(300,100));
				}
			}

			if (MoveJoueur2.delayimufoudre < 0)
			{
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.anim_Perso.SetBool("grilled", true);
					MoveJoueur2.timej2grill = 1;
					MoveJoueur2.delayimufoudre = 1;
					
					GetComponent<Rigidbody2D>().isKinematic = true;
					GetComponent<Rigidbody2D>().isKinematic = false;				
					GetComponent<Rigidbody2D>().AddForce(new Vector2(300,100));
				}
			}

			if (InitialisationPerso.NombreJoueur > 2)
			{
			if (MoveJoueur3.delayimufoudre < 0)
			{
				if (gameObject.tag == "Player3")
				{
					MoveJoueur3.anim_Perso.SetBool("grilled", true);
					MoveJoueur3.timej3grill = 1;
					MoveJoueur3.delayimufoudre = 1;
					
					GetComponent<Rigidbody2D>().isKinematic = true;
					GetComponent<Rigidbody2D>().isKinematic = false;				
					GetComponent<Rigidbody2D>().AddForce(new Vector2(300,100));
				}
			}
			}

			if (InitialisationPerso.NombreJoueur == 4)
			{
			if (MoveJoueur4.delayimufoudre < 0)
			{
				if (gameObject.tag == "Player4")
				{
					MoveJoueur4.anim_Perso.SetBool("grilled", true);
					MoveJoueur4.timej4grill = 1;
					MoveJoueur4.delayimufoudre = 1;
					
					GetComponent<Rigidbody2D>().isKinematic = true;
					GetComponent<Rigidbody2D>().isKinematic = false;				
					GetComponent<Rigidbody2D>().AddForce(new Vector2(300,100));
				}
			}
			}
		}

		// A barrel acts as a bounce and as ground at once. It adds Jump to this body for any tag
		// or player count, and for a matching player it resets the jump value to 2 and the
		// animator flags as Sol does.
		if (other.gameObject.tag == "Tonneau")
		{
			GetComponent<Rigidbody2D>().AddForce(Jump);

			if (InitialisationPerso.NombreJoueur == 2)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.Saut = 2;
					MoveJoueur.anim_Perso.SetBool("bJump", false);
					MoveJoueur.anim_Perso.SetBool("bDouble", false);
				}
				
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.SautJoueur2 = 2;
					MoveJoueur2.anim_Perso.SetBool("bJump", false);
					MoveJoueur2.anim_Perso.SetBool("bDouble", false);
				}
			}

			if (InitialisationPerso.NombreJoueur == 3)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.Saut = 2;
					MoveJoueur.anim_Perso.SetBool("bJump", false);
					MoveJoueur.anim_Perso.SetBool("bDouble", false);
				}
				
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.SautJoueur2 = 2;
					MoveJoueur2.anim_Perso.SetBool("bJump", false);
					MoveJoueur2.anim_Perso.SetBool("bDouble", false);
				}

				if (gameObject.tag == "Player3")
				{
					MoveJoueur3.SautJoueur3 = 2;
					MoveJoueur3.anim_Perso.SetBool("bJump", false);
					MoveJoueur3.anim_Perso.SetBool("bDouble", false);
				}
			}

			if (InitialisationPerso.NombreJoueur == 4)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.Saut = 2;
					MoveJoueur.anim_Perso.SetBool("bJump", false);
					MoveJoueur.anim_Perso.SetBool("bDouble", false);
				}
				
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.SautJoueur2 = 2;
					MoveJoueur2.anim_Perso.SetBool("bJump", false);
					MoveJoueur2.anim_Perso.SetBool("bDouble", false);
				}
				
				if (gameObject.tag == "Player3")
				{
					MoveJoueur3.SautJoueur3 = 2;
					MoveJoueur3.anim_Perso.SetBool("bJump", false);
					MoveJoueur3.anim_Perso.SetBool("bDouble", false);
				}

				if (gameObject.tag == "Player4")
				{
					MoveJoueur4.SautJoueur4 = 2;
					MoveJoueur4.anim_Perso.SetBool("bJump", false);
					MoveJoueur4.anim_Perso.SetBool("bDouble", false);
				}
			}
		}

	}

	/// <summary>
	/// Leaving Sol or Tonneau lowers the jump value from 2 to 1 for the matching tag, with the same
	/// NombreJoueur gating as on entry.
	/// </summary>
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "Sol")
		{
			if (InitialisationPerso.NombreJoueur == 2)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.Saut = 1;
				}
				
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.SautJoueur2 = 1;
				}
			}


			if (InitialisationPerso.NombreJoueur == 3)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.Saut = 1;
				}
				
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.SautJoueur2 = 1;
				}
				
				if (gameObject.tag == "Player3")
				{
					MoveJoueur3.SautJoueur3 = 1;
				}
			}

			if (InitialisationPerso.NombreJoueur == 4)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.Saut = 1;
				}
				
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.SautJoueur2 = 1;
				}
				
				if (gameObject.tag == "Player3")
				{
					MoveJoueur3.SautJoueur3 = 1;
				}

				if (gameObject.tag == "Player4")
				{
					MoveJoueur4.SautJoueur4 = 1;
				}
			}
		}

		// Leaving a barrel adds Jump once more, so passing through one pushes the body twice: (50,
		// 50) on entry and (50, 50) on exit.
		if (other.gameObject.tag == "Tonneau")
		{
			GetComponent<Rigidbody2D>().AddForce(Jump);

			if (InitialisationPerso.NombreJoueur == 2)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.Saut = 1;
				}
				
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.SautJoueur2 = 1;
				}
			}
			
			if (InitialisationPerso.NombreJoueur == 3)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.Saut = 1;
				}
				
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.SautJoueur2 = 1;
				}
				
				if (gameObject.tag == "Player3")
				{
					MoveJoueur3.SautJoueur3 = 1;
				}
			}
			
			if (InitialisationPerso.NombreJoueur == 4)
			{
				if (gameObject.tag == "Player")
				{
					MoveJoueur.Saut = 1;
				}
				
				if (gameObject.tag == "Player2")
				{
					MoveJoueur2.SautJoueur2 = 1;
				}
				
				if (gameObject.tag == "Player3")
				{
					MoveJoueur3.SautJoueur3 = 1;
				}

				if (gameObject.tag == "Player4")
				{
					MoveJoueur4.SautJoueur4 = 1;
				}
			}
		}
	}
}
