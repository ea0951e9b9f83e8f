/*
 * Runs player one's attack, one button press at a time. A press sets the shared static Delay to 1
 * and turns on the animator's bAttak flag. Update then lowers Delay by 0.1 each frame, and the
 * strike resolves on the frame where Delay sits between 0.3 and 0.4, about six or seven frames
 * after the press. On that frame, each opponent within 2 units on both axes and on the side player
 * one is turned toward takes a melee hit, which changes its static MoveJoueur fields. If nobody is
 * hit, a projectile is fired instead. The static distance helper here is also called by the other
 * players' attack scripts.
 */
using UnityEngine;

public class Shoot : MonoBehaviour {
	/// <summary>
	/// Projectile prefab. It needs a Rigidbody2D, because the firing code sets its velocity.
	/// </summary>
	public Transform createprefab;
	/// <summary>
	/// Melee effect prefab. One copy is spawned for each opponent that a strike hits.
	/// </summary>
	public Transform createprefabCac;
	/// <summary>
	/// Countdown shared by every Shoot instance. A press sets it to 1 and each frame lowers it by
	/// 0.1. It has no floor, so it keeps falling between attacks.
	/// </summary>
	public static float Delay;
	private Animator anim_Perso;
	/// <summary>
	/// Set outside this class. A press starts an attack only while it is true.
	/// </summary>
	public static bool Loading;

