/*
 * Drives player one's fighter each frame. It reads a horizontal axis, keyboard keys and a jump
 * button, moves and mirrors the sprite, starts jumps with spawned effect prefabs and keeps the
 * Animator's booleans in step. Most state is static so other scripts can read or set it through
 * the class name: position, facing, remaining jumps, lives, knockback requests and the block and
 * grill timers. Update first ticks timers and applies any pending knockback, then handles input
 * only while MovePencarte.Bouge is 0 and lives remain, then resolves death and falls off the
 * stage. Relauch relies on anim_Perso having been captured by an earlier Update.
 */
using UnityEngine;

public class MoveJoueur : MonoBehaviour
{
    //significateur de saut
    public static int Saut;
    /// <summary>
    /// Facing code derived from the flip count: 2 after an even number of flips, 1 after an odd
    /// number; movement, effect placement and the death prefab's mirroring all read it.
    /// </summary>
    public static int Shoot_Rotate = 2;
    /// <summary>
    /// Remaining lives; each fall below y -6 takes one, and reaching 0 starts the death sequence.
    /// </summary>
    public static int iNbvie = 9;

    //public vitesse de déplacement des joueurs
    public float fspeed = 50f;
    //creation saut
    public Vector2 Jump = new Vector2(50f, 50f);

    /// <summary>
    /// Effect prefabs spawned by createmyprefab and createfootstep; which one appears depends on
    /// the sign of the offset and on the remaining jump count.
    /// </summary>
    public Transform createprefabSw;
    public Transform createprefabSj;
    public Transform createprefabSwr;
    public Transform createprefabSjr;
    public Transform createprefabShockwave;
    public Transform createprefabDJ;
    public Transform createprefabDeath;
    public Transform createprefabSoundr;
    public Transform createprefabSoundl;
    //public significateur de mort
    public static int iJoueurDead;
    //creation des animation pour le joueur 1
    public static Animator anim_Perso;
    /// <summary>
    /// Counts down 0.01 per frame; a fall sets it to 0, and the damage flag clears once it drops
    /// below -0.2, about 21 frames later.
    /// </summary>
    public static float Delay_Imu = -10f;
    public static bool Statue_Damage;
    /// <summary>
    /// The parity of this count is what sets Shoot_Rotate.
    /// </summary>
    private int iNbFlip1 = 0;
    /// <summary>
    /// Per-frame countdowns: compteurlock loses 1 per frame and clears bBlock once negative;
    /// timej1grill loses 0.05 per frame and clears grilled once negative.
    /// </summary>
    public static float compteurlock;
    public static float compteurpowaa;
    public static float timej1grill;
    public static float delayimufoudre;
    /// <summary>
    /// Copied from the local position every frame so other scripts can read where player one is.
    /// </summary>
    public static float Posx;
    public static float Posy;
    /// <summary>
    /// Seconds since the last jump; a new jump needs more than 0.2.
    /// </summary>
    public static float TimerJump;
    /// <summary>
    /// Knockback request: 1 pushes toward +x, 2 toward -x; Update consumes it and resets it to 0.
    /// </summary>
    public static int iRepoussement;
    private int Move_Sound = 0;

    /// <summary>
    /// Restores round-start values: no jumps left, no damage, 9 lives, alive, and the movement and
    /// jump animation flags off.
    /// </summary>
    public static void Relauch()
    {
        Saut = 0;
        Statue_Damage = false;
        Delay_Imu = -10f;

        anim_Perso.SetBool("bMove", false);
        anim_Perso.SetBool("bSide", false);
        anim_Perso.SetBool("bJump", false);
        anim_Perso.SetBool("bDouble", false);
        iNbvie = 9;
        iJoueurDead = 0;
}
    /// <summary>
    /// Clears the death flag and the four animation booleans, leaving lives and jumps untouched.
    /// </summary>
    private void awake()
    {
        
        iJoueurDead = 0;
        
        anim_Perso.SetBool("bMove", false);
        anim_Perso.SetBool("bSide", false);
        anim_Perso.SetBool("bJump", false);
        anim_Perso.SetBool("bDouble", false);
    }

