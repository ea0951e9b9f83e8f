/*
 * Drives player two's fighter each frame, in the same way as player one but with its own axis,
 * arrow keys and buttons. Input moves and mirrors the sprite, starts jumps that spawn effect
 * prefabs and keeps the Animator's booleans current. Lives, facing, jumps, position, knockback and
 * the lock and grill timers are static, so other scripts read and set them by class name. Update
 * ticks timers and applies knockback, takes input while MovePencarte.Bouge is 0 and lives remain,
 * then handles death and falls. Relauch2 uses anim_Perso, so an Update must have run before it.
 */
using UnityEngine;

public class MoveJoueur2 : MonoBehaviour
{
    //significateur de saut
    public static int SautJoueur2;
    /// <summary>
    /// Lives at round start; a fall below y -6 costs one and 0 triggers the death sequence.
    /// </summary>
    public static int iNbvie2 = 9;
    /// <summary>
    /// Facing code: 2 after an even number of flips, 1 after an odd number; it steers flips, jump
    /// effect offsets and the death prefab's mirroring.
    /// </summary>
    public static int Shoot_RotateJoueur2 = 2;

    //public vitesse de déplacement des joueurs
    public float fspeedJoueur2 = 50f;
    /// <summary>
    /// With the clearing threshold at 0, a fall's damage flag lasts about two frames. The fall sets
    /// 0 after this frame's check; the next check sees 0, not below 0, and drops it to -0.01; the
    /// one after clears the flag.
    /// </summary>
    public static float Delay_Imuj2 = -10f;
    //creation saut
    public Vector2 JumpJoueur2 = new Vector2(50f, 50.0f);

    /// <summary>
    /// Effect prefabs instantiated by createmyprefab and createfootstep, selected by offset sign
    /// and remaining jumps.
    /// </summary>
    public Transform createprefabSw;
    public Transform createprefabSj;
    public Transform createprefabSwr;
    public Transform createprefabSjr;
    public Transform createprefabShockwave;
    public Transform createprefabDJ;
    public Transform createprefabSoundr;
    public Transform createprefabSoundl;
    //public significateur de mort
    public static int iJoueurDead;
    //prefab de mort
    public Transform createprefabDeath;
    //creation des animation pour le joueur 2
    public static Animator anim_Perso;
    public static bool Statue_Damagej2;
    /// <summary>
    /// Its parity sets Shoot_RotateJoueur2 each frame.
    /// </summary>
    private int iNbFlip2 = 0;
    /// <summary>
    /// compteurlock drops by 1 per frame and clears bBlock once negative; timej2grill drops by 0.05
    /// per frame and clears grilled once negative.
    /// </summary>
    public static float compteurlock;
    public static float compteurpowaa;
    public static float timej2grill;
    public static float delayimufoudre;
    /// <summary>
    /// Published each frame from the local position for other scripts.
    /// </summary>
    public static float Posx;
    public static float Posy;
    /// <summary>
    /// Real seconds since the last jump; a jump is refused until it exceeds 0.2.
    /// </summary>
    public static float TimerJump;
    private int Move_Sound = 0;
    /// <summary>
    /// 1 requests a push toward +x and 2 toward -x; it is applied and reset to 0 on the next
    /// Update.
    /// </summary>
    public static int iRepoussement;
    /// <summary>
    /// Puts player two back to round-start state: 9 lives, alive, no jumps, no damage, and movement
    /// and jump animations off.
    /// </summary>
    public static void Relauch2()
    {
        SautJoueur2 = 0;
        Statue_Damagej2 = false;
        Delay_Imuj2 = -10f;

        anim_Perso.SetBool("bMove", false);
        anim_Perso.SetBool("bSide", false);
        anim_Perso.SetBool("bJump", false);
        anim_Perso.SetBool("bDouble", false);
        iNbvie2 = 9;
        iJoueurDead = 0;
    }
    /// <summary>
    /// Resets the death flag and the animation booleans, without changing lives or jumps.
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
        TimerJump += Time.deltaTime / 1f * 1f;

        // Forces of (500, 10) or (-500, 10) are added once; clearing the request right away keeps
        // a repeated request from stacking.
        if (iRepoussement == 1) { GetComponent<Rigidbody2D>().AddForce(new Vector2(500, 10)); iRepoussement = 0; }
        else if (iRepoussement == 2) { GetComponent<Rigidbody2D>().AddForce(new Vector2(-500, 10)); iRepoussement = 0; }
        if (anim_Perso.GetBool("bMove") == true)
        {
            // Frames spent walking. Residue 9 and residue 19 give a left and a right footstep
            // every 20 frames; the counter returns to 0 whenever bMove is off.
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
            Move_Sound = 0;
        }
        Posx = transform.localPosition.x;
        Posy = transform.localPosition.y;

        compteurlock -= 1f;
        if (compteurlock < 0)
        {anim_Perso.SetBool("bBlock", false);}
        if (timej2grill<0)
        {anim_Perso.SetBool("grilled", false);}
        timej2grill -= 0.05f;

        if (iNbFlip2%2 == 0)
        {
            Shoot_RotateJoueur2 = 2;
        }
        else
        {
            Shoot_RotateJoueur2 = 1;
        }
        // The flag clears as soon as the timer is below 0, a much shorter window than player one's
        // -0.2.
        if(Delay_Imuj2 < 0f)
        {
            Statue_Damagej2 = false;
        }
        Delay_Imuj2 -= 0.01f;

        // Mirrors the damage flag into the Animator every frame.
        anim_Perso.SetBool("bDamage", Statue_Damagej2);

