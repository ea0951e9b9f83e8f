using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the scripts through the example's own host, with input typed as a user types it.
/// </summary>
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();
	protected readonly Host host;

	protected Play()
	{
		host = new Host(output);
		Application.quitting = false;
		Application.urlOpened = null;
		Application.levelToLoad = -1;
	}

	/// <summary>
	/// Loads the match as character select leaves it, every player at full lives and in no
	/// damage, attack or death state, the ones not playing at the origin.
	/// </summary>
	protected void Match(int players, bool teams)
	{
		MenuPerso.NombreJoueurMenu = players;
		MenuPerso.ChoixModeJeux = teams;
		MoveJoueur.iNbvie = MoveJoueur2.iNbvie2 = MoveJoueur3.iNbvie3 = MoveJoueur4.iNbvie4 = 9;
		MoveJoueur.iJoueurDead = MoveJoueur2.iJoueurDead = MoveJoueur3.iJoueurDead = MoveJoueur4.iJoueurDead = 0;
		MoveJoueur.Delay_Imu = MoveJoueur2.Delay_Imuj2 = MoveJoueur3.Delay_Imuj3 = MoveJoueur4.Delay_Imuj4 = -10;
		MoveJoueur.Posx = MoveJoueur2.Posx = MoveJoueur3.Posx = MoveJoueur4.Posx = 0;
		MoveJoueur.Posy = MoveJoueur2.Posy = MoveJoueur3.Posy = MoveJoueur4.Posy = 0;
		MovePencarte.Bouge = 0;
		Shoot.Loading = Shoot2.Loading2 = Shoot3.Loading3 = Shoot4.Loading4 = false;
		host.Load(3);
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			host.Run(line);
		}
	}

	protected GameObject Find(string name) => host.Find(name);

	protected bool Has(string name, string flag) => Find(name).GetComponent<Animator>().GetBool(flag);

	protected Vector3 At(string name) => Find(name).transform.position;

	protected int Count(string name) => PlayerLoop.objects.Count(go => go.name == name);
}