	public float fSpeed = 2000F;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
        // The Animator is fetched each frame before any use. Gestion_Anm_Shoot relies on this
        // field having been set here first.
        anim_Perso = GetComponent<Animator>();
        // The step is per frame, not scaled by elapsed time, so attack timing follows the frame
        // rate. A press writes 1 after this line, so the countdown reads 0.9 on the next frame,
        // then 0.8 and so on.
        Delay -= 0.1f;
        // Starts true and is cleared by any melee hit below. It alone decides whether a projectile
        // is fired.
        bool Tirnormal = true;
        // The window is one 0.1 step wide, so about one frame of each countdown falls inside it
        // and the strike resolves once per press.
        if (Delay > 0.3f && Delay < 0.4f)
        {
            // distance returns a squared difference, so a value under 4 means less than 2 units
            // apart on that axis. For example, x values 0 and 1.5 give 2.25 and pass, while 0 and
            // 2 give exactly 4 and fail.
            if (distance(MoveJoueur.Posx, MoveJoueur2.Posx) < 4 && distance(MoveJoueur.Posy, MoveJoueur2.Posy) < 4)
            {
                // Rotation 1 matches the +30 x velocity given to projectiles below, so the player
                // faces right and the target must be to the right.
                if (MoveJoueur.Posx < MoveJoueur2.Posx && MoveJoueur.Shoot_Rotate == 1)
                {
                    // The effect appears one unit to the right of the player and is mirrored by
                    // the -1 x scale.
                    Transform bouleut = Instantiate(createprefabCac);
                    bouleut.position = new Vector3(this.transform.position.x + 1, this.transform.position.y, transform.position.z);
                    bouleut.GetComponent<Transform>().localScale = new Vector2(-1, 1);
                    Tirnormal = false;
                    // A hit takes 2 from the target's static life count, sets its damage flag and
                    // zeroes Delay_Imuj2. It also sets iRepoussement to 1 for a hit from the left
                    // or 2 for a hit from the right.
                    MoveJoueur2.iNbvie2 -= 2;
                    MoveJoueur2.Statue_Damagej2 = true;
                    MoveJoueur2.Delay_Imuj2 = 0;
                    MoveJoueur2.iRepoussement = 1;
                }
                else if (MoveJoueur.Posx > MoveJoueur2.Posx && MoveJoueur.Shoot_Rotate != 1)
                {
                    Transform bouleut = Instantiate(createprefabCac);
                    bouleut.position = new Vector3(this.transform.position.x - 1, this.transform.position.y, transform.position.z);
                    Tirnormal = false;
                    MoveJoueur2.iNbvie2 -= 2;
                    MoveJoueur2.Statue_Damagej2 = true;
                    MoveJoueur2.Delay_Imuj2 = 0;
                    MoveJoueur2.iRepoussement = 2;
                }
                else
                {
                    Tirnormal = true;
                }
            }

            // Player three is skipped in two-versus-two mode, so players one and three are
            // teammates there.
            if(distance(MoveJoueur.Posx, MoveJoueur3.Posx) < 4 && distance(MoveJoueur.Posy, MoveJoueur3.Posy) < 4 && !InitialisationPerso.DeuxVsDeux)
            {
                if (MoveJoueur.Posx < MoveJoueur3.Posx&& MoveJoueur.Shoot_Rotate == 1)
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
                else if (MoveJoueur.Posx > MoveJoueur3.Posx && MoveJoueur.Shoot_Rotate != 1)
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

            // Player four is checked in both modes. One strike can hit several players, each
            // getting its own effect and damage.
            if (distance(MoveJoueur.Posx, MoveJoueur4.Posx) < 4 && distance(MoveJoueur.Posy, MoveJoueur4.Posy) < 4)
            {
                if (MoveJoueur.Posx < MoveJoueur4.Posx && MoveJoueur.Shoot_Rotate == 1)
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
                else if (MoveJoueur.Posx > MoveJoueur4.Posx && MoveJoueur.Shoot_Rotate != 1)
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


            // A strike in any of the three checks clears Tirnormal. A projectile is fired when it
            // is still true after all three.
            if (Tirnormal == true)
            {


                // Instantiate without a position keeps the prefab's own transform. The branches
                // below move the copy next to the player.
                Transform go2 = Instantiate(createprefab);

                // The three rotation values give right, left and up, each with speed 30. For any
                // other value the copy keeps the prefab's position and velocity.
                if (MoveJoueur.Shoot_Rotate == 1)
                {
                    go2.position = new Vector3(this.transform.position.x + 1, this.transform.position.y, transform.position.z);
                    go2.GetComponent<Rigidbody2D>().velocity = new Vector2(30, 0);
                    go2.GetComponent<Transform>().localScale = new Vector2(-1, 1);
                }
                if (MoveJoueur.Shoot_Rotate == 2)
                {
                    go2.position = new Vector3(this.transform.position.x - 1, this.transform.position.y, transform.position.z);
                    go2.GetComponent<Rigidbody2D>().velocity = new Vector2(-30, 0);
                }
                if (MoveJoueur.Shoot_Rotate == 3)
                {
                    go2.position = new Vector3(this.transform.position.x, this.transform.position.y + 1, transform.position.z);
                    go2.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 30);
                }
            }


        }
        // Read before the input check, so a press counts only while no attack animation runs.
        bool Statue_Anim = anim_Perso.GetBool("bAttak");
        if (Input.GetButtonDown("Jumpj1") || Input.GetKeyDown("space"))
        {
            if (!Statue_Anim)
            {
                if (Loading == true)
                {
                    anim_Perso.SetBool("bBlock", false);
                    // Delay is set after the window check, so the strike cannot resolve on the
                    // press frame itself.
                    Delay = 1;

                    Gestion_Anm_Shoot(true);
                }
            }
        }
        // Reached about 17 frames after a press, since 1 − 17 × 0.1 = −0.7. From then on this runs
        // every idle frame, keeping bAttak off so the next press is accepted.
        if (Delay < -0.6)
        {
            Gestion_Anm_Shoot(false);
        }
    }
    void Gestion_Anm_Shoot(bool State)
    {
        anim_Perso.SetBool("bAttak", State);
    }
    /// <summary>
    /// Returns the square of the gap between two coordinates, not a distance. For x = 1 and y = 2.5
    /// it gives 2.25. Callers compare it with 4 to test for a gap under 2 units on one axis.
    /// </summary>
    public static float distance(float x,float y)
    {
        return (x - y) * (x - y);
    }

}
