/*
 * Plays the loading screen, the main menu, character select and the credits, and checks the static
 * menu choices, which objects are active and what the host printed. A key counts as pressed only
 * on a frame where it is held and was not held the frame before. That is why blank lines sit
 * between repeated key lines, so that each one is a fresh press.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void LoadingScreenLoadsTheMenuAfterThreeAndAHalfSeconds()
	{
		host.Load(0);
		// 200 frames are about 3.33 s and 220 frames about 3.67 s, which brackets the 3.5 s wait.
		Run("200:");
		Assert.NotNull(Find("Loading"));
		Run("20:");
		Assert.Contains("LoadLevel 1", output.ToString());
		Assert.NotNull(Find("Menu"));
	}

	[Fact]
	public void TheMoviePlaysFromTheStartAndKeyAPausesAndPlaysIt()
	{
		host.Load(0);
		var movie = (MovieTexture)Find("Video").GetComponent<Renderer>().material.mainTexture;
		Run("");
		Assert.True(movie.isPlaying);
		// The second frame still holds a, so it is not a new press and the movie stays paused.
		Run("a", "a");
		Assert.False(movie.isPlaying);
		Run("", "a");
		Assert.True(movie.isPlaying);
	}

	[Fact]
	public void MainMenuMovesToTheLastEntryAndOpensTheWebPage()
	{
		// This static is set before the load because scene loads keep static values.
		Credit.ChoixCredit = 1;
		host.Load(1);
		Run("60: Vertical=-1");
		Assert.Equal(4, MenuElement.ChoixButon);
		Assert.True(Has("Button4", "bPlay"));
		Assert.False(Has("Button1", "bPlay"));
		Assert.True(Has("Crea", "CreaFeedBack"));
		Run("3: return");
		// Return is held for three frames but pressed only once, so exactly one OpenURL line must
		// be printed.
		Assert.Single(output.ToString().Split('\n'), line => line.Contains("OpenURL"));
	}

	[Fact]
	public void MainMenuChoiceIsClampedStepsEveryThirdOfASecondAndEachEntryActs()
	{
		host.Load(1);
		// Moving up from the first entry leaves the choice at 1.
		Run("Vertical=1");
		Assert.Equal(1, MenuElement.ChoixButon);
		// 17 frames stay short of a third of a second (20 frames), so the choice has not stepped
		// yet; one more frame steps it.
		Run("17: Vertical=-1");
		Assert.Equal(1, MenuElement.ChoixButon);
		Run("Vertical=-1");
		Assert.Equal(2, MenuElement.ChoixButon);
		Run("100: Vertical=-1");
		Assert.Equal(4, MenuElement.ChoixButon);

		host.Load(1);
		Run("3: return");
		Assert.NotNull(Find("Select"));
		host.Load(1);
		MenuElement.ChoixButon = 3;
		// Shootj4 acts on the chosen entry just as return does on the others.
		Run("Shootj4");
		Assert.NotNull(Find("Credits"));
		host.Load(1);
		MenuElement.ChoixButon = 2;
		Run("return");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void FourPlayersCanChooseTeamModeAndStartTheMatch()
	{
		host.Load(2);
		Run("y", "", "f", "");
		Assert.Equal(4, MenuPerso.NombreJoueurMenu);
		Assert.True(Find("J1").activeSelf && Find("J2").activeSelf);
		Assert.False(Find("SelectJ1").activeSelf || Find("SelectJ2").activeSelf);
		Assert.True(Find("Mode").activeSelf);
		Run("tauntj3", "");
		Assert.True(MenuPerso.ChoixModeJeux);
		Assert.True(Find("Mode2VS2").activeSelf && Find("Actualj42").activeSelf);
		Assert.False(Find("Mode1all").activeSelf || Find("Actualj41").activeSelf);
		Run("Start1");
		Assert.NotNull(Find("Team4(Clone)"));
	}

	[Fact]
	public void PlayerFourNeedsPlayerThreeAndTeamModeNeedsFourPlayers()
	{
		host.Load(2);
		// On its own, f does not add a player, because a fourth player needs a third one first.
		Run("f", "");
		Assert.Equal(2, MenuPerso.NombreJoueurMenu);
		Run("y", "", "a", "");
		Assert.Equal(3, MenuPerso.NombreJoueurMenu);
		Assert.False(MenuPerso.ChoixModeJeux);
		Assert.False(Find("Mode").activeSelf);
		Run("f", "", "a", "");
		Assert.True(MenuPerso.ChoixModeJeux);
		// Pressing y again drops back to two players and turns team mode off.
		Run("y", "");
		Assert.Equal(2, MenuPerso.NombreJoueurMenu);
		Assert.True(Find("SelectJ2").activeSelf);
		Assert.False(MenuPerso.ChoixModeJeux);
		Run("escape");
		Assert.NotNull(Find("Loading"));
	}

	[Fact]
	public void CreditsShowEachEntryAndOpenThePageOnTheLast()
	{
		host.Load(4);
		Run("Vertical=-1");
		Assert.Equal(2, Credit.ChoixCredit);
		Assert.True(Find("TetePelmeren").activeSelf && Find("TravailPelmeren").activeSelf);
		Assert.False(Find("TeteJack").activeSelf);
		// Scenes places the arrow at y = 2.454, and it moves down when the second entry is chosen.
		Assert.Equal(2.052f, At("Fleche").y);
		// Player four's axis also moves the credits.
		Run("100: Vertical4=-1");
		Assert.Equal(6, Credit.ChoixCredit);
		Assert.False(Find("Fleche").activeSelf || Find("TeteClement").activeSelf);
		Assert.True(Has("Crea", "CreaFeedBack"));
		Run("Shootj2");
		Assert.Contains("OpenURL", output.ToString());
		Run("Jump3");
		Assert.NotNull(Find("Loading"));
	}

	[Fact]
	public void CreditsStopAtTheFirstEntryAndKeepTheirScreenOrder()
	{
		host.Load(4);
		// Moving up from the first entry stays at 1, and shooting there opens no page.
		Run("Vertical2=1", "Shootj1");
		Assert.Equal(1, Credit.ChoixCredit);
		Assert.True(Find("TeteJack").activeSelf);
		Run("30: Vertical=-1");
		Assert.Equal(3, Credit.ChoixCredit);
		Assert.True(Find("TeteRalrovel").activeSelf);
		Assert.False(Find("TeteWeldevex").activeSelf);
		Assert.Equal(0.494f, At("Fleche").y);
		Assert.DoesNotContain("OpenURL", output.ToString());
	}
}
