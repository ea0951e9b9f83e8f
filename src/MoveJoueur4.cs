/*
 * Runs the fourth player's fighter each frame, in the same way as MoveJoueur3 but with its own
 * statics and controls: axis Horizontal4, keys v and c to move, f or Shootj4 to jump, and b or
 * tauntj4 to taunt. Update first takes pending knockback, footstep timing and the lock, grill and
 * damage countdowns. It then handles movement and jumps while MovePencarte.Bouge is 0 and lives
 * remain. When lives run out, it reports the loss to InitialisationPerso once and parks the body.
 * A fall below y -6 costs a life and respawns the player at one of three points.
 */
using UnityEngine;

public class MoveJoueur4 : MonoBehaviour {

    /// <summary>
    /// Jumps left for player four.
    /// </summary>
    public static int SautJoueur4;
    /// <summary>
    /// Walk speed used by this player despite its name.
    /// </summary>
    public float fspeedJoueur3 = 50f;
    /// <summary>
    /// Jump force applied once per jump.
    /// </summary>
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
    /// Becomes 1 after the death is handled, which keeps the death branch from repeating; Relauch4
    /// resets it.
    /// </summary>
    public static int iJoueurDead=0;

    public static Animator anim_Perso;

    /// <summary>
    /// Lives; falls take one each. At 0, input stops and the death branch runs.
    /// </summary>
    public static int iNbvie4 = 9;
    public static bool Statue_Damagej4 = false;

    /// <summary>
    /// Facing code set from the parity of iNbFlip4 each frame: 2 after an even number of flips, 1
    /// after an odd number.
    /// </summary>
    public static int Shoot_RotateJoueur4 = 2;
    /// <summary>
    /// Decreases by 0.01 per frame. Statue_Damagej4 is cleared once this goes below 0.
    /// </summary>
    public static float Delay_Imuj4 = -10f;
    public static float delayimufoudre = -0f;
    /// <summary>
    /// One-shot push: 1 adds force to the right and 2 to the left, then it returns to 0.
    /// </summary>
    public static int iRepoussement = 0;

    private int iNbFlip4 = 0;
    
    public static float compteurlock = -10f;
    public static float compteurpowaa = -10f;
    public static float timej4grill = -10f;
    public static float Posx = 0f;
    public static float Posy = 0f;
    /// <summary>
    /// Time since the last jump, in seconds; a new jump needs more than 0.2.
    /// </summary>
    public static float TimerJump = 0f;

    /// <summary>
    /// Frame count while moving; zero when bMove is off.
    /// </summary>
    private int Move_Sound = 0;

