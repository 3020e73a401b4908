/*
 * Drives the Home scene through the Play helper and checks what it reports back. Each test seeds
 * player prefs as name and value pairs with Start, then feeds clicks, key presses, swipes and
 * waits to Do. It checks the screen text that Do returns, prefs read back with Pref, the sound and
 * plugin log, and fields of M. Screen lines are matched as "[object] label" or "object: text", so
 * renaming a menu object or changing a label breaks these tests.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The Home scene's jobs, and the rules they rest on.</summary>
public class HomeTests
{
	[Fact]
	public void StartShowsTranslatedMenuCountsTheLaunchAndPlaysMusic()
	{
		// Two earlier launches are seeded, so this launch makes the count 2 + 1 = 3, and the 42
		// coins show on the mode screen's gift bar as 42/100.
		Play p = Start("Money", 42, "nbrLancementPartie", 2);
		string screen = p.Do("wait 0.5");
		Assert.Contains("[PlayButton] PLAY", screen);
		Assert.Contains("[MoreGamesButton] MORE GAMES", screen);
		Assert.Equal(3, Pref("nbrLancementPartie"));
		Assert.Contains("sound: loop music_menu", p.log.ToString());
		Assert.Equal("WIN NEW BALLS WITH GIFTS", Text("explicationSkin"));
		Assert.Contains("MODEv1: 42/100", p.Do("click PlayButton", "wait 1.1"));
		// Two launches and no games seeded are too few for the rating prompt, whose thresholds are
		// checked by the theory below.
		Assert.DoesNotContain("Description:", screen);
	}

	[Fact]
	public void MenuButtonsGoToModesSettingsAndQuit()
	{
		Play p = Start();
		Assert.Contains("[ArcadeButton] ARCADE", p.Do("click PlayButton", "wait 1.1"));
		Assert.Contains("plugin: show banner", p.log.ToString());
		Assert.Contains("[PlayButton]", p.Do("click BackHomeButton", "wait 1.1"));
		Assert.Contains("plugin: hide banner", p.log.ToString());
		Assert.Contains("SettingsText: SETTINGS", p.Do("click BtnSetting", "wait 1.1"));
		Assert.Contains("[PlayButton]", p.Do("click BackButton", "wait 1.1"));
		// Escape on the home menu opens the quit dialog. NonButton closes it back to home, and a
		// second dialog answered with OuiButton sets Host.quitRequested.
		Assert.Contains("TextQUITTER: DO YOU WANT TO QUIT?", p.Do("key escape", "wait 1.1"));
		Assert.Contains("[PlayButton]", p.Do("click NonButton", "wait 1.1"));
		p.Do("key escape", "wait 1.1", "click OuiButton");
		Assert.True(Host.quitRequested);
	}

	/// <summary>
	/// Escape steps back from settings or the mode screen to home. On home it opens the quit
	/// dialog, and escape again closes the dialog without quitting.
	/// </summary>
	[Fact]
	public void BackKeyGoesUpToHomeThenToQuitAndBack()
	{
		Play p = Start();
		p.Do("click BtnSetting", "wait 1.1");
		Assert.Contains("[PlayButton]", p.Do("key escape", "wait 1.1"));
		p.Do("click PlayButton", "wait 1.1");
		Assert.Contains("[PlayButton]", p.Do("key escape", "wait 1.1"));
		Assert.Contains("[OuiButton] YES", p.Do("key escape", "wait 1.1"));
		string home = p.Do("key escape", "wait 1.1");
		Assert.Contains("[PlayButton]", home);
		Assert.DoesNotContain("[OuiButton]", home);
	}

	[Fact]
	public void BackKeyClosesOpenPopUpsBeforeMovingAndNothingUnderTheGift()
	{
		// With six games already seeded, the rating prompt is up from the start. The services
		// pop-up is then opened over it, and the single escape is expected to close both without
		// opening the quit dialog.
		Play p = Start("nbrParties", 6, "Money", 150);
		Assert.Contains("Description:", p.Do("wait 0.5"));
		p.Do("click BtnGameCenter", "wait 0.3");
		string closed = p.Do("key escape", "wait 0.3");
		Assert.DoesNotContain("Description:", closed);
		Assert.DoesNotContain("[Connection]", closed);
		Assert.DoesNotContain("[OuiButton]", closed);
		// 150 coins pay for the gift, so the draw is open when escape is pressed. Escape must then
		// leave the screen where it is and only set M.escSombre.
		p.Do("click PlayButton", "wait 1.1", "click gift", "wait 0.3");
		Assert.DoesNotContain("[PlayButton]", p.Do("key escape", "wait 1.1"));
		Assert.True(M.escSombre);
	}

	[Fact]
	public void SettingsSwitchMusicAndSoundAndKeepThem()
	{
		Play p = Start();
		p.Do("click BtnSetting", "wait 1.1");
		Assert.DoesNotContain("MUSIC ✓", p.Do("click MusicButton", "wait 1.1"));
		Assert.Contains("sound: stop music_menu", p.log.ToString());
		Assert.Equal(0, Pref("Music"));
		// Heard is called once before the second click so that the following Heard check sees the
		// music loop that click starts.
		p.Heard();
		p.Do("click MusicButton");
		Assert.Equal(1, Pref("Music"));
		Assert.Contains("sound: loop music_menu", p.Heard());
		Assert.DoesNotContain("SOUNDS ✓", p.Do("click SonButton"));
		Assert.Equal(0, Pref("Son"));
		p.Do("wait 1", "click BackButton", "wait 1.1");
		// Sounds were switched off just before, so going back plays no menu-back effect.
		Assert.DoesNotContain("sfx_menuBack", p.log.ToString());
	}

	[Fact]
	public void RatingPromptOpensClosesRemembersAndRates()
	{
		// Ten launches are seeded; the count read back after start is 12. Ticking AskAgain stores
		// noAsk 1, and the second start shows that noAsk keeps the prompt away even at the same
		// launch count.
		Play p = Start("nbrLancementPartie", 10);
		Assert.Contains("Description: DO YOU LIKE BASKETBALL?", p.Do("wait 0.5"));
		Assert.Equal(12, Pref("nbrLancementPartie"));
		Assert.Contains("[coche] ✓", p.Do("click AskAgain"));
		Assert.Equal(1, Pref("noAsk"));
		Assert.DoesNotContain("Description:", p.Do("click RateButton", "wait 0.5"));
		Assert.Contains("plugin: rate", p.log.ToString());

		p = Start("nbrLancementPartie", 10, "noAsk", 1);
		Assert.DoesNotContain("Description:", p.Do("wait 0.5"));
	}

	/// <summary>
	/// Each row gives games played, launches and whether the prompt appears. Five games plus the
	/// one played here make the sixth, and ten launches plus this one make the eleventh, while one
	/// fewer of either gives no prompt.
	/// </summary>
	[Theory]
	[InlineData(5, 1, true)]
	[InlineData(4, 1, false)]
	[InlineData(1, 10, true)]
	[InlineData(1, 9, false)]
	[InlineData(0, 1, false)]
	public void RatingPromptComesOnTheSixthGameOrTheEleventhLaunch(int games, int launches, bool asked)
	{
		Play p = Start("nbrParties", games, "nbrLancementPartie", launches);
		bool seen = p.Do("wait 0.5").Contains("Description:");
		// When there is no prompt at launch, one arcade game is played and left by pause and Home,
		// so that the games threshold is checked after a game is counted.
		if (!seen)
		{
			p.Enter("ArcadeButton");
			p.Do("click Pause", "wait 1.2", "click Home", "wait 0.5");
			seen = p.Do("wait 0.5").Contains("Description:");
		}
		Assert.Equal(asked, seen);
	}

	[Fact]
	public void GameServicesSignInOutAndShowBoards()
	{
		// A firstLaunched value of 0 makes the start sign in. The pop-up then offers SIGN OUT, and
		// its leaderboard, achievement and connection buttons each leave a line in the log.
		Play p = Start("firstLaunched", 0);
		Assert.Contains("game services: signed in", p.log.ToString());
		string popUp = p.Do("click BtnGameCenter", "wait 0.3");
		Assert.Contains("[Connection] SIGN OUT", popUp);
		p.Do("click leaderBoard", "click achievement", "click Connection");
		Assert.Contains("game services: leaderboards", p.log.ToString());
		Assert.Contains("game services: achievements", p.log.ToString());
		Assert.Contains("game services: signed out", p.log.ToString());
		Assert.DoesNotContain("[Connection]", p.Do("click CloseGCButton", "wait 0.3"));

		// A plain start stays signed out: the services button is greyed to 0.5, the pop-up marks
		// its boards (off), and Connection signs in so that it then reads SIGN OUT.
		p = Start();
		string signedOut = p.Do("click BtnGameCenter", "wait 0.3");
		Assert.Contains("[BtnGameCenter] rgb(0.5,0.5,0.5)", signedOut);
		Assert.Contains("[achievement] ACHIEVEMENTS", signedOut);
		Assert.Contains("(off)", signedOut);
		p.Do("click Connection");
		Assert.Contains("[Connection] SIGN OUT", p.Do("wait 0.1"));
	}

	[Fact]
	public void WatchedVideoAddsThirtyCoinsAndShowsTheGift()
	{
		// 80 coins plus the 30 from the video give 110, and the bar is capped at 100/100. Reaching
		// 100 swaps the watch offer for the gift.
		Play p = Start("Money", 80);
		p.Do("click PlayButton", "wait 1.1", "click VideoButton");
		Assert.Contains("DescriptionVideo: WATCH A VIDEO TO EARN 30 COINS", p.Do("wait 0.3"));
		string screen = p.Do("click WatchButton", "wait 1.1");
		Assert.Equal(110, Pref("Money"));
		Assert.Contains("MODEv2: 100/100", screen);
		Assert.Contains("[gift]", screen);
		Assert.DoesNotContain("[WatchButton]", screen);
	}

	[Fact]
	public void GiftSpendsHundredCoinsAndRevealsAChosenSkin()
	{
		// 130 coins minus the gift's 100 leave 30. The revealed ball becomes the chosen skin at
		// index GestionFenetres.i + 1, and its name then labels the skin chooser in settings.
		Play p = Start("Money", 130);
		p.Do("click PlayButton", "wait 1.1", "click gift", "wait 0.3");
		Assert.Equal(30, Pref("Money"));
		string revealed = p.Do("click Sombre", "wait 1.5");
		Assert.Contains("ballName: " + Text("ballName"), revealed);
		Assert.Contains("[okButton] OK", revealed);
		p.Do("click okButton");
		Assert.Equal((Manager.skin)(GestionFenetres.i + 1), M.chooseSkin.val);
		Assert.Equal(1, Pref("achievSkin"));
		Assert.Contains("MODEv1: 30/100", p.Do("wait 0.5"));
		p.Do("click BackHomeButton", "wait 1.1", "click BtnSetting", "wait 1.1");
		Assert.Equal(Text("ballName"), Text("explicationSkin"));
	}

	[Fact]
	public void GiftBelowHundredCoinsSpendsNothing()
	{
		Play p = Start("Money", 99);
		p.Do("click PlayButton", "wait 1.1");
		// The gift button's handler is invoked directly to show that, with 99 coins, the handler
		// itself spends nothing and leaves cadeau hidden.
		Find("gift").GetComponent<Button>().onClick.Invoke();
		p.Do("wait 0.5");
		Assert.Equal(99, Pref("Money"));
		Assert.False(Find("cadeau").activeSelf);
	}

	[Fact]
	public void DrawnSkinIsUnlockedAndCountedOnce()
	{
		// Every other ball is already owned, so the draw unlocks nothing new: achievSkin stays 0,
		// yet the drawn skin is still chosen.
		object[] owned = { "Money", 230, "baseballBool", 1, "bowlingballBool", 1, "poolball", 1, "golfball", 1, "football", 1, "tennisball", 1, "volleyball", 1 };
		Play p = Start(owned);
		p.Do("click PlayButton", "wait 1.1", "click gift", "wait 0.3", "click Sombre", "wait 1.5", "click okButton", "wait 0.5");
		Assert.Equal(0, Pref("achievSkin"));
		Assert.Equal((Manager.skin)(GestionFenetres.i + 1), M.chooseSkin.val);
	}

	[Fact]
	public void SkinChooserArrowsAndDragPickUnlockedSkins()
	{
		// Bowling ball is seeded as unlocked and chosen. The left arrow goes back to basketball,
		// and a swipe from x 540 to 200 moves forward to bowling ball again.
		Play p = Start("bowlingballBool", 1, "chooseSkin", 2);
		Assert.Contains("explicationSkin: BOWLING BALL", p.Do("click BtnSetting", "wait 1.2"));
		Assert.Contains("explicationSkin: BASKETBALL", p.Do("click flecheGMenu", "wait 1"));
		Assert.Equal(Manager.skin.basketball, M.chooseSkin.val);
		Assert.Contains("explicationSkin: BOWLING BALL", p.Do("swipe 540 1000 200 1000", "wait 1"));
		Assert.Equal(Manager.skin.bowlingball, M.chooseSkin.val);
	}

	[Fact]
	public void OutsideLinksReachThePluginAndCountOnce()
	{
		Play p = Start();
		// ShareButton is clicked twice, but each counter checked below must read 1, so repeated
		// use counts once.
		p.Do("click ShareButton", "wait 0.6", "click ShareButton", "wait 0.6", "click FacebookButton", "wait 0.6",
			"click NewsLetterButton", "wait 0.6", "click AppOfTheDayButton", "wait 0.6", "click MoreGamesButton", "wait 1.1",
			"click BtnSetting", "wait 1.1", "click PrivacyPolicyButton", "wait 1.1", "click BackButton", "wait 1.1",
			"key escape", "wait 1.1", "click OtherGamesButton");
		string log = p.log.ToString();
		Assert.Contains("plugin: share \"I am playing Basketball, join me: https://store.example/app\"", log);
		Assert.Contains("plugin: facebook page", log);
		Assert.Contains("application: open https://newsletter.example/subscribe", log);
		Assert.Contains("plugin: app of the day", log);
		Assert.Contains("plugin: more games", log);
		Assert.Contains("application: open http://www.gamestudio.example/privacypolicy/", log);
		Assert.Contains("plugin: other games", log);
		foreach (string counter in new[] { "achievShare", "achievFacebook", "achievNewsLetter", "achievMoreGames" })
			Assert.Equal(1, Pref(counter));
	}

	[Fact]
	public void DifficultyButtonsSetTheDifficulty()
	{
		Play p = Start();
		p.Do("click PlayButton", "wait 1.1", "click DifficileButton");
		Assert.Equal(Manager.type.Difficile, M.difficulte);
		p.Do("click NormalButton");
		Assert.Equal(Manager.type.Normal, M.difficulte);
		p.Do("click FacileButton");
		Assert.Equal(Manager.type.Facile, M.difficulte);
	}

	[Fact]
	public void PressedButtonsTiltChangeColourAndSound()
	{
		Play p = Start();
		// A pressed button tilts and takes the pressed colour, and 0.3 seconds later its line no
		// longer shows either.
		Assert.Contains("[ShareButton] rgb(0.36,0.13,0) (tilted)", p.Do("click ShareButton"));
		Assert.Contains("[ShareButton]\n", p.Do("wait 0.3") + "\n");
		// Press and Release hold the button down so that the pressed colour can be read before
		// release; the sound is checked only after Release.
		p.game.Press("PlayButton");
		Assert.Contains("[PlayButton] PLAY rgb(0.36,0.13,0)", p.game.Screen());
		p.game.Release();
		Assert.Contains("sound: play sfx_nextScreen", p.log.ToString());

		// With Son at 0, moving to the mode screen plays no button sound.
		p = Start("Son", 0);
		p.Do("click PlayButton", "wait 1.1");
		Assert.DoesNotContain("sfx_nextScreen", p.log.ToString());
	}
}
