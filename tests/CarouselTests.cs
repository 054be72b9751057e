/*
 * Drives the candidate carousel through PlayerLoop: reaching it from the main menu, paging with
 * wrap-around, Select, Rematch, Customise with and without the full version, looks chosen by the
 * player's name, and name picking. Each test starts a scene, taps labelled buttons, then checks
 * the drawn screen, the printed output, or stored attributes and stats.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarouselTests : GameTest
{
	/// <summary>
	/// These are the only names the tests accept as girls' names. PickName(1) must give one of them
	/// and PickName(2) must not.
	/// </summary>
	private static readonly string[] s_Girls = { "Sophie", "Emma", "Olivia", "Chloe", "Mia", "Lucy", "Grace", "Ella", "Ruby", "Zoe" };

	[Fact]
	public void ShowsTheFirstOfFiveCandidates()
	{
		Start(Loader.SCENE_MAINMENU);
		Tap("Match making");
		Assert.Contains("scene 2", Do("wait 12"));
		string screen = Look();
		string name = GirlAttributes.GetString("Name");
		Assert.Contains(name, s_Girls);
		// A real newline ends a drawn line, while an escaped \n is a line break inside a label. So
		// the name must be a whole label at 170,20 sized 300 by 70, and #1 must end a label.
		foreach (string shown in new[] { "label 170 20 300 70 " + name + "\n", " #1\n", " Likes: ", "\\nDislikes: ", " Hair: ", " Type: ", "\\nLevel: ", " Love: " })
			Assert.Contains(shown, screen);
	}

	[Fact]
	public void NextAndPreviousWrapAround()
	{
		Start(Loader.SCENE_MATCHMAKING);
		Tap("Previous");
		// Previous from the first candidate wraps to #5, and the name on screen must then be the
		// stored Name.
		Until(" #5\n");
		Assert.Contains(" " + GirlAttributes.GetString("Name") + "\n", Look());
		Tap("Next");
		// Next from #5 wraps back to #1.
		Until(" #1\n");
		Tap("Next");
		Until(" #2\n");
	}

	[Fact]
	public void SelectStartsANewRelationship()
	{
		// A nonzero score and a streak of 2 for each hair colour, so the reset and the streak
		// changes can be seen.
		GirlAttributes.SetInt("Score", 80);
		PlayerPrefs.SetInt("Stat_BlondeInARow", 2);
		PlayerPrefs.SetInt("Stat_BrunetteInARow", 2);
		PlayerPrefs.SetInt("Stat_RedHairInARow", 2);
		Start(Loader.SCENE_MATCHMAKING);
		Assert.Contains("scene 1", Tap("Select"));
		Assert.Equal(0, GirlAttributes.GetInt("Score"));
		Assert.Equal(1, Stats.Get("GirlsDated"));
		int hair = GirlAttributes.GetInt("HairColor");
		// The chosen girl's colour goes from 2 to 3 and the other colours drop to 0. Hair 1 and
		// hair 2 both count as Brunette, so hair 3 expects {0, 0, 3}.
		Assert.Equal(new[] { hair == 0 ? 3 : 0, hair == 1 || hair == 2 ? 3 : 0, hair == 3 ? 3 : 0 }, new[] { "Blonde", "Brunette", "RedHair" }.Select(s => Stats.Get(s + "InARow")));
		Until("Coins:");
	}

	[Fact]
	public void RematchMakesFiveNewCandidates()
	{
		Start(Loader.SCENE_MATCHMAKING);
		Tap("Next");
		Until(" #2\n");
		// Comparing the trimmed output whole means the scene load is the only thing printed.
		Assert.Equal("scene 3", Tap("Rematch").Trim());
		Assert.Contains(" #1\n", Do("wait 1", "look"));
	}

	[Fact]
	public void CustomiseOpensTheStoreUnlessTheFullVersionIsOwned()
	{
		Start(Loader.SCENE_MATCHMAKING);
		// Customise leads to scene 14 while the full version is unowned, and to scene 6 once
		// TestSetFullVersionOwned(true) marks it owned.
		Assert.Contains("scene 14", Tap("Customise") + Do("wait 12"));
		InAppPurchaseManager.Get().TestSetFullVersionOwned(true);
		Start(Loader.SCENE_MATCHMAKING);
		Assert.Contains("scene 6", Tap("Customise") + Do("wait 12"));
	}

	[Fact]
	public void PlayerNameSetsTheZombieOrVampireLook()
	{
		PlayerPrefs.SetString("FirstName", "ZombieMaster");
		Start(Loader.SCENE_MATCHMAKING);
		// The name ZombieMaster gives ZVirus and not Vampire; after the switch to Dracula, the
		// next candidate gets the reverse.
		Assert.Equal(1, GirlAttributes.GetInt("ZVirus"));
		Assert.Equal(0, GirlAttributes.GetInt("Vampire"));
		PlayerPrefs.SetString("FirstName", "Dracula");
		Tap("Next");
		Until(" #2\n");
		Assert.Equal(0, GirlAttributes.GetInt("ZVirus"));
		Assert.Equal(1, GirlAttributes.GetInt("Vampire"));
	}

	[Fact]
	public void PickNameMatchesTheMask()
	{
		Assert.Contains(NameSelector.GetInstance().PickName(1), s_Girls);
		Assert.DoesNotContain(NameSelector.GetInstance().PickName(2), s_Girls);
		Assert.Equal("", NameSelector.GetInstance().PickName(4));
		Config.GetString("game");
		// With game set to mvb, a newly generated name must fall outside s_Girls.
		Config.s_Values["game"] = "mvb";
		Start(Loader.SCENE_MATCHMAKING);
		Assert.DoesNotContain(GirlAttributes.GetString("Name"), s_Girls);
	}
}
