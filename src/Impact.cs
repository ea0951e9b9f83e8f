/*
 * Resolves hits for a projectile in a fight of two to four players. When this object is tagged
 * Bullet, touching Tonneau, Sol, Foudre, another Bullet or any player tag destroys it. A hit on a
 * player reads the static MoveJoueur class picked by that player's tag. If the player is blocking
 * or still immune, nothing else happens. Otherwise the player loses a life, is flagged damaged and
 * has its immunity timer reset, and one of three effect prefabs appears where the bullet was.
 */
using UnityEngine;

public class Impact : MonoBehaviour {
	public Transform createprefabPaf;
	public Transform createprefabPow;
	public Transform createprefabBow;
	
	/// <summary>
	/// Number of the shooter, 1 to 4. Start reads it once and only in two-against-two mode, so it
	/// has to be set by then. Any other value adds no per-bullet ignore.
	/// </summary>
	public int NumJoueurShoot;

	/// <summary>
	/// Layers 9/10 and 9/11 are left to collide: an ignore between layers is global and would hold
	/// for every bullet in flight, so the team's own players are passed per bullet instead.
	/// </summary>
	void Start () 
	{
		Physics2D.IgnoreLayerCollision (9, 10, false);
		Physics2D.IgnoreLayerCollision (9, 11, false);
		// In two-against-two, a bullet from players 1 or 3 passes players 1 and 3, and one from 2
		// or 4 passes players 2 and 4. The ignore holds for this bullet alone, so bullets of both
		// teams can be in flight at once.
		if (InitialisationPerso.DeuxVsDeux == true) 
		{
			if (NumJoueurShoot == 1 || NumJoueurShoot ==3 )
			{
				Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.FindWithTag("Player").GetComponent<Collider2D>());
				Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.FindWithTag("Player3").GetComponent<Collider2D>());
			}
			else if (NumJoueurShoot == 2 || NumJoueurShoot ==4)
			{
				Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.FindWithTag("Player2").GetComponent<Collider2D>());
				Physics2D.IgnoreCollision(GetComponent<Collider2D>(), GameObject.FindWithTag("Player4").GetComponent<Collider2D>());
			}
		}
	}
	
	void Update ()
	{
		// Applied every frame. Unlike the per-bullet ignores in Start, this turns off collisions
		// between layers 8 and 9 for every object on them.
		Physics2D.IgnoreLayerCollision(8,9);
	}

	void  OnCollisionEnter2D (Collision2D coll) 
	{
		// True when the hit player blocks or is still immune. It skips the damage and the effect,
		// but the bullet is destroyed either way.
		bool BoolBlock = false;


		// With any other tag on this object, no hit is handled at all.
		if (transform.gameObject.tag == "Bullet") 
		{
			// Scenery tags just end the bullet. Destroy is deferred to the end of the frame, so
			// the checks below still run but cannot match a different tag.
			if (coll.gameObject.tag == "Tonneau") 
			{
				Destroy(gameObject);	
			}
			
			if (coll.gameObject.tag == "Sol") 
			{
				Destroy(gameObject);	
			}
			if (coll.gameObject.tag == "Foudre") 
			{
				Destroy(gameObject);	
			}

			// Each player count has its own branch, so a tag beyond that count is neither blocked
			// nor damaged. For example, with two players a hit on Player3 still spawns an effect
			// and destroys the bullet.
			if (coll.gameObject.tag == "Player" || coll.gameObject.tag == "Player2" || coll.gameObject.tag == "Player3" || coll.gameObject.tag == "Player4") 
			{
				if (InitialisationPerso.NombreJoueur == 2)
				{
						
					
						// A hit sets this timer to 0 below, which is above -0.3, so later hits
						// count as blocked for as long as the timer stays above -0.3. The bBlock
						// animator flag blocks whatever the timer holds.
						if (coll.gameObject.tag == "Player" && (MoveJoueur.Delay_Imu > -0.3f || MoveJoueur.anim_Perso.GetBool("bBlock") == true))
						{
							// Both assignments run in one call, so the body ends non-kinematic
							// whatever it was before.
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
							BoolBlock = true;
						}
						else if (coll.gameObject.tag == "Player2" && (MoveJoueur2.Delay_Imuj2 > -0.3f || MoveJoueur2.anim_Perso.GetBool("bBlock") == true))
						{
							BoolBlock = true;
							
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
						}

				}
				
				if (InitialisationPerso.NombreJoueur == 3)
				{
						
						if (coll.gameObject.tag == "Player" && (MoveJoueur.Delay_Imu > -0.3f || MoveJoueur.anim_Perso.GetBool("bBlock") == true))
						{
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
							BoolBlock = true;
						}
						else if (coll.gameObject.tag == "Player2" && (MoveJoueur2.Delay_Imuj2 > -0.3f || MoveJoueur2.anim_Perso.GetBool("bBlock") == true))
						{
							BoolBlock = true;
							
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
						}
						else if (coll.gameObject.tag == "Player3" && (MoveJoueur3.Delay_Imuj3 > -0.3f || MoveJoueur3.anim_Perso.GetBool("bBlock") == true))
						{
							BoolBlock = true;
							
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
						}
					
				}
				
				
				if (InitialisationPerso.NombreJoueur == 4)
				{

						if (coll.gameObject.tag == "Player" && (MoveJoueur.Delay_Imu > -0.3f || MoveJoueur.anim_Perso.GetBool("bBlock") == true))
						{
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
							BoolBlock = true;
						}
						else if (coll.gameObject.tag == "Player2" && (MoveJoueur2.Delay_Imuj2 > -0.3f || MoveJoueur2.anim_Perso.GetBool("bBlock") == true))
						{
							BoolBlock = true;
							
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
						}
						else if (coll.gameObject.tag == "Player3" && (MoveJoueur3.Delay_Imuj3 > -0.3f || MoveJoueur3.anim_Perso.GetBool("bBlock") == true))
						{
							BoolBlock = true;
							
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
						}
						else if (coll.gameObject.tag == "Player4" && (MoveJoueur4.Delay_Imuj4 > -0.3f || MoveJoueur4.anim_Perso.GetBool("bBlock") == true))
						{
							BoolBlock = true;
							
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
							coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
						}

				}

				if ( BoolBlock == false)
				{

						if (InitialisationPerso.NombreJoueur == 2)
						{
							if (coll.gameObject.tag == "Player") 
							{
								// Lives are lowered here with no lower bound. Lifeplayer stops
								// changing its sprite once a count reaches 0.
								MoveJoueur.iNbvie --;
								MoveJoueur.Statue_Damage = true;
								MoveJoueur.Delay_Imu = 0.0f;
							}
							else if (coll.gameObject.tag == "Player2") 
							{
								MoveJoueur2.iNbvie2 --;
								MoveJoueur2.Statue_Damagej2 = true;
								MoveJoueur2.Delay_Imuj2 = 0.0f;
							}
						}
						if (InitialisationPerso.NombreJoueur == 3)
						{
							if (coll.gameObject.tag == "Player") 
							{
								MoveJoueur.iNbvie --;
								MoveJoueur.Statue_Damage = true;
								MoveJoueur.Delay_Imu = 0.0f;
							}
							else if (coll.gameObject.tag == "Player2") 
							{
								MoveJoueur2.iNbvie2 --;
								MoveJoueur2.Statue_Damagej2 = true;
								MoveJoueur2.Delay_Imuj2 = 0.0f;
							}
							else if (coll.gameObject.tag == "Player3") 
							{
								MoveJoueur3.iNbvie3 --;
								MoveJoueur3.Statue_Damagej3 = true;
								MoveJoueur3.Delay_Imuj3 = 0.0f;
							}
						}
						if (InitialisationPerso.NombreJoueur == 4)
						{
							if (coll.gameObject.tag == "Player") 
							{
								MoveJoueur.iNbvie --;
								MoveJoueur.Statue_Damage = true;
								MoveJoueur.Delay_Imu = 0.0f;
							}
							else if (coll.gameObject.tag == "Player2") 
							{
								MoveJoueur2.iNbvie2 --;
								MoveJoueur2.Statue_Damagej2 = true;
								MoveJoueur2.Delay_Imuj2 = 0.0f;
							}
							else if (coll.gameObject.tag == "Player3") 
							{
								MoveJoueur3.iNbvie3 --;
								MoveJoueur3.Statue_Damagej3 = true;
								MoveJoueur3.Delay_Imuj3 = 0.0f;
							}
							else if (coll.gameObject.tag == "Player4") 
							{
								MoveJoueur4.iNbvie4 --;
								MoveJoueur4.Statue_Damagej4 = true;
								MoveJoueur4.Delay_Imuj4 = 0.0f;
							}

						}
						
						// The int overload of Random.Range excludes its upper bound, so Randoma is
						// 0, 1 or 2, each with one chance in three: Pow, Paf or Bow.
						int Randoma = Random.Range(0,3);
						
						if (Randoma == 0)
						{
							Transform prefab1;
							prefab1 = Instantiate(createprefabPow);
							// The effect takes the bullet's position at impact. It is a new
							// instance that the bullet keeps no reference to.
							prefab1.position=new Vector3(transform.position.x,transform.position.y, transform.position.z );
	
						}
						else if (Randoma == 1)
						{
							Transform prefab2;
							prefab2 = Instantiate(createprefabPaf);
							prefab2.position=new Vector3(transform.position.x,transform.position.y, transform.position.z );
						}
						else 
						{
							Transform prefab3;
							prefab3 = Instantiate(createprefabBow);
							prefab3.position=new Vector3(transform.position.x,transform.position.y, transform.position.z );
						}
			
				}
				// Reached for every player tag, blocked or not, so no bullet outlives touching a
				// player.
				Destroy(gameObject);		
			}

			// Only this bullet is destroyed here. The other one is left to its own collision
			// handler.
			if (coll.gameObject.tag == "Bullet") 
			{
				Destroy(gameObject);	
			}
		}
	}	
}
