/*
 * Runs the match scene through Play's helpers. Each case sets up a match with a player count and a
 * team mode, plays typed lines in Host's format, and checks positions, sprites, static counters
 * and which objects exist. Frame counts become time at 60 frames a second, the stub's fixed
 * Time.deltaTime. The game's static fields keep their values across scene loads, so cases set or
 * reset them directly before playing.
 */
using UnityEngine;
using Xunit;

public class MatchTests : Play
{
	[Fact]
	public void MatchSpawnsThePlayersChosenFromTheirPrefabs()
	{
		Match(2, false);
		Assert.Equal(2, InitialisationPerso.nbNombreJoueur);
		Assert.Equal(5.95f, At("Player2(Clone)").x);
		Assert.Null(Find("Player3(Clone)"));
		Match(3, false);
		Assert.Equal(2.08f, At("Player3(Clone)").y);
		Assert.Null(Find("Player4(Clone)"));
		// These static team counters persist from the earlier matches, so they are zeroed here;
		// after the team match the assertions expect each to be 2.
		InitialisationPerso.JoueurTeam1 = InitialisationPerso.JoueurTeam2 = 0;
		Match(4, true);
		Assert.Equal(6.09f, At("Team2(Clone)").x);
		Assert.NotNull(Find("Team4(Clone)"));
		// In team mode the Team prefabs spawn in place of the Player ones.
		Assert.Null(Find("Player1(Clone)"));
		Assert.Equal(2, InitialisationPerso.JoueurTeam1);
		Assert.Equal(2, InitialisationPerso.JoueurTeam2);
	}

	[Fact]
	public void AttacksAreEnabledAfterTwoAndAHalfSecondsAndTimedObjectsGo()
	{
		Match(2, false);
		// 149 frames of 1/60 s fall just short of 2.5 s, and the two frames that follow pass that
		// mark.
		Run("149:");
		Assert.False(Shoot.Loading);
		Run("2:");
		Assert.True(Shoot.Loading && Shoot2.Loading2 && Shoot3.Loading3 && Shoot4.Loading4);
		Run("40:");
		Assert.NotNull(Find("Icon"));
		Run("3:");
		Assert.Null(Find("Icon"));
		Assert.NotNull(Find("Countdown"));
		Run("6:");
		Assert.Null(Find("Countdown"));
		// The frame holding d is followed by 299 empty frames, about 5 s, and the Sw(Clone) it
		// leaves is still there; two frames later it is gone.
		Run("d", "299:");
		Assert.Equal(1, Count("Sw(Clone)"));
		Run("2:");
		Assert.Equal(0, Count("Sw(Clone)"));
	}

	[Fact]
	public void LightningTrapRisesStrikesAndSinksEveryCycle()
	{
		Match(2, false);
		float rest = At("Trap1").y;
		// Both traps start at y = -5 in Scenes, so Trap1's resting height also serves for Trap2 at
		// the end. A cycle: still at rest after 430 frames, raised by 530, striking by 630,
		// lowered and quiet by 930.
		Run("430:");
		Assert.Equal(rest, At("Trap1").y);
		Run("100:");
		Assert.True(At("Trap1").y > rest);
		Assert.False(Find("Foudre").activeSelf);
		Run("100:");
		Assert.True(Find("Foudre").activeSelf);
		float top = At("Trap1").y;
		Run("300:");
		Assert.False(Find("Foudre").activeSelf);
		Assert.True(At("Trap1").y < top);
		Run("100:");
		// The last argument compares to one decimal place, so a small drift left by the sinking
		// movement passes.
		Assert.Equal(rest, At("Trap2").y, 1);
	}

	[Fact]
	public void LifeDisplaysFollowLivesAndAHeartDropsWhileSomeoneIsLow()
	{
		Match(2, false);
		// Player2 is placed at (5, -7) on four frames, and its display is expected to drop from
		// Life9 to Life5, four below full. Player1's display stays at Life9.
		Run("", "at:Player2(Clone):5:-7", "at:Player2(Clone):5:-7", "at:Player2(Clone):5:-7", "at:Player2(Clone):5:-7", "");
		Assert.Equal("Life5", Find("Life2").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("Life9", Find("Life1").GetComponent<SpriteRenderer>().sprite.name);
		// 690 frames are 11.5 s and 700 frames are about 11.67 s, so the heart is expected to drop
		// between the two.
		Run("690:");
		Assert.Equal(0, Count("Heart(Clone)"));
		Run("10:");
		Assert.Equal(1, Count("Heart(Clone)"));
		Assert.Equal(5.3f, At("Heart(Clone)").y);
		// The empty frame after the hit lets the destroyed heart leave the scene at the end of a
		// frame.
		Run("hit:Player2(Clone):Heart(Clone)", "");
		Assert.Equal(9, MoveJoueur2.iNbvie2);
		Assert.Equal("Life9", Find("Life2").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Null(Find("Heart(Clone)"));
	}

	[Fact]
	public void EndOfMatchChoiceWaitsAHundredFramesThenResetsAndLoadsTheMenu()
	{
		Match(2, false);
		MoveJoueur2.iNbvie2 = 0;
		// The first return press comes before the wait ends, so the sign is still up and no scene
		// has loaded.
		Run("2:", "return", "");
		Assert.NotNull(Find("Sign"));
		// Holding return for three frames counts as a single press, because a key is only "down"
		// on the first frame it is held.
		Run("100:", "3: return");
		Assert.NotNull(Find("Menu"));
		Assert.Equal(9, MoveJoueur2.iNbvie2);
		Assert.Equal(0, MoveJoueur2.iJoueurDead);
		Assert.Equal(0, MovePencarte.Bouge);
		Assert.False(Shoot.Loading);
	}

	[Fact]
	public void AfterATeamMatchReturnDoesNothingAndEscapeGoesBackToCharacterSelect()
	{
		Match(4, true);
		MoveJoueur2.iNbvie2 = MoveJoueur4.iNbvie4 = 0;
		Run("102:", "return", "");
		Assert.NotNull(Find("Sign"));
		Run("3: escape");
		Assert.NotNull(Find("Select"));
	}

	[Fact]
	public void TheLastPlayerStandingRaisesTheSignAndInputStops()
	{
		Match(2, false);
		MoveJoueur2.iNbvie2 = 0;
		Run("2:");
		Assert.Equal(1, InitialisationPerso.nbNombreJoueur);
		Assert.Equal("Joueur1Win", Find("Sign").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Has("Sign", "bMonter"));
		float x = At("Player1(Clone)").x;
		Run("10: d");
		Assert.Equal(x, At("Player1(Clone)").x);
	}

	[Fact]
	public void TheSignNamesTheWinnerInEachMode()
	{
		// Each row lists the players, the team mode, whether player 1, players 2 and 4, and player
		// 3 are out, and the expected sign. The team rows show that players 1 and 3 count as
		// Team1, and players 2 and 4 as Team2.
		foreach (var (players, teams, out1, out2, out3, sign) in new[]
		{
			(2, false, true, true, false, "Draw"),
			(3, false, true, true, false, "Joueur3Win"),
			(4, true, true, false, true, "Team2"),
			(4, true, false, true, false, "Team1"),
		})
		{
			Match(players, teams);
			MoveJoueur.iNbvie = out1 ? 0 : 9;
			MoveJoueur2.iNbvie2 = MoveJoueur4.iNbvie4 = out2 ? 0 : 9;
			MoveJoueur3.iNbvie3 = out3 ? 0 : 9;
			Run("2:");
			Assert.Equal(sign, Find("Sign").GetComponent<SpriteRenderer>().sprite.name);
		}
	}
}
