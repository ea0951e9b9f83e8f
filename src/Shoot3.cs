/*
 * Runs player three's attack with the countdown scheme shared by the other attack scripts. A press
 * of Jump3 or the U key sets the static Delay3 to 1. It is allowed only while bAttak is off and
 * Loading3 is on. Update lowers Delay3 by 0.1 each frame and resolves the strike once the value
 * sits between 0.1 and 0.2. Players one, two and four are each tested with Shoot.distance, and
 * player one is skipped in two-versus-two mode. If nobody is hit, a projectile follows
 * MoveJoueur3.Shoot_RotateJoueur3. bAttak is turned off once Delay3 drops below -0.6.
 */
using UnityEngine;

/// <summary>
/// Player three's attack. It keeps its own static Delay3 and Loading3.
/// </summary>
public class Shoot3 : MonoBehaviour {
	/// <summary>
	/// Projectile prefab. It must have a Rigidbody2D, because the firing code sets its velocity.
	/// </summary>
	public Transform createprefab;
	/// <summary>
	/// Melee effect prefab. One copy is spawned per opponent hit.
	/// </summary>
	public Transform createprefabCac;
	/// <summary>
	/// Static and shared across Shoot3 instances. It is independent of Shoot2.Delay2.
	/// </summary>
	public static float Delay3;
	/// <summary>
	/// Reassigned at the start of every Update, before any read.
	/// </summary>
	private Animator anim_Perso;
	/// <summary>
	/// Set outside this class. A press starts an attack only while it is true.
	/// </summary>
	public static bool Loading3;
	public float fSpeed = 2000F;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Fetched each frame, so Gestion_Anm_Shoot always acts on this object's animator.
		anim_Perso = GetComponent<Animator>();
		// Lowered before the window check and the input check. The press frame itself writes 1
		// afterwards, so counting starts on the next frame.
		Delay3 -= 0.1f;
        bool Tirnormal = true;
        // The hit resolves while Delay3 is between 0.1 and 0.2, about 8 to 9 frames after the
        // press.
        if (Delay3 > 0.1f && Delay3 < 0.2f)
        {
            // Player one is skipped in two-versus-two mode, so players one and three share a team
            // there. The test passes when both axes are within 2 units.
            if (Shoot.distance(MoveJoueur3.Posx, MoveJoueur.Posx) < 4 && Shoot.distance(MoveJoueur3.Posy, MoveJoueur.Posy) < 4 && !InitialisationPerso.DeuxVsDeux)
            {
                // Rotation 1 means facing right, so the target must be to the right. The effect
                // spawns one unit right and is mirrored by the -1 x scale.
                if (MoveJoueur3.Posx < MoveJoueur.Posx&& MoveJoueur3.Shoot_RotateJoueur3 == 1)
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
                else if (MoveJoueur3.Posx > MoveJoueur.Posx && MoveJoueur3.Shoot_RotateJoueur3 != 1)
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

            // Player two is an opponent in both modes, so it has no team check.
            if (Shoot.distance(MoveJoueur3.Posx, MoveJoueur2.Posx) < 4 && Shoot.distance(MoveJoueur3.Posy, MoveJoueur2.Posy) < 4)
                {
                    if (MoveJoueur3.Posx < MoveJoueur2.Posx && MoveJoueur3.Shoot_RotateJoueur3 == 1)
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
                    else if (MoveJoueur3.Posx > MoveJoueur2.Posx && MoveJoueur3.Shoot_RotateJoueur3 != 1)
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

            // Player four is checked in both modes. One strike can hit several players, and each
            // hit spawns its own effect.
            if(Shoot.distance(MoveJoueur3.Posx, MoveJoueur4.Posx) < 4 && Shoot.distance(MoveJoueur3.Posy, MoveJoueur4.Posy) < 4)
            {
                if (MoveJoueur3.Posx < MoveJoueur4.Posx && MoveJoueur3.Shoot_RotateJoueur3 == 1)
                {
                    Transform bouleut = Instantiate(createprefabCac);
                    bouleut.position = new Vector3(this.transform.position.x + 1, this.transform.position.y, transform.position.z);
                    bouleut.GetComponent<Transform>().localScale = new Vector2(-1, 1);
                    Tirnormal = false;
                    MoveJoueur4.iNbvie4 -= 2;
                    MoveJoueur4.Statue_Damagej4 = true;
                    MoveJoueur4.Delay_Imuj4 = 0;
                    MoveJoueur4.iRepoussement = 1;
                }
                else if (MoveJoueur3.Posx > MoveJoueur4.Posx && MoveJoueur3.Shoot_RotateJoueur3 != 1)
                {
                    Transform bouleut = Instantiate(createprefabCac);
                    bouleut.position = new Vector3(this.transform.position.x - 1, this.transform.position.y, transform.position.z);
                    Tirnormal = false;
                    MoveJoueur4.iNbvie4 -= 2;
                    MoveJoueur4.Statue_Damagej4 = true;
                    MoveJoueur4.Delay_Imuj4 = 0;
                    MoveJoueur4.iRepoussement = 2;
                }
            }

			// A projectile is fired when no check set the flag false. Speed is 30 in the facing
			// direction.
			if (Tirnormal == true)
            { 
			Transform go2 = Instantiate(createprefab);
				
				// The right-facing shot moves at +30 on x and is mirrored by the -1 x scale.
				if (MoveJoueur3.Shoot_RotateJoueur3 == 1) {
					
					go2.position = new Vector3 (this.transform.position.x + 1, this.transform.position.y, transform.position.z);
					go2.GetComponent<Rigidbody2D> ().velocity = new Vector2 (30, 0);
					go2.GetComponent<Transform> ().localScale = new Vector2 (-1, 1);
				}
				// The left shot spawns 0.8 units out, while the other directions use 1 unit.
				if (MoveJoueur3.Shoot_RotateJoueur3 == 2) {
					
					go2.position = new Vector3 (this.transform.position.x - 0.8f , this.transform.position.y, transform.position.z);
					go2.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-30, 0);
				}
				// The upward shot spawns one unit above. Rotation values outside 1 to 3 leave the
				// copy at the prefab's own position and velocity.
				if (MoveJoueur3.Shoot_RotateJoueur3 == 3) {
					
					go2.position = new Vector3 (this.transform.position.x, this.transform.position.y + 1, transform.position.z);
					go2.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 30);
				}
			}

		}
		// Read before the input check, so a press made while the attack animation runs is ignored.
		bool Statue_Anim = anim_Perso.GetBool ("bAttak");
		if (Input.GetButtonDown ("Jump3")||Input.GetKeyDown("u"))
        {
			if(Statue_Anim == false){
				if (Loading3 == true) {
					anim_Perso.SetBool ("bBlock", false);
					// Restarts the countdown. The attack animation ends after Delay3 falls below
					// -0.6.
					Delay3 = 1;

					Gestion_Anm_Shoot (true);
				}
			}
		}
		// Reached about 17 frames after a press, since 1 − 1.7 = −0.7. It then runs on every idle
		// frame and keeps bAttak off.
		if (Delay3 < -0.6) {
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