    /// <summary>
    /// Puts player four back to its starting state: no jumps, no damage, 9 lives, alive. It calls
    /// the static animator, so an Update must have run first.
    /// </summary>
    public static void Relauch4()
    {
        SautJoueur4 = 0;
        Statue_Damagej4 = false;
        Delay_Imuj4 = -10f;
        

        anim_Perso.SetBool("bMove", false);
        anim_Perso.SetBool("bSide", false);
        anim_Perso.SetBool("bJump", false);
        anim_Perso.SetBool("bDouble", false);
        iNbvie4 = 9;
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


        // Sets the static Animator each frame. Relauch4 needs at least one Update to have run.
        anim_Perso = GetComponent<Animator>();

        TimerJump += Time.deltaTime / 1 * 1;

        if (iRepoussement == 1)
        {
            // One push per request, since the field is reset right after.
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
            Move_Sound += 1;
            // Footsteps alternate every 10 moving frames: left at counts 9, 29 and right at 19,
            // 39.
            if (Move_Sound%20 == 19)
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



        // Frame-based lock timer; bBlock stays off once it is negative.
        compteurlock -= 1f;
        if (compteurlock < 0f) { anim_Perso.SetBool("bBlock", false); }


        // Checked before the 0.05 per-frame decrement, so clearing waits one frame after the value
        // crosses 0.
        if (timej4grill < 0f) { anim_Perso.SetBool("grilled", false); }
        timej4grill -= 0.05f;


        if (iNbFlip4 % 2 == 0)
        {
            Shoot_RotateJoueur4 = 2;
        }
        else
        {
            Shoot_RotateJoueur4 = 1;
        }

        // After a fall sets the delay to 0, the next frame still shows bDamage; the frame after
        // clears it.
        if (Delay_Imuj4 < 0)
        {
            Statue_Damagej4 = false;
        }

        Delay_Imuj4 = Delay_Imuj4 - 0.01f;
        anim_Perso.SetBool("bDamage", Statue_Damagej4);
        








        if ((MovePencarte.Bouge == 0) && (iNbvie4 > 0))
        {

            if ((Input.GetButtonDown("tauntj4") == true) || (Input.GetKeyDown("b") == true))
            {
                anim_Perso.SetBool("bTaunt", true);

            }









            // Right on axis above 0.9, or v without c; both keys held counts as neither.
            if ((Input.GetAxis("Horizontal4") > 0.9) || (Input.GetKey("v") == true && Input.GetKey("c") == false))
            {
                anim_Perso.SetBool("bBlock", false);
                if (anim_Perso.GetBool("bMove") == false)
                {
                    // Dust appears only when walking starts on the ground, 0.3 to the left of the
                    // player.
                    if (anim_Perso.GetBool("bJump") == false)
                    {
                        createmyprefab(-0.3f, true);
                    }
                }
                anim_Perso.SetBool("bTaunt", false);
                anim_Perso.SetBool("bMove", true);
                anim_Perso.SetBool("bSide", false);
                transform.Translate(new Vector2(1, 0) * fspeedJoueur3 * Time.deltaTime);
                // Only facing 2 flips here, so the sprite turns once when the player starts moving
                // right.
                if (Shoot_RotateJoueur4 == 2)
                {
                    
           
                   
         
                    Flip(); 
                }


            }
            // Left on axis below -0.9, or c without v. It sets bSide and flips only from facing 1.
            if ((Input.GetAxis("Horizontal4") < -0.9) || (Input.GetKey("c") == true && Input.GetKey("v") == false))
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
                if (Shoot_RotateJoueur4 == 1)
                { Flip(); }
                transform.Translate(new Vector2(-1, 0) * fspeedJoueur3 * Time.deltaTime);

            }


            if ((Input.GetButtonDown("Shootj4") == true) || (Input.GetKeyDown("f") == true))
            {

                    // Needs a jump left, Shoot4.Delay4 below zero and more than 0.2 s since the
                    // last jump.
                    if (SautJoueur4 > 0 && Shoot4.Delay4 < 0 && TimerJump > 0.2) {
                        // The body is made kinematic and set back to dynamic just before the
                        // force.
                        anim_Perso.SetBool("bBlock", false);
                        GetComponent<Rigidbody2D>().isKinematic = true;
                        GetComponent<Rigidbody2D>().isKinematic = false;
                        GetComponent<Rigidbody2D>().AddForce(JumpJoueur3);
                        SautJoueur4 -= 1;
                        // The last jump spent raises bDouble.
                        if (SautJoueur4 == 0) { anim_Perso.SetBool("bDouble", true); }
                        // createmyprefab runs after the decrement, so 1 jump left shows
                        // single-jump art and 0 shows double-jump art.
                        if (Shoot_RotateJoueur4 == 1)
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



            // Axis values of exactly ±0.9 leave bMove untouched, since both tests are strict.
            if ((Input.GetAxis("Horizontal4") < -0.9) ||
                (Input.GetAxis("Horizontal4") > 0.9))
            {
                    anim_Perso.SetBool("bMove", true);
                }


                // Stops the walk only if the stick is centred and neither c nor v is held.
                if ((Input.GetAxis("Horizontal4") < 0.9) && (Input.GetAxis("Horizontal4") > -0.9) && Input.GetKey("c") == false && Input.GetKey("v") == false)
                { anim_Perso.SetBool("bMove", false); }
            }
        

    else
        {
            // Entered every frame once lives are out, but acts only while iJoueurDead is 0.
            if ((iNbvie4 < 1) && (iJoueurDead == 0))
            {
                // Player four counts against JoueurTeam2 in 2v2 and against nbNombreJoueur
                // otherwise.
                if (InitialisationPerso.DeuxVsDeux == true)
                {
                    InitialisationPerso.JoueurTeam2 = InitialisationPerso.JoueurTeam2 - 1;}
                else { InitialisationPerso.nbNombreJoueur-=1;
                }


                Transform perso_Death2 =
           Instantiate(createprefabDeath);
                perso_Death2.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);


                // Facing 1 gives the death prefab an x scale of -0.8; facing 2 keeps the prefab's
                // scale.
                if (Shoot_RotateJoueur4 == 1)
                {
                    perso_Death2.localScale = new Vector3(-0.8f, transform.localScale.y, transform.localScale.z);
                }



                // Parked at (100, 100) as a kinematic body, the player stays above the fall check
                // and cannot lose further lives.
                iJoueurDead = 1;
                GetComponent<Rigidbody2D>().isKinematic = true;
                GetComponent<Transform>().position = new Vector2(100f, 100f);


            }




        }

        // Checked even when input is frozen. Random.Range(0, 3) returns 0, 1 or 2, one value per
        // spawn point.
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



            // Losing the last life here makes the next frame take the death branch.
            iNbvie4 -= 1;
            Statue_Damagej4 = true;
            Delay_Imuj4 = 0f;

        }

    }




    /// <summary>
    /// kind true is walk dust. Otherwise single-jump art when SautJoueur4 is 1, else double-jump
    /// art with +0.2 x.
    /// </summary>
    private void createmyprefab(float decalage, bool kind)
    {
        // Double-jump art lands at the same place for either sign rule: an offset of -0.3 gives x
        // - 0.1 and +0.3 gives x + 0.5.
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

        else if (SautJoueur4 == 1)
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
                perso_DJ.position = new Vector3(transform.position.x + decalage+0.2f, transform.position.y, transform.position.z);


            }
            else
            {
                Transform perso_DJ =
                Instantiate(createprefabDJ);
                perso_DJ.position = new Vector3(transform.position.x + decalage+0.2f, transform.position.y, transform.position.z);


            }


        }

    }

    /// <summary>
    /// true spawns Soundr and false spawns Soundl, each at its prefab's own position.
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
    /// Flips x scale on the player and on child 0, which must exist; the double negation keeps the
    /// child's world orientation.
    /// </summary>
    private void Flip()
    {
        iNbFlip4++;
        Vector3 temp = transform.localScale;
        temp.x *= -1;
        transform.localScale = temp;

        Vector3 temp2 = transform.GetChild(0).localScale;
        temp2.x *= -1;
        transform.GetChild(0).localScale = temp2;
    }




}
