/*
 * Drives the third player's fighter each frame. It reads that player's axis and keys, moves and
 * flips the sprite, and jumps with a force. It also spawns dust, footstep and death prefabs and
 * counts lives. Most state is public static, so other scripts can read or set it directly:
 * iRepoussement for knockback, compteurlock and timej3grill for animator flags, Delay_Imuj3 for
 * the damage window, and Posx and Posy for the position. Input is taken only while
 * MovePencarte.Bouge is 0 and lives remain; otherwise the death is handled once.
 */
using UnityEngine;

public class MoveJoueur3 : MonoBehaviour {

    /// <summary>
    /// Jumps left. Each jump spends one and needs it above zero; Relauch3 sets it to 0.
    /// </summary>
    public static int SautJoueur3;
    public float fspeedJoueur3 = 50f;
    public Vector2 JumpJoueur3 = new Vector2(50f,50f);
    public Transform createprefabSw;
    public Transform createprefabSj;
    public Transform createprefabSwr;
    public Transform createprefabSjr;

    public Transform createprefabShockwave;
    public Transform createprefabDJ;

    public Transform createprefabSoundr;
    public Transform createprefabSoundl;
    public Transform createprefabDeath;

    /// <summary>
    /// Set to 1 once the death is handled, so the lives-out branch in Update acts only once;
    /// Relauch3 clears it.
    /// </summary>
    public static int iJoueurDead=0;

    public static Animator anim_Perso;

    public static int iNbvie3 = 9;
    public static bool Statue_Damagej3 = false;

    /// <summary>
    /// Facing code, rebuilt each frame from the parity of iNbFlip3: 2 for an even flip count, 1 for
    /// odd. It decides which move direction flips the sprite and which side the jump art and the
    /// death prefab take.
    /// </summary>
    public static int Shoot_RotateJoueur3 = 2;
    /// <summary>
    /// Damage window, counted down by 0.01 per frame. While it is 0 or above, Statue_Damagej3 keeps
    /// its value.
    /// </summary>
    public static float Delay_Imuj3 = -10f;
    public static float delayimufoudre = -0f;
    /// <summary>
    /// Knockback request: 1 pushes right and 2 pushes left. Update applies it once, then resets it
    /// to 0.
    /// </summary>
    public static int iRepoussement = 0;

    private int iNbFlip3 = 0;
    
    public static float compteurlock = -10f;
    public static float compteurpowaa = -10f;
    public static float timej3grill = -10f;
    public static float Posx = 0f;
    public static float Posy = 0f;
    /// <summary>
    /// Seconds since the last jump, compared with 0.2 to space jumps.
    /// </summary>
    public static float TimerJump = 0f;

    /// <summary>
    /// Frames spent moving, used to time footsteps. It goes back to 0 whenever bMove is false.
    /// </summary>
    private int Move_Sound = 0;

    /// <summary>
    /// Resets jumps, damage, animator flags, lives to 9 and the dead flag. anim_Perso must already
    /// be set by an Update call.
    /// </summary>
    public static void Relauch3()
    {
        SautJoueur3 = 0;
        Statue_Damagej3 = false;
        Delay_Imuj3 = -10f;


        anim_Perso.SetBool("bMove", false);
        anim_Perso.SetBool("bSide", false);
        anim_Perso.SetBool("bJump", false);
        anim_Perso.SetBool("bDouble", false);
        iNbvie3 = 9;
        iJoueurDead = 0;


    }

    void awake()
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


        // Kept in a static field so the static Relauch3 can reach it.
        anim_Perso = GetComponent<Animator>();

        TimerJump += Time.deltaTime / 1 * 1;