    // Update is called once per frame
    void Update()
    {
        anim_Perso = GetComponent<Animator>();
        // Dividing and multiplying by 1 leave deltaTime unchanged, so this accumulates real
        // seconds.
        TimerJump += Time.deltaTime / 1f * 1f;
        compteurlock -= 1f;
        // The force is added in a single frame and the request cleared at once, so setting it
        // twice before an Update still pushes only once.
        if (iRepoussement == 1) { GetComponent<Rigidbody2D>().AddForce(new Vector2(500, 10)); iRepoussement = 0; }
        else if (iRepoussement == 2) { GetComponent<Rigidbody2D>().AddForce(new Vector2(-500, 10)); iRepoussement = 0; }
        if (anim_Perso.GetBool("bMove") == true)
        {
            // Counts walking frames. Residue 9 plays the left footstep and residue 19 the right
            // one, giving two alternating steps every 20 frames, the first on the ninth walking
            // frame.
            Move_Sound++;
            if ((Move_Sound % 20) == 19)
            {
                createfootstep(true);
            }
            if ((Move_Sound % 20) == 9)
            {
                createfootstep(false);
            }

        }
        else{
            // Resetting when bMove is off makes every walk start with the same cadence.
            Move_Sound = 0;
        }
        Posx = transform.localPosition.x;
        Posy = transform.localPosition.y;


        if (compteurlock < 0)
        {anim_Perso.SetBool("bBlock", false);}
        if (timej1grill<0)
        {anim_Perso.SetBool("grilled", false);}
        timej1grill -= 0.05f;

        if (iNbFlip1%2 == 0)
        {
            Shoot_Rotate = 2;
        }
        else
        {
            Shoot_Rotate = 1;
        }
        if (Delay_Imu < -0.2f)
        {
            Statue_Damage = false;
        }
        Delay_Imu -= 0.01f;
        // The damage flag is pushed to the Animator every frame, so setting Statue_Damage anywhere
        // shows on the next Update.
        anim_Perso.SetBool("bDamage", Statue_Damage);
        
        // Input is ignored while MovePencarte.Bouge is not 0 or when no lives remain.
        if (MovePencarte.Bouge == 0 && iNbvie > 0)
        {
            if (Input.GetButtonDown("tauntj1") || Input.GetKeyDown("a"))
            {
                anim_Perso.SetBool("bTaunt",true);
            }

            //Deplacement d'un joueur 1
            if (Input.GetAxis("Horizontal") > 0.9 || Input.GetKey("d") && !(Input.GetKey("q")))
            {
                anim_Perso.SetBool("bBlock", false);
                // The dust effect spawns only on the first frame of a walk that starts on the
                // ground; for +x travel the -0.3 offset places it behind the player.
                if ((!anim_Perso.GetBool("bMove")) && (!anim_Perso.GetBool("bJump")))
                {
                    createmyprefab(-0.3f, true);
                }
                anim_Perso.SetBool("bTaunt", false);
                anim_Perso.SetBool("bMove", true);
                anim_Perso.SetBool("bSide", false);
                transform.Translate(new Vector2(1, 0) * fspeed * Time.deltaTime);
                // Facing code 2 while moving +x means the sprite is still turned the other way, so
                // it is flipped once; the next Update sees an odd count and code 1, which stops
                // further flips.
                if (Shoot_Rotate == 2)
                {
                    Flip();
                }
            }

            if (Input.GetAxis("Horizontal") < -0.9 || Input.GetKey("q") && !(Input.GetKey("d")))
            {
                anim_Perso.SetBool("bBlock", false);
                if ((!anim_Perso.GetBool("bMove")) && (!anim_Perso.GetBool("bJump")))
                {
                    createmyprefab(+0.3f, true);
                }
                anim_Perso.SetBool("bTaunt", false);
                anim_Perso.SetBool("bMove", true);
                anim_Perso.SetBool("bSide", true);
                if (Shoot_Rotate == 1)
                {
                    Flip();
                }
                transform.Translate(new Vector2(-1, 0) * fspeed * Time.deltaTime);

            }
            // As with movement, the block check binds only to the z key; the Shootj1 button is
            // accepted even while bBlock is set.
            if (Input.GetButtonDown("Shootj1") || Input.GetKeyDown("z") && !(anim_Perso.GetBool("bBlock")))
            {
                // A jump needs a jump left, Shoot.Delay below 0 and more than 0.2 seconds since
                // the last jump, which stops one press from spending both jumps.
                if (Saut > 0 && Shoot.Delay < 0 && TimerJump>0.2)
                {
                    anim_Perso.SetBool("bBlock", false);
                    GetComponent<Rigidbody2D>().isKinematic = true;
                    GetComponent<Rigidbody2D>().isKinematic = false;
                    GetComponent<Rigidbody2D>().AddForce(Jump);

                    // Decrementing before createmyprefab matters. Starting from 2, the first press
                    // leaves 1 and spawns the single-jump effect; the second leaves 0, sets
                    // bDouble and spawns the DJ effect.
                    Saut--;
                    if (Saut == 0)
                    {
                        anim_Perso.SetBool("bDouble", true);
                    }
                    // Facing code 1 places the jump effect at -0.3 and code 2 at +0.3.
                    if (Shoot_Rotate == 1)
                    {
                        createmyprefab(-0.3f, false);
                    }
                    else
                    {
                        createmyprefab(+0.3f, false);
                    }


                    anim_Perso.SetBool("bTaunt", false);
                    anim_Perso.SetBool("bJump", true);
                    TimerJump = 0;
                }
            }
            
            if (Input.GetAxis("Horizontal") < -0.9f || Input.GetAxis("Horizontal") > 0.9f)
            {
                anim_Perso.SetBool("bMove", true);
            }

            // bMove clears only when the axis sits inside the ±0.9 band and neither movement key
            // is held.
            if (Input.GetAxis("Horizontal") < 0.9f && Input.GetAxis("Horizontal") > -0.9f && !(Input.GetKey("q")) && !(Input.GetKey("d")))
            {
                anim_Perso.SetBool("bMove", false);
            }
        }
        else if(iNbvie < 1 && iJoueurDead == 0)
        {
            // Removes one member from the shared team count in 2v2 mode, otherwise one from the
            // player count.
            if (InitialisationPerso.DeuxVsDeux){InitialisationPerso.JoueurTeam1--;}
            else{InitialisationPerso.nbNombreJoueur--;}
            
            Transform Death;
            Death = Instantiate(createprefabDeath);
            Death.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            // Mirrors the death effect at x scale -0.8 for facing code 1; otherwise the prefab
            // keeps its own scale.
            if (Shoot_Rotate == 1)
            {
                Death.localScale = new Vector3(-0.8f, transform.localScale.y, transform.localScale.z);
            }
            // Freezing the body and parking it at (100, 100) takes the player off stage; at y 100
            // the fall check below cannot fire.
            GetComponent < Rigidbody2D>().isKinematic = true;
            gameObject.GetComponent<Transform>().position = new Vector2(100, 100);
            iJoueurDead = 1;
        }
        // Falling below y -6 respawns at one of three fixed points; Random.Range with int bounds
        // returns 0, 1 or 2, each equally likely.
        if (transform.GetComponent<Transform>().position.y < -6.0f)
        {
            int r = Random.Range(0, 3);
            if (r == 0)
            {
                transform.GetComponent<Transform>().position = new Vector3(-8f, -3f, -1f);
            }
            else if (r == 1)
            {
                transform.GetComponent<Transform>().position = new Vector3(6f, 0f, -1f);
            }
            else
            {
                transform.GetComponent<Transform>().position = new Vector3(0f, 3f, -1f);
            }
            // A fall costs a life and restarts the damage window; if this leaves 0 lives, the
            // death branch runs on the next Update.
            Delay_Imu = 0f;
            iNbvie -= 1;
            Statue_Damage = true;
        }
    }

