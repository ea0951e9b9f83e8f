/*
 * Runs player two's attack with the same countdown scheme as player one. A press of Jump2 or
 * Return sets the static Delay2 to 1 and raises bAttak, and each frame lowers Delay2 by 0.1. When
 * Delay2 lies between 0.1 and 0.2, about eight or nine frames after the press, players one, three
 * and four are each tested for a melee hit. Player four is skipped in two-versus-two mode. Hits
 * write the target's static MoveJoueur fields. When none lands, a projectile is fired along
 * MoveJoueur2.Shoot_RotateJoueur2.
 */
using UnityEngine;

public class Shoot2 : MonoBehaviour {
	/// <summary>
	/// Projectile prefab. It needs a Rigidbody2D, because its velocity is set when fired.
	/// </summary>
	public Transform createprefab;
	/// <summary>
	/// Melee effect prefab, spawned once per opponent hit.
	/// </summary>
	public Transform createprefabCac;
	/// <summary>
	/// Static countdown shared by all Shoot2 instances. It has no floor and keeps falling while
	/// idle.
	/// </summary>
	public static float Delay2;
	private Animator anim_Perso;
	/// <summary>
	/// Set outside this class. Presses are ignored while it is false.
	/// </summary>
	public static bool Loading2;
	public float fSpeed = 2000F;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Fetched each frame before use, so Gestion_Anm_Shoot always has an animator.
		anim_Perso = GetComponent<Animator>();
		// Per-frame step, not time-scaled. After a press the value passes 0.9, 0.8 and so on,
		// nearing 0.2 and 0.1 on the eighth and ninth frames.
		Delay2 -= 0.1f;
        bool Tirnormal = true;
        // This window is one step wide, so about one frame per countdown lands in it. It is two
        // steps later than player one's window of 0.3 to 0.4.
        if (Delay2 > 0.1f && Delay2 < 0.2f)
        {
            // Player one is an opponent in both modes, so there is no team check. The
            // squared-distance test means within 2 units on each axis.
            if (Shoot.distance(MoveJoueur2.Posx, MoveJoueur.Posx) < 4 && Shoot.distance(MoveJoueur2.Posy, MoveJoueur.Posy) < 4)
            {
                // Rotation 1 means facing right, so the target must lie to the right. The effect
                // spawns one unit right and is mirrored.
                if (MoveJoueur2.Posx < MoveJoueur.Posx&& MoveJoueur2.Shoot_RotateJoueur2 == 1)
                {
                Transform bouleut = Instantiate(createprefabCac);
                bouleut.position = new Vector3(this.transform.position.x + 1, this.transform.position.y, transform.position.z);
                bouleut.GetComponent<Transform>().localScale = new Vector2(-1, 1);
                Tirnormal = false;
                // Takes 2 from player one's static life count, sets its damage flag, zeroes
                // Delay_Imu and sets iRepoussement to 1, meaning hit from the left.
                MoveJoueur.iNbvie -= 2;
                MoveJoueur.Statue_Damage = true;
                MoveJoueur.Delay_Imu = 0;
                MoveJoueur.iRepoussement = 1;
                }
                else if (MoveJoueur2.Posx > MoveJoueur.Posx && MoveJoueur2.Shoot_RotateJoueur2 != 1)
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

                // Player three is an opponent in both modes and has no team check.
                if (Shoot.distance(MoveJoueur2.Posx, MoveJoueur3.Posx) < 4 && Shoot.distance(MoveJoueur2.Posy, MoveJoueur3.Posy) < 4)
                {
                    if (MoveJoueur2.Posx < MoveJoueur3.Posx && MoveJoueur2.Shoot_RotateJoueur2 == 1)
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
                    else if (MoveJoueur2.Posx > MoveJoueur3.Posx && MoveJoueur2.Shoot_RotateJoueur2 != 1)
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

            // Player four is skipped in two-versus-two mode, which makes players two and four a
            // team.
            if(Shoot.distance(MoveJoueur2.Posx, MoveJoueur4.Posx) < 4 && Shoot.distance(MoveJoueur2.Posy, MoveJoueur4.Posy) < 4 && !InitialisationPerso.DeuxVsDeux)
            {
                if (MoveJoueur2.Posx < MoveJoueur4.Posx&& MoveJoueur2.Shoot_RotateJoueur2 == 1)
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
                else if (MoveJoueur2.Posx > MoveJoueur4.Posx && MoveJoueur2.Shoot_RotateJoueur2 != 1)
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



            // Runs only if no melee check cleared Tirnormal. A strike therefore either hits every
            // opponent in range or shoots, never both.
            if (Tirnormal == true)
            { 
			Transform go2 = Instantiate(createprefab);
				
				// Right-facing shots spawn one unit right, move at +30 on x and are mirrored.
				// Rotation values outside 1 to 3 leave the prefab's own position and velocity.
				if (MoveJoueur2.Shoot_RotateJoueur2 == 1) {
					
					go2.position = new Vector3 (this.transform.position.x + 1, this.transform.position.y, transform.position.z);
					go2.GetComponent<Rigidbody2D> ().velocity = new Vector2 (30, 0);
					go2.GetComponent<Transform> ().localScale = new Vector2 (-1, 1);
				}
				if (MoveJoueur2.Shoot_RotateJoueur2 == 2) {
					
					go2.position = new Vector3 (this.transform.position.x - 1, this.transform.position.y, transform.position.z);
					go2.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-30, 0);
				}
				if (MoveJoueur2.Shoot_RotateJoueur2 == 3) {
					
					go2.position = new Vector3 (this.transform.position.x, this.transform.position.y + 1, transform.position.z);
					go2.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 30);
				}
			}

		}
		// A press counts only when no attack animation is running and Loading2 is true.
		bool Statue_Anim = anim_Perso.GetBool ("bAttak");
		if (Input.GetButtonDown ("Jump2")||Input.GetKeyDown("return"))
        {
			if(Statue_Anim == false){
				if (Loading2 == true) {
					anim_Perso.SetBool ("bBlock", false);
					// Set after the window check, so the strike resolves on a later frame, not on
					// this one.
					Delay2 = 1;

					Gestion_Anm_Shoot (true);
				}
			}
		}
		// Reached about 17 frames after a press. From then on it clears bAttak every idle frame,
		// which reopens the input.
		if (Delay2 < -0.6) {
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