        if (iRepoussement == 1)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(500f, 10f));
            iRepoussement = 0;
        }
        else if (iRepoussement == 2)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-500f, 10f));
            iRepoussement = 0;
        }

        if (anim_Perso.GetBool("bMove") == true)
        {
            // Counting from 1, the left step plays at frames 9, 29, 49 and the right step at 19,
            // 39, 59. Steps therefore alternate every 10 frames, so their pace follows the frame
            // rate.
            Move_Sound += 1;
            if (Move_Sound % 20 == 19)
            {
                createfootstep(true);
            }
            if (Move_Sound % 20 == 9)
            {
                createfootstep(false);
            }
        }
        else { Move_Sound = 0; }

        Posx = GetComponent<Transform>().localPosition.x;
        Posy = GetComponent<Transform>().localPosition.y;

        // Counted in frames, not seconds: a value of 30 clears bBlock after about 31 frames.
        compteurlock -= 1f;
        if (compteurlock < 0f) { anim_Perso.SetBool("bBlock", false); }

        // The flag is cleared only if the timer was already below 0 when the frame starts; the
        // timer then drops by 0.05.
        if (timej3grill < 0f) { anim_Perso.SetBool("grilled", false); }
        timej3grill -= 0.05f;


        // Flip raises iNbFlip3 later in Update, so a flip shows in Shoot_RotateJoueur3 only from
        // the next frame.
        if (iNbFlip3 % 2 == 0)
        {
            Shoot_RotateJoueur3 = 2;
        }
        else
        {
            Shoot_RotateJoueur3 = 1;
        }

        // Example: a value of 0 keeps the flag for one more frame, because 0 is not below 0. It
        // then drops to -0.01 and clears the flag the frame after.
        if (Delay_Imuj3 < 0)
        {
            Statue_Damagej3 = false;
        }

        Delay_Imuj3 = Delay_Imuj3 - 0.01f;
        anim_Perso.SetBool("bDamage", Statue_Damagej3);








        // Bouge becomes 1 when MovePencarte shows a result, which freezes all input here.
        if ((MovePencarte.Bouge == 0) && (iNbvie3 > 0))
        {

            if ((Input.GetButtonDown("tauntj3") == true) || (Input.GetKeyDown("h") == true))
            {
                anim_Perso.SetBool("bTaunt", true);

            }








            // Moving right takes the axis past 0.9, or j held without g, so holding both keys
            // cancels out.
            if ((Input.GetAxis("Horizontal3") > 0.9) || (Input.GetKey("j") == true && Input.GetKey("g") == false))
            {
                anim_Perso.SetBool("bBlock", false);
                // Dust spawns only on the first frame of walking and not in the air, placed 0.3
                // behind the player.
                if (anim_Perso.GetBool("bMove") == false)
                {
                    if (anim_Perso.GetBool("bJump") == false)
                    {
                        createmyprefab(-0.3f, true);
                    }
                }
                anim_Perso.SetBool("bTaunt", false);
                anim_Perso.SetBool("bMove", true);
                anim_Perso.SetBool("bSide", false);
                transform.Translate(new Vector2(1, 0) * fspeedJoueur3 * Time.deltaTime);
                // Facing 2 flips once; the next frame reads 1, so holding right does not flip
                // again.
                if (Shoot_RotateJoueur3 == 2)
                { 
                
                    Flip(); 
                }


            }
            // Mirror of the right move with g and j swapped. Dust goes 0.3 to the right, and bSide
            // marks a move to the left.
            if ((Input.GetAxis("Horizontal3") < -0.9) || (Input.GetKey("g") == true && Input.GetKey("j") == false))
            {
                anim_Perso.SetBool("bBlock", false);
                if (anim_Perso.GetBool("bMove") == false)
                {
                    if (anim_Perso.GetBool("bJump") == false)
                    {
                        createmyprefab(+0.3f, true);
                    }
                }
                anim_Perso.SetBool("bTaunt", false);
                anim_Perso.SetBool("bMove", true);
                anim_Perso.SetBool("bSide", true);
                if (Shoot_RotateJoueur3 == 1)
                { Flip(); }
                transform.Translate(new Vector2(-1, 0) * fspeedJoueur3 * Time.deltaTime);

            }


            // The Shootj3 button or key y starts a jump.
            if ((Input.GetButtonDown("Shootj3") == true) || (Input.GetKeyDown("y") == true))
            {



                // Needs a jump left, Shoot3.Delay3 below zero and more than 0.2 s since the last
                // jump.
                if (SautJoueur3 > 0 && Shoot3.Delay3 < 0 && TimerJump > 0.2)
                {
                    anim_Perso.SetBool("bBlock", false);
                    GetComponent<Rigidbody2D>().isKinematic = true;
                    GetComponent<Rigidbody2D>().isKinematic = false;
                    GetComponent<Rigidbody2D>().AddForce(JumpJoueur3);
                    SautJoueur3 -= 1;
                    if (SautJoueur3 == 0) { anim_Perso.SetBool("bDouble", true); }
                    // The art goes 0.3 to the left for facing 1 and 0.3 to the right for facing 2.
                    // createmyprefab reads SautJoueur3 after the decrement, so 1 left gives the
                    // single-jump art and 0 gives the double-jump art.
                    if (Shoot_RotateJoueur3 == 1)
                    {
                        createmyprefab(-0.3f, false);
                    }
                    else
                    {
                        createmyprefab(+0.3f, false);
                    }
                    anim_Perso.SetBool("bJump", true);
                    anim_Perso.SetBool("bTaunt", false);

                    TimerJump = 0;





                }



            }






            // An axis of exactly ±0.9 matches neither this test nor the next, so bMove stays as it
            // was.
            if ((Input.GetAxis("Horizontal3") < -0.9) ||
                (Input.GetAxis("Horizontal3") > 0.9))
            {
                anim_Perso.SetBool("bMove", true);
            }


            if ((Input.GetAxis("Horizontal3") < 0.9) && (Input.GetAxis("Horizontal3") > -0.9) && Input.GetKey("g") == false && Input.GetKey("j") == false)
            {
                anim_Perso.SetBool("bMove", false);
            }
        }

        else
        {
            // iJoueurDead lets this act once, even though Update keeps entering this branch.
            if ((iNbvie3 < 1) && (iJoueurDead == 0))
            {
                // In 2v2, player three counts against JoueurTeam1; otherwise against the player
                // count that MovePencarte reads.
                if (InitialisationPerso.DeuxVsDeux == true)
                {
                    InitialisationPerso.JoueurTeam1 =InitialisationPerso.JoueurTeam1-1;}
                else { InitialisationPerso.nbNombreJoueur-=1;
                }


                Transform perso_Death2 =
           Instantiate(createprefabDeath);
                perso_Death2.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);


                if (Shoot_RotateJoueur3 == 1)
                {

                    perso_Death2.localScale = new Vector3(-0.8f, transform.localScale.y, transform.localScale.z);
                }



                // A kinematic body ignores gravity, and parking it at (100, 100) keeps it above
                // the y -6 check, so it never respawns or loses more lives.
                GetComponent<Rigidbody2D>().isKinematic = true;
                GetComponent<Transform>().position = new Vector2(100f, 100f);
                iJoueurDead = 1;


            }




        }

        // Runs whether or not input is allowed. The int Random.Range excludes 3, so it picks one
        // of the three spawn points.
        if (transform.GetComponent<Transform>().position.y < -6)
        {
            int iTemp_Rnd = Random.Range(0, 3);

            if (iTemp_Rnd == 0)
            {
                transform.GetComponent<Transform>().position = new Vector3(-8.0f, -3.0f, -1f);

            }
            else if (iTemp_Rnd == 1)
            {
                transform.GetComponent<Transform>().position = new Vector3(6f, 0.0f, -1f);

            }
            else
            {

                transform.GetComponent<Transform>().position = new Vector3(0f, 3.0f, -1f);
            }



            // If this leaves 0 lives, the next frame goes into the death branch.
            iNbvie3 -= 1;
            Statue_Damagej3 = true;
            Delay_Imuj3 = 0f;

        }



            }




        /// <summary>
        /// For jumps, SautJoueur3 of 1 picks Sj or Sjr at x plus the offset. Any other value spawns
        /// createprefabDJ at x + offset + 0.2, whatever the sign: -0.3 lands at x - 0.1 and +0.3 at
        /// x + 0.5.
        /// </summary>
        private void createmyprefab(float decalage, bool kind)
    {
        if (kind == true)
        {
            if (decalage < 0)
            {
                Transform myShockWave =
            Instantiate(createprefabSw);
                myShockWave.position = new Vector3(transform.position.x + decalage, transform.position.y, transform.position.z);


            }
            else
            {
                Transform myShockWave =
            Instantiate(createprefabSwr);
                myShockWave.position = new Vector3(transform.position.x + decalage, transform.position.y, transform.position.z);


            }

        }

        else if (SautJoueur3 == 1)
        {
            if (decalage < 0)
            {
                Transform myShockWave =
            Instantiate(createprefabSj);
                myShockWave.position = new Vector3(transform.position.x + decalage, transform.position.y, transform.position.z);


            }
            else
            {
                Transform myShockWave =
            Instantiate(createprefabSjr);
                myShockWave.position = new Vector3(transform.position.x + decalage, transform.position.y, transform.position.z);


            }


        }


        else
        {
            if (decalage < 0)
            {
                Transform perso_DJ =
            Instantiate(createprefabDJ);
                perso_DJ.position = new Vector3(transform.position.x + decalage + 0.2f, transform.position.y, transform.position.z);


            }
            else
            {
                Transform perso_DJ =
                Instantiate(createprefabDJ);
                perso_DJ.position = new Vector3(transform.position.x + decalage + 0.2f, transform.position.y, transform.position.z);


            }


        }

    }

    /// <summary>
    /// No position is given, so each sound copy appears where its prefab is placed: true spawns
    /// Soundr, false spawns Soundl.
    /// </summary>
    public void createfootstep(bool way)
    {
        if (way == true)
        {
            Instantiate(createprefabSoundr);

        }
        else
        {
            Instantiate(createprefabSoundl);


        }







    }

    /// <summary>
    /// Negates x scale on the player and on its first child, which must exist. The child's world
    /// scale is the product of both, so the child keeps its world facing while the player turns.
    /// </summary>
    private void Flip()
    {
        iNbFlip3++;
        Vector3 temp = transform.localScale;
        temp.x *= -1;
        transform.localScale = temp;

        Vector3 temp2 = transform.GetChild(0).localScale;
        temp2.x *= -1;
        transform.GetChild(0).localScale = temp2;
    }




}
