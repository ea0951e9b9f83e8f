/*
 * Spawns the players for a match from the menu's choices and copies MenuPerso's player count and
 * mode into static fields that other scripts read. Free-for-all uses the PrefabJoueur prefabs and
 * team mode the PrefabTEAM ones, with the same fixed spawn point per slot. The spawned count is
 * stored in nbNombreJoueur. In team mode each team starts at two players.
 */
using UnityEngine;

public class InitialisationPerso : MonoBehaviour {
	public Transform PrefabJoueur1;
	public Transform PrefabJoueur2;
	public Transform PrefabJoueur3;
	public Transform PrefabJoueur4;

	public Transform PrefabTEAM1;
	public Transform PrefabTEAM2;
	public Transform PrefabTEAM3;
	public Transform PrefabTEAM4;

	/// <summary>
	/// Set to the spawned count. Lifeplayer offers a restart in free-for-all once this falls below
	/// 2.
	/// </summary>
	public static int nbNombreJoueur = 0;
	public static int NombreJoueur = 0;
	/// <summary>
	/// Only an inspector field here, since Awake takes the count from MenuPerso instead.
	/// </summary>
	[Range(2,4)]
	public int ChoixDuNombreDeJoueur;
	public static bool DeuxVsDeux = true;

	
	public static int JoueurTeam1 = 0;
	public static int JoueurTeam2 = 0;
	
	void Awake()
	{
		// A count other than 2, 3 or 4 spawns nobody and leaves nbNombreJoueur at its previous
		// value, because only those three counts have a branch.
		NombreJoueur = MenuPerso.NombreJoueurMenu;
		DeuxVsDeux = MenuPerso.ChoixModeJeux;
		if (DeuxVsDeux == false) 
		{
			if (NombreJoueur == 2)
			{
				
				Transform prefab1;
				prefab1 = Instantiate(PrefabJoueur1);
				prefab1.position = new Vector2(-4.728373f,-0.4107139f);
				
				Transform prefab2;
				prefab2 = Instantiate(PrefabJoueur2);
				prefab2.position = new Vector2(5.95f,-0.4107139f);
				
				
				
				nbNombreJoueur = 2;
				
			}
			if (NombreJoueur == 3)
			{	
				
				Transform prefab1;
				prefab1 = Instantiate(PrefabJoueur1);
				prefab1.position = new Vector2(-4.728373f,-0.4107139f);
				
				Transform prefab2;
				prefab2 = Instantiate(PrefabJoueur2);
				prefab2.position = new Vector2(5.95f,-0.4107139f);
				
				Transform prefab3;
				prefab3 = Instantiate(PrefabJoueur3);
				prefab3.position = new Vector2(-0.04f,2.08f);
				
				nbNombreJoueur = 3;
			}
			if (NombreJoueur == 4)
			{	
				
				Transform prefab1;
				prefab1 = Instantiate(PrefabJoueur1);
				prefab1.position = new Vector2(-4.728373f,-0.4107139f);
				
				Transform prefab2;
				prefab2 = Instantiate(PrefabJoueur2);
				// With four players, player 2 uses a slightly different spot than with two or
				// three. Players 3 and 4 go below players 1 and 2 instead of the raised middle
				// spot used for a lone third player.
				prefab2.position = new Vector2(6.09f,-0.55f);
				
				Transform prefab3;
				prefab3 = Instantiate(PrefabJoueur3);
				prefab3.position = new Vector2(-4.952914f,-4.115655f);
				
				Transform prefab4;
				prefab4 = Instantiate(PrefabJoueur4);
				prefab4.position = new Vector2(6.012217f,-4.003385f);
				nbNombreJoueur = 4;
				
			}
		} 
		else 
		{
			
			if (NombreJoueur == 2)
			{
				
				Transform prefab1;
				prefab1 = Instantiate(PrefabTEAM1);
				prefab1.position = new Vector2(-4.728373f,-0.4107139f);
				
				Transform prefab2;
				prefab2 = Instantiate(PrefabTEAM2);
				prefab2.position = new Vector2(5.95f,-0.4107139f);
				
				
				
				nbNombreJoueur = 2;
				
			}
			if (NombreJoueur == 3)
			{	
				
				Transform prefab1;
				prefab1 = Instantiate(PrefabTEAM1);
				prefab1.position = new Vector2(-4.728373f,-0.4107139f);
				
				Transform prefab2;
				prefab2 = Instantiate(PrefabTEAM2);
				prefab2.position = new Vector2(5.95f,-0.4107139f);
				
				Transform prefab3;
				prefab3 = Instantiate(PrefabTEAM3);
				prefab3.position = new Vector2(-0.04f,2.08f);
				
				nbNombreJoueur = 3;
			}
			if (NombreJoueur == 4)
			{	
				
				Transform prefab1;
				prefab1 = Instantiate(PrefabTEAM1);
				prefab1.position = new Vector2(-4.728373f,-0.4107139f);
				
				Transform prefab2;
				prefab2 = Instantiate(PrefabTEAM2);
				prefab2.position = new Vector2(6.09f,-0.55f);
				
				Transform prefab3;
				prefab3 = Instantiate(PrefabTEAM3);
				prefab3.position = new Vector2(-4.952914f,-4.115655f);
				
				Transform prefab4;
				prefab4 = Instantiate(PrefabTEAM4);
				prefab4.position = new Vector2(6.012217f,-4.003385f);
				nbNombreJoueur = 4;
				
			}
		}

		// Team counts are set only in team mode. In free-for-all they keep their old values, which
		// Lifeplayer does not read in that mode.
		if (DeuxVsDeux == true) 
		{
			JoueurTeam1 = 2;
			JoueurTeam2 = 2;
		}

	}
	void Update()
	{


	}
}
