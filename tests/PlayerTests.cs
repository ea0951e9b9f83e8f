/*
 * Checks player behaviour end to end. Each test begins with Match, which resets the shared statics
 * and loads the scene. It then feeds Run lines of keys and scripted contacts, and asserts on the
 * statics, animator flags, positions, forces and clone counts that follow. The team-mode halves
 * call Match again, so lives and counts start fresh.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
	/// <summary>
	/// Returns the last force recorded on the object's Rigidbody2D, or a zero vector if there is
	/// none, so knockback can be compared by value.
	/// </summary>
	Vector2 LastPush(string name) => Find(name).GetComponent<Rigidbody2D>().forces.LastOrDefault();

	[Fact]
	public void EachPlayerWalksTurnsJumpsTwiceAndTaunts()
	{
		Match(4, false);
		Run("20:");
		// Player n uses row n-1, with keys in the order move right, jump, taunt.
		string[][] keys = { new[] { "d", "z", "a" }, new[] { "right", "up", "down" }, new[] { "j", "y", "h" }, new[] { "v", "f", "b" } };
		for (int n = 1; n <= 4; n++)
		{
			string player = "Player" + n + "(Clone)";
			string[] key = keys[n - 1];
			float x = At(player).x;
			// Taken before the move, so the asserts below count only this player's dust and
			// footstep clones.
			int dust = Count("Sw(Clone)"), steps = Count("Soundl(Clone)");
			Run("enter:" + player + ":Ground " + key[0]);
			Assert.True(At(player).x > x);
			// Moving right is expected to flip the sprite to a negative x scale.
			Assert.True(Find(player).transform.localScale.x < 0);
			Assert.True(Has(player, "bMove"));
			Run("10: " + key[0], "");
			Assert.Equal(dust + 1, Count("Sw(Clone)"));
			Assert.Equal(steps + 1, Count("Soundl(Clone)"));
			Assert.False(Has(player, "bMove"));
			Run(key[1]);
			Assert.True(Has(player, "bJump"));
			Assert.False(Has(player, "bDouble"));
			Run("15:", key[1]);
			Assert.True(Has(player, "bDouble"));
			Run(key[2]);
			Assert.True(Has(player, "bTaunt"));
		}
		// Each player makes one jump clone and one double-jump clone, so four players give four of
		// each.
		Assert.Equal(4, Count("Sj(Clone)"));
		Assert.Equal(4, Count("DJ(Clone)"));
	}

	[Fact]
	public void AFallCostsALifeAndADeathLowersThePlayerOrTeamCountOnce()
	{
		void FallNineTimes(string player)
		{
			// Nine falls from full lives take the player to zero, so its death runs only once.
			for (int i = 0; i < 9; i++)
			{
				Run("at:" + player + ":0:-7");
			}
			Run("3:");
		}

		Match(3, false);
		Run("", "at:Player3(Clone):0:-7");
		Assert.Equal(8, MoveJoueur3.iNbvie3);
		Vector3 at = At("Player3(Clone)");
		// After one fall the player must be at one of these three respawn points.
		Assert.Contains((at.x, at.y), new[] { (-8f, -3f), (6f, 0f), (0f, 3f) });
		FallNineTimes("Player3(Clone)");
		// Three players less the dead one leaves 2. The dead player is parked at x = 100 and made
		// kinematic.
		Assert.Equal(2, InitialisationPerso.nbNombreJoueur);
		Assert.Equal(1, Count("Death(Clone)"));
		Assert.Equal(100, At("Player3(Clone)").x);
		Assert.True(Find("Player3(Clone)").GetComponent<Rigidbody2D>().isKinematic);

		Match(4, true);
		Run("");
		FallNineTimes("Team4(Clone)");
		// Team4's death lowers the second team from 2 to 1, while the overall player count stays
		// at 4.
		Assert.Equal(2, InitialisationPerso.JoueurTeam1);
		Assert.Equal(1, InitialisationPerso.JoueurTeam2);
		Assert.Equal(4, InitialisationPerso.nbNombreJoueur);
	}

	[Fact]
	public void AttackStrikesAFacedOpponentNearbyOrElseFires()
	{
		Match(2, false);
		// The 160 wait is what allows attacks, as the next test shows by leaving it out. Player1
		// faces right with Player2 one unit ahead at the same height.
		Run("160:", "d", "at:Player1(Clone):3:-0.4 at:Player2(Clone):4:-0.4", "space", "20:");
		// A strike costs two lives, so 9 becomes 7. It pushes by (500, 10) and fires no bullet.
		Assert.Equal(7, MoveJoueur2.iNbvie2);
		Assert.Equal(1, Count("Strike(Clone)"));
		Assert.Equal(new Vector2(500, 10), LastPush("Player2(Clone)"));
		Assert.Null(Find("Bullet1(Clone)"));
		// After turning left with q, the opponent is behind. The attack fires a bullet moving left
		// at 30 and takes no life.
		Run("q", "space", "20:");
		Assert.Equal(7, MoveJoueur2.iNbvie2);
		Assert.Equal(new Vector2(-30, 0), Find("Bullet1(Clone)").GetComponent<Rigidbody2D>().velocity);

		// A strike on the opponent in front fires no projectile, whoever else is in range behind.
		Match(4, false);
		Run("160:");
		// Each row holds a face-right key, an attack key and three opponent numbers. The first
		// opponent is placed at x = 4, in front of the attacker at 3; the others are at 2 and 1.5,
		// behind it.
		string[][] keys = { new[] { "d", "space", "2", "3", "4" }, new[] { "right", "return", "1", "3", "4" }, new[] { "j", "u", "1", "2", "4" }, new[] { "v", "x", "1", "2", "3" } };
		for (int n = 1; n <= 4; n++)
		{
			string[] key = keys[n - 1];
			int strikes = Count("Strike(Clone)");
			Run(key[0], "at:Player" + n + "(Clone):3:-0.4 at:Player" + key[2] + "(Clone):4:-0.4 at:Player" + key[3] + "(Clone):2:-0.4 at:Player" + key[4] + "(Clone):1.5:-0.4", key[1], "20:");
			Assert.Equal(strikes + 1, Count("Strike(Clone)"));
			Assert.Null(Find("Bullet" + n + "(Clone)"));
		}
	}

	[Fact]
	public void NoAttackBeforeAttacksAreEnabledNorOnAnOpponentOutOfReach()
	{
		Match(2, false);
		Run("d", "at:Player1(Clone):3:-0.4 at:Player2(Clone):4:-0.4", "space", "20:");
		Assert.Equal(9, MoveJoueur2.iNbvie2);
		Assert.False(Has("Player1(Clone)", "bAttak"));
		Assert.Null(Find("Bullet1(Clone)"));
		// At 5.5 the opponent is 2.5 units away and out of reach, so a bullet moving right is
		// fired instead.
		Run("160:", "at:Player2(Clone):5.5:-0.4", "space", "20:");
		Assert.Equal(9, MoveJoueur2.iNbvie2);
		Assert.Equal(new Vector2(30, 0), Find("Bullet1(Clone)").GetComponent<Rigidbody2D>().velocity);
	}

	[Fact]
	public void InTeamModeStrikesSkipTeamMatesOnly()
	{
		Match(4, true);
		// Team3 stands in front of Team1 but is a team mate, so it keeps 9 lives and a bullet is
		// fired.
		Run("160:", "d", "at:Team1(Clone):-2:0 at:Team3(Clone):-1:0", "space", "20:");
		Assert.Equal(9, MoveJoueur3.iNbvie3);
		Assert.NotNull(Find("Bullet1(Clone)"));
		// Team2 at -1 faces Team1 at -2. Team1 drops from 9 to 7 lives, and no Bullet2 appears
		// because the strike landed.
		Run("at:Team2(Clone):-1:0 at:Team3(Clone):-5:-4", "return", "20:");
		Assert.Equal(7, MoveJoueur.iNbvie);
		Assert.Null(Find("Bullet2(Clone)"));
	}

	[Fact]
	public void ProjectileTakesOneLifeShowsAnImpactAndGoes()
	{
		Match(2, false);
		Run("160:", "space", "20:", "hit:Bullet1(Clone):Player2(Clone)");
		Assert.Equal(8, MoveJoueur2.iNbvie2);
		Assert.Null(Find("Bullet1(Clone)"));
		Assert.Equal(1, Count("Paf(Clone)") + Count("Pow(Clone)") + Count("Bow(Clone)"));
	}

	[Fact]
	public void AnImmunePlayerLosesNoLifeToAProjectile()
	{
		Match(2, false);
		// The first hit leaves Player2 immune, so the second bullet goes without taking a life.
		// Lives stay at 8, and there is one impact clone.
		Run("160:", "space", "20:", "hit:Bullet1(Clone):Player2(Clone)", "space", "10:");
		Run("hit:Bullet1(Clone):Player2(Clone)");
		Assert.Equal(8, MoveJoueur2.iNbvie2);
		Assert.Null(Find("Bullet1(Clone)"));
		Assert.Equal(1, Count("Paf(Clone)") + Count("Pow(Clone)") + Count("Bow(Clone)"));
	}

	[Fact]
	public void ProjectilesGoOnGroundBarrelLightningAndEachOther()
	{
		Match(2, false);
		Run("160:");
		foreach (string other in new[] { "Ground", "Barrel", "Foudre", "Bullet2(Clone)" })
		{
			Run("space return", "20:", "hit:Bullet1(Clone):" + other);
			Assert.Null(Find("Bullet1(Clone)"));
			Run("20:");
		}
	}

	[Fact]
	public void TeamProjectilesPassTheirOwnTeamWhileBothTeamsFire()
	{
		Match(4, true);
		Run("160:", "space", "20:", "return", "20:");
		Run("hit:Bullet1(Clone):Team3(Clone)", "hit:Bullet2(Clone):Team4(Clone)");
		Assert.Equal(9, MoveJoueur3.iNbvie3);
		Assert.Equal(9, MoveJoueur4.iNbvie4);
		Run("hit:Bullet1(Clone):Team2(Clone)");
		Assert.Equal(8, MoveJoueur2.iNbvie2);
	}

	[Fact]
	public void GroundBarrelLightningAndPlayersActOnContact()
	{
		Match(2, false);
		Run("", "enter:Player1(Clone):Ground");
		// Saut is 2 on the ground or a barrel, and 1 after leaving the ground.
		Assert.Equal(2, MoveJoueur.Saut);
		Run("exit:Player1(Clone):Ground");
		Assert.Equal(1, MoveJoueur.Saut);
		Run("enter:Player1(Clone):Barrel");
		Assert.Equal(2, MoveJoueur.Saut);
		Assert.Equal(new Vector2(50, 50), LastPush("Player1(Clone)"));
		Run("enter:Player1(Clone):FoudreDroite");
		Assert.True(Has("Player1(Clone)", "grilled"));
		Assert.Equal(new Vector2(-300, 100), LastPush("Player1(Clone)"));
		// An immediate second lightning contact leaves the last push unchanged. After ten steps,
		// FoudreGauche pushes right.
		Run("enter:Player1(Clone):FoudreGauche");
		Assert.Equal(new Vector2(-300, 100), LastPush("Player1(Clone)"));
		Run("10:", "enter:Player1(Clone):FoudreGauche");
		Assert.Equal(new Vector2(300, 100), LastPush("Player1(Clone)"));
		Run("hit:Player1(Clone):Player2(Clone)");
		Assert.Equal(new Vector2(50, 50), LastPush("Player1(Clone)"));
		Assert.Equal(new Vector2(50, 50), LastPush("Player2(Clone)"));
	}

	[Fact]
	public void AHeartGivesNothingToAPlayerWithNoLives()
	{
		Match(3, false);
		// Player3 has no lives when it takes the heart. The heart is removed, yet Player3 stays at
		// 0.
		MoveJoueur3.iNbvie3 = 0;
		MoveJoueur2.iNbvie2 = 5;
		Run("705:", "hit:Player3(Clone):Heart(Clone)", "");
		Assert.Equal(0, MoveJoueur3.iNbvie3);
		Assert.Null(Find("Heart(Clone)"));
	}
}