        // Input is handled only while MovePencarte.Bouge is 0 and at least one life remains.
        if (MovePencarte.Bouge == 0 && iNbvie2 > 0)
        {
            if (Input.GetButtonDown("tauntj2") || Input.GetKeyDown("down"))
            {
                anim_Perso.SetBool("bTaunt", true);
            }
            //Deplacement d'un joueur 2
            if (Input.GetAxis("Horizontal2") > 0.9 || Input.GetKey("right") && !(Input.GetKey("left")))
            {
                anim_Perso.SetBool("bBlock", false);
                // The dust effect appears only when a walk begins from standing on the ground, 0.3
                // behind the direction of travel.
                if ((!anim_Perso.GetBool("bMove")) && (!anim_Perso.GetBool("bJump")))
                {
                    createmyprefab(-0.3f, true);
                }
                anim_Perso.SetBool("bTaunt", false);
                anim_Perso.SetBool("bMove", true);
                anim_Perso.SetBool("bSide", false);
                transform.Translate(new Vector2(1, 0) * fspeedJoueur2 * Time.deltaTime);
                // Code 2 while moving +x triggers one flip; the odd count then yields code 1 next
                // frame, so it does not flip again.
                if (Shoot_RotateJoueur2 == 2)
                {
                    Flip();
                }
            }

            if (Input.GetAxis("Horizontal2") < -0.9 || Input.GetKey("left") && !(Input.GetKey("right")))
            {
                anim_Perso.SetBool("bBlock", false);
                if ((!anim_Perso.GetBool("bMove")) && (!anim_Perso.GetBool("bJump")))
                {
                    createmyprefab(0.3f, true);
                }
                anim_Perso.SetBool("bTaunt", false);
                anim_Perso.SetBool("bMove", true);
                anim_Perso.SetBool("bSide", true);
                if (Shoot_RotateJoueur2 == 1)
                {
                    Flip();
                }
                transform.Translate(new Vector2(-1, 0) * fspeedJoueur2 * Time.deltaTime);

            }
            // Unlike player one, neither the button nor the up arrow is gated by bBlock.
            if (Input.GetButtonDown("Shootj2") || Input.GetKeyDown("up"))
            {
                // Needs a remaining jump, Shoot2.Delay2 below 0 and over 0.2 seconds since the
                // last jump.
                if (SautJoueur2 > 0 && Shoot2.Delay2 < 0 && TimerJump > 0.2)
                {
                    anim_Perso.SetBool("bBlock", false);
                    GetComponent<Rigidbody2D>().isKinematic = true;
                    GetComponent<Rigidbody2D>().isKinematic = false;
                    GetComponent<Rigidbody2D>().AddForce(JumpJoueur2);

                    // Decremented before the effect is chosen. From 2, the first jump leaves 1 and
                    // spawns the single-jump effect; the second leaves 0, sets bDouble and spawns
                    // the DJ effect.
                    SautJoueur2--;
                    if (SautJoueur2 == 0)
                    {
                        anim_Perso.SetBool("bDouble", true);
                    }
                    // Facing code 1 puts the effect at -0.3 and code 2 at +0.3.
                    if (Shoot_RotateJoueur2 == 1)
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

            if (Input.GetAxis("Horizontal2") < -0.9f || Input.GetAxis("Horizontal2") > 0.9f)
            {
                anim_Perso.SetBool("bMove", true);
            }

            // Walking stops only when Horizontal2 is within ±0.9 and neither arrow key is down.
            if (Input.GetAxis("Horizontal2") < 0.9f && Input.GetAxis("Horizontal2") > -0.9f && !(Input.GetKey("left")) && !(Input.GetKey("right")))
            {
                anim_Perso.SetBool("bMove", false);
            }
        }
        // Lives and the input branch's condition are exclusive, so this fires only once lives run
        // out, and iJoueurDead keeps it to one run.
        if (iNbvie2 < 1 && iJoueurDead == 0)
        {
            // Decrements team two in 2v2 mode, otherwise the overall player count.
            if (InitialisationPerso.DeuxVsDeux) { InitialisationPerso.JoueurTeam2--; }
            else { InitialisationPerso.nbNombreJoueur--; }
            Transform Death;
            Death = Instantiate(createprefabDeath);
            Death.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            // With facing code 1 the death effect is mirrored to x scale -0.8.
            if (Shoot_RotateJoueur2 == 1)
            {
                Death.localScale = new Vector3(-0.8f, transform.localScale.y, transform.localScale.z);
            }
            // The body is frozen and moved to (100, 100), high above the fall line, so the fall
            // check below never fires for a dead player.
            GetComponent<Rigidbody2D>().isKinematic = true;
            gameObject.GetComponent<Transform>().position = new Vector2(100, 100);
            iJoueurDead = 1;
        }
        // Below y -6 the player reappears at one of three fixed points; Random.Range(0, 3) yields
        // 0, 1 or 2.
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
            // A fall costs a life and opens the damage window; reaching 0 lives leads to the death
            // branch on the next Update.
            iNbvie2 -= 1;
            Statue_Damagej2 = true;
            Delay_Imuj2 = 0f;
        }
    }
    /// <summary>
    /// true instantiates the right footstep prefab, false the left one.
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
    /// kind true makes the walking effect and false the jump effect; the offset's sign picks the
    /// variant and shifts x. SautJoueur2 of 1 here means the first of two jumps has just been used.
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
            if (SautJoueur2 == 1)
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
                    // The DJ effect lands at x + decalage + 0.2 either way: x - 0.1 for -0.3 and x
                    // + 0.5 for +0.3.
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
    /// Mirrors the player on x and applies the opposite mirroring to its first child, whose net
    /// orientation therefore stays the same. A first child must exist.
    /// </summary>
    void Flip()
    {
        iNbFlip2 += 1;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;

        Vector3 childScale = transform.GetChild(0).localScale;
        childScale.x *= -1;
        transform.GetChild(0).localScale = childScale;
    }
}
