using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene's objects with the real scripts, as Unity's scene loading does: the public
/// fields are set before the objects join the scene and wake. Missing art is a sprite with a name.
/// Scene indexes: 0 loading screen, 1 main menu, 2 character select, 3 match, 4 credits.
/// </summary>
public static class Scenes
{
	static readonly List<GameObject> scene = new List<GameObject>();

	public static void Build(int index)
	{
		scene.Clear();
		switch (index)
		{
			case 0:
				Make("Loading").AddComponent<Chargement>();
				GameObject video = Make("Video");
				video.AddComponent<Renderer>().material = new Material { mainTexture = new MovieTexture { name = "Movie" } };
				video.AddComponent<testvideo>();
				break;
			case 1:
				Make("Menu").AddComponent<MenuElement>();
				for (int i = 1; i <= 4; i++)
				{
					GameObject button = Make("Button" + i);
					button.AddComponent<Animator>();
					button.AddComponent<AnimMenu>().numbouton = i;
				}
				Crea();
				break;
			case 2:
				Fill<GameObject>(Make("Select").AddComponent<MenuPerso>(), Make);
				Fill<GameObject>(Make("Slots").AddComponent<ChoixPersosTeamGestion>(), Make);
				break;
			case 3:
				Match();
				break;
			case 4:
				var credit = Make("Credits").AddComponent<Credit>();
				Fill<GameObject>(credit, Make);
				credit.Fleche.AddComponent<FlecheCredit>();
				credit.Fleche.transform.position = new Vector2(-6, 2.454f);
				Crea();
				break;
		}
		foreach (GameObject go in scene)
		{
			PlayerLoop.Add(go);
		}
	}

	static void Match()
	{
		var init = Make("Setup").AddComponent<InitialisationPerso>();
		init.PrefabJoueur1 = Player(1, "Player1");
		init.PrefabJoueur2 = Player(2, "Player2");
		init.PrefabJoueur3 = Player(3, "Player3");
		init.PrefabJoueur4 = Player(4, "Player4");
		init.PrefabTEAM1 = Player(1, "Team1");
		init.PrefabTEAM2 = Player(2, "Team2");
		init.PrefabTEAM3 = Player(3, "Team3");
		init.PrefabTEAM4 = Player(4, "Team4");
		Make("Countdown").AddComponent<GameLaunch>();
		Make("Icon").AddComponent<Icone>();

		var traps = Make("Traps").AddComponent<GestionFoudre>();
		Fill<GameObject>(traps, Make);
		traps.Trap1.transform.position = new Vector2(-3, -5);
		traps.Trap2.transform.position = new Vector2(3, -5);
		traps.Foudre.tag = "Foudre";
		traps.Foudre.SetActive(false);
		Prefab("FoudreDroite", "FoudreDroite").transform.SetParent(traps.Foudre.transform);
		Prefab("FoudreGauche", "FoudreGauche").transform.SetParent(traps.Foudre.transform);

		// The sign updates before the life displays, so that the end-of-match reset of
		// MovePencarte.Bouge is not undone in the same frame.
		GameObject sign = Make("Sign");
		sign.transform.position = new Vector2(0, -8);
		sign.AddComponent<SpriteRenderer>();
		sign.AddComponent<Animator>();
		Fill(sign.AddComponent<MovePencarte>(), name => new Sprite { name = name });

		Transform heart = Prefab("Heart", "AddCoeur").transform;
		Sprite[] lives = Enumerable.Range(1, 9).Select(i => new Sprite { name = "Life" + i }).ToArray();
		for (int i = 1; i <= 4; i++)
		{
			GameObject display = Make("Life" + i);
			display.transform.position = new Vector2(-9 + 4 * i, 4.5f);
			display.AddComponent<SpriteRenderer>();
			var life = display.AddComponent<Lifeplayer>();
			life.PlayerLife = i;
			life.FullLife = lives;
			life.createLife = heart;
		}

		Make("Ground").tag = "Sol";
		Make("Barrel").tag = "Tonneau";
	}

	/// <summary>
	/// A player prefab: its tag, Animator, body and collider, one child, its movement and attack
	/// scripts with the effects and the projectile they spawn, and Collision.
	/// </summary>
	static Transform Player(int number, string name)
	{
		GameObject player = Prefab(name, number == 1 ? "Player" : "Player" + number);
		Prefab(name + "Sprite", "Untagged").transform.SetParent(player.transform);
		player.AddComponent<Animator>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>();
		Type[] moves = { typeof(MoveJoueur), typeof(MoveJoueur2), typeof(MoveJoueur3), typeof(MoveJoueur4) };
		Type[] shoots = { typeof(Shoot), typeof(Shoot2), typeof(Shoot3), typeof(Shoot4) };
		Fill(player.AddComponent(moves[number - 1]), Effect);
		dynamic shoot = player.AddComponent(shoots[number - 1]);
		shoot.createprefabCac = Effect("Strike");

		GameObject bullet = Prefab("Bullet" + number, "Bullet");
		bullet.AddComponent<Rigidbody2D>();
		bullet.AddComponent<Collider2D>();
		var impact = bullet.AddComponent<Impact>();
		impact.NumJoueurShoot = number;
		Fill(impact, Effect);
		impact.createprefabPaf.gameObject.AddComponent<Paf>();
		shoot.createprefab = bullet.transform;

		player.AddComponent<Collision>();
		return player.transform;
	}

	static Transform Effect(string name)
	{
		GameObject effect = Prefab(name, "Untagged");
		effect.AddComponent<Destruction>();
		return effect.transform;
	}

	static void Crea()
	{
		GameObject crea = Make("Crea");
		crea.AddComponent<Animator>();
		crea.AddComponent<AnimeCrea>();
	}

	/// <summary>
	/// An object of the scene being built.
	/// </summary>
	static GameObject Make(string name)
	{
		var go = new GameObject(name);
		scene.Add(go);
		return go;
	}

	static GameObject Prefab(string name, string tag) => new GameObject(name) { tag = tag };

	/// <summary>
	/// Sets each public field of type T on the script to a new T named after the field, less its
	/// "createprefab" prefix.
	/// </summary>
	static void Fill<T>(Component script, Func<string, T> make)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.FieldType == typeof(T)))
		{
			field.SetValue(script, make(field.Name.Replace("createprefab", "")));
		}
	}
}