    /// <summary>
    /// true spawns the right footstep prefab and false the left; each call creates a new object at
    /// the prefab's own position.
    /// </summary>
    public void createfootstep(bool way)
    {
        if (way)
        {
            Instantiate(createprefabSoundr);
        }
        else
        {
            Instantiate(createprefabSoundl);
        }
    }

    /// <summary>
    /// kind true spawns the walking effect and false the jump effect; decalage offsets x and, by
    /// its sign, picks the variant. For jumps Saut is already decremented, so 1 means the first of
    /// two jumps.
    /// </summary>
    private void createmyprefab(float decalage, bool kind)
    {
        //prefab de creation des effets
        if (kind)
        {
            if (decalage < 0)
            {
                Transform sw = Instantiate(createprefabSw);
                sw.position = new Vector3(transform.position.x + decalage, transform.position.y, transform.position.z);
            }
            else
            {
                Transform swr = Instantiate(createprefabSwr);
                swr.position = new Vector3(transform.position.x + decalage, transform.position.y, transform.position.z);
            }
        }
        else
        {
            if (Saut == 1)
            {
                if (decalage < 0)
                {
                    Transform sj = Instantiate(createprefabSj);
                    sj.position = new Vector3(transform.position.x + decalage, transform.position.y, transform.position.z);
                }
                else
                {
                    Transform sjr = Instantiate(createprefabSjr);
                    sjr.position = new Vector3(transform.position.x + decalage, transform.position.y, transform.position.z);
                }
            }
            else
            {
                if (decalage < 0)
                {
                    Transform DBJ = Instantiate(createprefabDJ);
                    // Both branches give the same DJ prefab at x + decalage + 0.2, for example x -
                    // 0.1 for -0.3 and x + 0.5 for +0.3.
                    DBJ.position = new Vector3(transform.position.x + decalage + 0.2f, transform.position.y, transform.position.z);
                }
                else
                {
                    Transform DBJ = Instantiate(createprefabDJ);
                    DBJ.position = new Vector3(transform.position.x + decalage + 0.2f, transform.position.y, transform.position.z);
                }
            }
        }
    }

    /// <summary>
    /// Negates the x scale of the player and of its first child. The child's negation cancels the
    /// parent's, so the child keeps its on-screen orientation. GetChild(0) requires at least one
    /// child.
    /// </summary>
    void Flip()
    {
        iNbFlip1 += 1;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;

        Vector3 childScale = transform.GetChild(0).localScale;
        childScale.x *= -1;
        transform.GetChild(0).localScale = childScale;
    }
}
