/*
 * Every frame, shows or hides per-slot objects to match the static flag MenuPerso.ChoixModeJeux
 * and the count MenuPerso.NombreJoueurMenu. When the flag is true, Actualj2–4 and Actualj12–42 are
 * switched on and Actualj11–41 off. When it is false, Actualj2b–4b and Actualj11–41 are switched
 * on and the other sets off. Objects for slots 3 and 4 are switched on only when the count is
 * above 2 or above 3. Because this runs in Update, a change to either static shows on the next
 * frame.
 */
using UnityEngine;

public class ChoixPersosTeamGestion : MonoBehaviour {

	public GameObject Actualj2;
	public GameObject Actualj3;
	public GameObject Actualj4;
	public GameObject Actualj2b;
	public GameObject Actualj3b;
	public GameObject Actualj4b;
	public GameObject Actualj12;
	public GameObject Actualj22;
	public GameObject Actualj32;
	public GameObject Actualj42;
	public GameObject Actualj11;
	public GameObject Actualj21;
	public GameObject Actualj31;
	public GameObject Actualj41;

	// Use this for initialization
	void Awake () {
	 
	}
	
	// Update is called once per frame
	void Update () {
		// With fewer than 3 players, the slot 3 and 4 objects of the 1 and 2 sets are forced off
		// before either mode branch runs, and the guarded SetActive(true) calls below then leave
		// them off.
		if (MenuPerso.NombreJoueurMenu < 3)
		{
			Actualj31.SetActive(false);
			Actualj41.SetActive(false);
			Actualj32.SetActive(false);
			Actualj42.SetActive(false);
		}

		if (MenuPerso.ChoixModeJeux == true)
		{
			Actualj2b.SetActive(false);
			Actualj3b.SetActive(false);
			Actualj4b.SetActive(false);
		}




		

		if (MenuPerso.ChoixModeJeux == false)
		{
			Actualj2.SetActive(false);
			Actualj3.SetActive(false);
			Actualj4.SetActive(false);
			Actualj2b.SetActive(true);
			if (MenuPerso.NombreJoueurMenu > 2)
			{Actualj3b.SetActive(true);}
			if (MenuPerso.NombreJoueurMenu > 3)
			{Actualj4b.SetActive(true);}
			
			
			
			Actualj12.SetActive(false);
			Actualj22.SetActive(false);
			if (MenuPerso.NombreJoueurMenu > 2)
			{Actualj32.SetActive(false);}
			if (MenuPerso.NombreJoueurMenu > 3)
			{Actualj42.SetActive(false);}

			Actualj11.SetActive(true);
			Actualj21.SetActive(true);
			if (MenuPerso.NombreJoueurMenu > 2)
			{Actualj31.SetActive(true);}
			if (MenuPerso.NombreJoueurMenu > 3)
			{Actualj41.SetActive(true);}
		}
		else
		{
			// Actualj3 and Actualj4 are switched on only for players who are in, like the other
			// per-slot objects.
			Actualj2.SetActive(true);
			if (MenuPerso.NombreJoueurMenu > 2)
			{Actualj3.SetActive(true);}
			if (MenuPerso.NombreJoueurMenu > 3)
			{Actualj4.SetActive(true);}
			Actualj12.SetActive(true);
			Actualj22.SetActive(true);
			if (MenuPerso.NombreJoueurMenu > 2)
			{Actualj32.SetActive(true);}
			if (MenuPerso.NombreJoueurMenu > 3)
			{Actualj42.SetActive(true);}
			
			Actualj11.SetActive(false);
			Actualj21.SetActive(false);
			if (MenuPerso.NombreJoueurMenu > 2)
			{Actualj31.SetActive(false);}
			if (MenuPerso.NombreJoueurMenu > 3)
			{Actualj41.SetActive(false);}
		}
		
	}
}
