/*
 * Runs player four's attack with the same countdown used by the other players. A press of Jump4 or
 * the X key sets the static Delay4 to 1. It is honoured only while bAttak is off and Loading4 is
 * true. Each frame Update lowers Delay4 by 0.1, and the strike resolves when the value lies
 * between 0.1 and 0.2. On that frame players one, two and three are each tested for a melee hit,
 * and player two is skipped in two-versus-two mode. When no hit lands, a projectile is fired along
 * MoveJoueur4.Shoot_RotateJoueur4.
 */
using UnityEngine;

/// <summary>
/// Player four's attack. It reads its facing from MoveJoueur4.Shoot_RotateJoueur4.
/// </summary>
public class Shoot4 : MonoBehaviour {
	/// <summary>
	/// Projectile prefab. It needs a Rigidbody2D, because the firing code sets its velocity.
	/// </summary>
	public Transform createprefab;
	/// <summary>
	/// Melee effect prefab, spawned once for each opponent hit.
	/// </summary>
	public Transform createprefabCac;
	/// <summary>
	/// Static timer shared by Shoot4 instances. It is separate from the timers in Shoot2 and Shoot3.
	/// </summary>
	public static float Delay4;
	private Animator anim_Perso;
	/// <summary>
	/// Set outside this class. Presses start nothing while it is false.
	/// </summary>
	public static bool Loading4;
	public float fSpeed = 2000F;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Fetched every frame before use, so Gestion_Anm_Shoot always has an animator to write to.
		anim_Perso = GetComponent<Animator>();
		// The per-frame step is not scaled by time. After a press the value nears 0.2 and 0.1 on
		// the eighth and ninth frames.
		Delay4 -= 0.1f;
        bool Tirnormal = true;
        // The window is one step wide, so about one frame per countdown lands inside it.
        if (Delay4 > 0.1f && Delay4 < 0.2f)
        {
            // Player one is an opponent in both modes. Shoot.distance squares the gap, so a value
            // under 4 means within 2 units on that axis.
            if (Shoot.distance(MoveJoueur4.Posx, MoveJoueur.Posx) < 4 && Shoot.distance(MoveJoueur4.Posy, MoveJoueur.Posy) < 4)
            {
                // Rotation 1 means facing right, so the target must be to the right. The effect
                // spawns one unit right and is mirrored.
                if (MoveJoueur4.Posx < MoveJoueur.Posx&& MoveJoueur4.Shoot_RotateJoueur4 == 1)
                {
                Transform bouleut = Instantiate(createprefabCac);
                bouleut.position = new Vector3(this.transform.position.x + 1, this.transform.position.y, transform.position.z);
                bouleut.GetComponent<Transform>().localScale = new Vector2(-1, 1);
                Tirnormal = false;
                // Takes 2 from player one's static life count, sets its damage flag, zeroes
                // Delay_Imu and sets iRepoussement to 1, a hit from the left.
                MoveJoueur.iNbvie -= 2;
                MoveJoueur.Statue_Damage = true;
                MoveJoueur.Delay_Imu = 0;
                MoveJoueur.iRepoussement = 1;
                }
                else if (MoveJoueur4.Posx > MoveJoueur.Posx && MoveJoueur4.Shoot_RotateJoueur4 != 1)
                {
                    Transform bouleut = Instantiate(createprefabCac);
                    bouleut.position = new Vector3(this.transform.position.x - 1, this.transform.position.y, transform.position.z);
                    Tirnormal = false;
                    MoveJoueur.iNbvie -= 2;
                    MoveJoueur.Statue_Damage = true;
                    MoveJoueur.Delay_Imu = 0;
                    MoveJoueur.iRepoussement = 2;
                }
                else
                {
                    Tirnormal = true;
                }

            }

            // Player two is skipped in two-versus-two mode, pairing players two and four.
            if (Shoot.distance(MoveJoueur4.Posx, MoveJoueur2.Posx) < 4 && Shoot.distance(MoveJoueur4.Posy, MoveJoueur2.Posy) < 4 && !InitialisationPerso.DeuxVsDeux)
                {
                    if (MoveJoueur4.Posx < MoveJoueur2.Posx && MoveJoueur4.Shoot_RotateJoueur4 == 1)
                    {
                    Transform bouleut = Instantiate(createprefabCac);
                    bouleut.position = new Vector3(this.transform.position.x + 1, this.transform.position.y, transform.position.z);
                    bouleut.GetComponent<Transform>().localScale = new Vector2(-1, 1);
                    Tirnormal = false;
                    MoveJoueur2.iNbvie2 -= 2;
                    MoveJoueur2.Statue_Damagej2 = true;
                    MoveJoueur2.Delay_Imuj2 = 0;
                    MoveJoueur2.iRepoussement = 1;
                }
                    else if (MoveJoueur4.Posx > MoveJoueur2.Posx && MoveJoueur4.Shoot_RotateJoueur4 != 1)
                    {
                        Transform bouleut = Instantiate(createprefabCac);
                        bouleut.position = new Vector3(this.transform.position.x - 1, this.transform.position.y, transform.position.z);
                        Tirnormal = false;
                        MoveJoueur2.iNbvie2 -= 2;
                        MoveJoueur2.Statue_Damagej2 = true;
                        MoveJoueur2.Delay_Imuj2 = 0;
                        MoveJoueur2.iRepoussement = 2;
                    }
            }

            // Player three is checked in both modes. A strike can hit several players on the same
            // frame.
            if(Shoot.distance(MoveJoueur4.Posx, MoveJoueur3.Posx) < 4 && Shoot.distance(MoveJoueur4.Posy, MoveJoueur3.Posy) < 4)
            {
                if (MoveJoueur4.Posx < MoveJoueur3.Posx && MoveJoueur4.Shoot_RotateJoueur4 == 1)
                {
                    Transform bouleut = Instantiate(createprefabCac);
                    bouleut.position = new Vector3(this.transform.position.x + 1, this.transform.position.y, transform.position.z);
                    bouleut.GetComponent<Transform>().localScale = new Vector2(-1, 1);
                    Tirnormal = false;
                    MoveJoueur3.iNbvie3 -= 2;
                    MoveJoueur3.Statue_Damagej3 = true;
                    MoveJoueur3.Delay_Imuj3 = 0;
                    MoveJoueur3.iRepoussement = 1;
                }
                else if (MoveJoueur4.Posx > MoveJoueur3.Posx && MoveJoueur4.Shoot_RotateJoueur4 != 1)
                {
                    Transform bouleut = Instantiate(createprefabCac);
                    bouleut.position = new Vector3(this.transform.position.x - 1, this.transform.position.y, transform.position.z);
                    Tirnormal = false;
                    MoveJoueur3.iNbvie3 -= 2;
                    MoveJoueur3.Statue_Damagej3 = true;
                    MoveJoueur3.Delay_Imuj3 = 0;
                    MoveJoueur3.iRepoussement = 2;
                }
            }

            // Fires only if no melee hit cleared Tirnormal. A strike either hits or shoots.
            if (Tirnormal == true)
            { 
			Transform go2 = Instantiate(createprefab);
				
				// Rotation values 1, 2 and 3 give right, left and up at speed 30. Only the right
				// shot is mirrored.
				if (MoveJoueur4.Shoot_RotateJoueur4 == 1) {
					
					go2.position = new Vector3 (this.transform.position.x + 1, this.transform.position.y, transform.position.z);
					go2.GetComponent<Rigidbody2D> ().velocity = new Vector2 (30, 0);
					go2.GetComponent<Transform> ().localScale = new Vector2 (-1, 1);
				}
				if (MoveJoueur4.Shoot_RotateJoueur4 == 2) {
					
					go2.position = new Vector3 (this.transform.position.x - 1, this.transform.position.y, transform.position.z);
					go2.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-30, 0);
				}
				// For rotation values outside 1 to 3, the copy keeps the prefab's own position and
				// velocity.
				if (MoveJoueur4.Shoot_RotateJoueur4 == 3) {
					
					go2.position = new Vector3 (this.transform.position.x, this.transform.position.y + 1, transform.position.z);
					go2.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 30);
				}
			}

		}
		// Read before the input check, so presses during a running attack animation are ignored.
		bool Statue_Anim = anim_Perso.GetBool ("bAttak");
		// A press also turns bBlock off before the attack starts.
		if (Input.GetButtonDown ("Jump4")||Input.GetKeyDown("x"))
        {
			if(Statue_Anim == false){
				if (Loading4 == true) {
					anim_Perso.SetBool ("bBlock", false);
					// Restarts the countdown. The animation clears once Delay4 goes below -0.6.
					Delay4 = 1;

					Gestion_Anm_Shoot (true);
				}
			}
		}
		// Reached about 17 frames after a press. It then keeps bAttak off on every idle frame,
		// which allows the next press.
		if (Delay4 < -0.6) {
			Gestion_Anm_Shoot (false);
		}
	}
	/// <summary>
	/// Writes bAttak on the animator fetched at the top of Update.
	/// </summary>
	void Gestion_Anm_Shoot(bool State){
		anim_Perso.SetBool ("bAttak", State);
	}
}
