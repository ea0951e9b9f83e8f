/*
 * Shows the round result. Each frame it checks the player or team counts in InitialisationPerso
 * and puts the matching win or draw sprite on its SpriteRenderer. It then raises the sign through
 * the animator's bMonter flag and sets Bouge to 1, which stops input in the player movement
 * scripts. Start must run first so anim2 is set.
 */
using UnityEngine;

public class MovePencarte : MonoBehaviour {

    public static Animator anim2;
    /// <summary>
    /// 0 while the round runs; set to 1 once a result shows, and never set back here.
    /// </summary>
    public static int Bouge;
    public Sprite Joueur1Win;
    public Sprite Joueur2Win;
    public Sprite Joueur3Win;
    public Sprite Joueur4Win;
    public Sprite Team1;
    public Sprite Team2;
    public Sprite Draw;


    public static int fTimer = 0;

    // Use this for initialization
    void Start () {

        anim2 = GetComponent<Animator>();
        anim2.SetBool("bMonter", false);
    }

    void awake()
    {
        anim2.SetBool("bMonter", false);
        fTimer = 30;
    }

    /// <summary>
    /// Runs every frame, so once a result holds, its sprite and flags are set again each frame.
    /// </summary>
    void Update () {
	
        if (InitialisationPerso.DeuxVsDeux == false)
        {
            // With one player left, the first of players one to four with lives wins. Bouge still
            // becomes 1 even if none has lives.
            if (InitialisationPerso.nbNombreJoueur == 1)
            {
                if (MoveJoueur.iNbvie > 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = Joueur1Win;
                    anim2.SetBool("bMonter", true);

                }
                else if (MoveJoueur2.iNbvie2 > 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = Joueur2Win;
                    anim2.SetBool("bMonter", true);

                }

                else if (MoveJoueur3.iNbvie3 > 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = Joueur3Win;
                    anim2.SetBool("bMonter", true);

                }

                else if (MoveJoueur4.iNbvie4 > 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = Joueur4Win;
                    anim2.SetBool("bMonter", true);
                }

                Bouge = 1;

            }
            else if (InitialisationPerso.nbNombreJoueur == 0)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = Draw;
                anim2.SetBool("bMonter", true);
                Bouge = 1;

            }
        }
        if (InitialisationPerso.DeuxVsDeux == true)
        {
            // If both teams reach 0 together, JoueurTeam2 is tested first, so team one is shown.
            if ((InitialisationPerso.JoueurTeam1 == 0) || (InitialisationPerso.JoueurTeam2 == 0))
            {
                if (InitialisationPerso.JoueurTeam2 == 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = Team1;
                    anim2.SetBool("bMonter", true);

                }

                else if (InitialisationPerso.JoueurTeam1 == 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = Team2;
                    anim2.SetBool("bMonter", true);

                }



                Bouge = 1;
            }
        }

  
    }

}
