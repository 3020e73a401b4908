/*
 * Drives the Ingame scene through the Play helper: each test enters a mode from the menu, then
 * throws, drops, swipes, pauses and waits. It checks scores, round targets, challenge progress,
 * sounds, coins and prefs. Throw and Drop each score a basket, and TimeOut runs the clock down to
 * the Good Job screen. Seeded with SeedFor fixes the seed so that a given challenge is drawn. Some
 * tests set static fields such as MovementPanier.vitessePanier or M.score directly to reach a
 * state quickly.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The Ingame scene's jobs, and the rules they rest on.</summary>
public class IngameTests
{
	[Fact]
	public void ArcadeRoundWonThenLostEndsOnGoodJob()
	{
		// Nine baskets score 2 + 8 × 3 = 26, which passes the first target of 25. The round is
		// won, the next target is 60, and the level becomes Niveau2.
		Play p = Start("Money", 5, "highScorePalier", 3);
		Assert.Contains("Palier: 25", p.Enter("ArcadeButton"));
		for (int i = 0; i < 9; i++)
			p.Throw();
		Assert.Equal(26, M.score);
		string won = p.Do("wait 11");
		Assert.Contains("WP: WELL PLAYED", won);
		Assert.Contains("objectifText: SCORE 60 POINTS", won);
		Assert.Contains("[PalierSuivant]", won);
		Assert.Equal(Manager.level.Niveau2, M.niveauActuel);
		Assert.Contains("Palier: 60", p.Do("wait 3"));
		// Losing the second round ends on Good Job with 26, which beats the seeded best of 3 and
		// is saved. The coins go from 5, plus one per basket, to 5 + 9 = 14.
		string goodJob = p.TimeOut();
		Assert.Contains("GoodJob: GOOD JOB", goodJob);
		Assert.Contains("GJScoreText: 26", goodJob);
		Assert.Contains("GJHighScoreText: 26", goodJob);
		Assert.Equal(26, Pref("highScorePalier"));
		Assert.Contains("GJSTRv1: 14", p.Do("wait 2.5"));
		Assert.Equal(14, Pref("Money"));
	}

	[Fact]
	public void ArcadeTargetsGrowByStepsCappedAtSeventyAndSpeedUpTheBasket()
	{
		Play p = Start();
		p.Enter("ArcadeButton");
		// The steps between targets are 45, 55, 65, 70 and 70, so the step grows by 10 until it
		// reaches the cap of 70.
		int[] targets = { 60, 105, 160, 225, 295, 365 };
		foreach (int target in targets)
		{
			// Setting the score to the current target wins each round without throwing. After the
			// five wins that follow the first target, the basket speed is 5.
			M.score = UIText.objectifInt;
			Assert.Contains("Palier: " + target, p.Do("wait 30"));
			p.Do("wait 4");
		}
		Assert.Equal(targets.Length - 1, MovementPanier.vitessePanier);
	}

	[Fact]
	public void LostArcadeRoundKeepsTheBestScore()
	{
		// Scoring only 2 against a seeded best of 50 leaves the best at 50, both on screen and in
		// prefs.
		Play p = Start("highScorePalier", 50);
		p.Enter("ArcadeButton");
		p.Throw();
		Assert.Contains("GJHighScoreText: 50", p.TimeOut());
		Assert.Equal(50, Pref("highScorePalier"));
	}

	[Fact]
	public void ThrowThroughTheHoopScoresWithSoundsAndCoins()
	{
		Play p = Start("Money", 5);
		p.Enter("ArcadeButton");
		// A first basket gives 2 points and one coin, moving the coins from 5 to 6, and counts
		// once toward the total baskets.
		Assert.Contains("ScorePalier: 2", p.Throw());
		Assert.Equal(6, Pref("Money"));
		Assert.Equal(1, Pref("achievTotalPanier"));
		string heard = p.log.ToString();
		Assert.Contains("sound: play sfx_Launch", heard);
		Assert.Contains("sound: play sfx_perfectPanier", heard);
		Assert.Contains("sound: play sfx_points2", heard);
	}

	[Fact]
	public void ScoringFlashesTheLightsInChallenges()
	{
		Play p = Seeded(SeedFor(Manager.defi.PanierDaffileTemps));
		p.Enter("ChallengeButton");
		// After a basket in the drawn challenge all 19 lights are on, and 0.6 seconds later all
		// are off.
		Assert.Contains("lights on: 19/19", p.Drop());
		Assert.Contains("lights on: 0/19", p.Do("wait 0.6"));
	}

	[Fact]
	public void RingBlocksTheScore()
	{
		Play p = Start();
		p.Enter("ArcadeButton");
		// This drop is aimed 0.12 off the usual spot so that the ring stops the ball, and nothing
		// is scored. A normal throw then gives 2.
		p.Drop(0.12f);
		Assert.Equal(0, M.score);
		p.Do("wait 2");
		p.Throw();
		Assert.Equal(2, M.score);
	}

	[Fact]
	public void PointsAreOnePlusComboCappedAtTwoButInTheStreakChallenge()
	{
		Play p = Start();
		p.Enter("ArcadeButton");
		for (int i = 0; i < 4; i++)
			p.Drop();
		// In arcade the points after the first basket stay at 3: 2 + 3 + 3 + 3 = 11. In the streak
		// challenge they keep growing: 2 + 3 + 4 + 5 = 14.
		Assert.Equal(2 + 3 + 3 + 3, M.score);

		p = Seeded(SeedFor(Manager.defi.PanierDaffileTemps));
		p.Enter("ChallengeButton");
		for (int i = 0; i < 4; i++)
			p.Drop();
		Assert.Equal(2 + 3 + 4 + 5, M.score);
	}

	[Fact]
	public void ChallengesWonInTurnGetHarderAndTheBestIsKeptAtTimeOut()
	{
		// Five straight baskets win the streak challenge with best 1 seeded. The wall-bounce
		// challenge comes next, with tempsReduit at 1.
		Play p = Seeded(SeedFor(Manager.defi.PanierDaffileTemps), "highScoreDefi", 1);
		p.Enter("ChallengeButton");
		for (int i = 0; i < 5; i++)
			p.Drop();
		Assert.Equal(Manager.defi.rebondMurTemps, M.typeDefi);
		Assert.Equal(1, M.tempsReduit);
		Assert.Contains("[PalierSuivant] SCORE 3 BASKETS OFF THE WALL", p.Do("wait 1.5"));
		p.Do("wait 3");
		// Three swipes, aimed alternately right, left and right, bank the ball off the walls. They
		// win the wall challenge, so the score challenge follows with difficultyRebond at 1.
		foreach (string side in new[] { "840", "240", "840" })
			p.Do("swipe 540 741 " + side + " 861", "wait 2.5");
		Assert.Equal(Manager.defi.scoreTemps, M.typeDefi);
		Assert.Equal(1, M.difficultyRebond);
		p.Do("wait 4.5");
		// Six baskets win the score challenge, which brings back the streak challenge at
		// difficultyScore 1 with a target of 6.
		for (int i = 0; i < 6; i++)
			p.Drop();
		Assert.Equal(Manager.defi.PanierDaffileTemps, M.typeDefi);
		Assert.Equal(1, M.difficultyScore);
		Assert.Contains("DefiValue: 6", p.Do("wait 4.5"));
		// Three challenges were won, and Good Job shows 3, which replaces the seeded best of 1.
		string goodJob = p.TimeOut();
		Assert.Contains("GJScoreText: 3", goodJob);
		Assert.Contains("GJHighScoreText: 3", goodJob);
		Assert.Equal(3, Pref("highScoreDefi"));
	}

	[Fact]
	public void FreeTrainingCountsUpShowsPointsPerSecondAndEarnsNoCoins()
	{
		Play p = Start("Money", 5);
		// Free training starts its timer at 3 and counts up, so it reads 13 after 10 seconds. Two
		// baskets make 2 + 3 = 5 points with the coins left at 5.
		Assert.Contains("Timer: 3", p.Enter("FreeButton"));
		Assert.Contains("Timer: 13", p.Do("wait 10"));
		p.Throw();
		Assert.Contains("RapportST: RapportST", p.Drop());
		Assert.Equal(5, M.score);
		Assert.Equal(5, Pref("Money"));
	}

	[Fact]
	public void EveryBasketPathMovesTheBasketOnceItHasSpeed()
	{
		Play p = Start();
		p.Enter("FreeButton");
		Transform basket = Find("Panier").transform;
		Vector3 still = basket.position;
		p.Do("wait 1");
		// The speed is still 0 here, so the basket stays put.
		Assert.Equal(still, basket.position);
		MovementPanier.vitessePanier = 5;
		// Each of the ten movement types is tried. mauvaisePosition and a 4.5-second wait let the
		// basket settle before the 0.5-second check that it moves.
		for (int path = 0; path < 10; path++)
		{
			M.panierMov = (Manager.typeMovement)path;
			MovementPanier.mauvaisePosition = true;
			p.Do("wait 4.5");
			Vector3 before = basket.position;
			p.Do("wait 0.5");
			Assert.NotEqual(before, basket.position);
		}
		// The upper arc, after the lower one, rises above the height it starts from again.
		M.panierMov = Manager.typeMovement.curvHaut;
		MovementPanier.incrementCirculaire = 0;
		MovementPanier.mauvaisePosition = true;
		p.Do("wait 4.5");
		float highest = 0f;
		// Eighteen samples, 0.2 seconds apart, cover 3.6 seconds of the upper arc.
		for (int i = 0; i < 18; i++)
		{
			p.Do("wait 0.2");
			highest = System.Math.Max(highest, basket.position.y);
		}
		Assert.True(highest > 2.5f, "highest " + highest);
	}

	[Fact]
	public void PauseStopsTimeHalvesAmbianceAndResumesByButtonKeyOrComingBack()
	{
		Play p = Start();
		p.Enter("ArcadeButton");
		string paused = p.Do("click Pause", "wait 1.2");
		Assert.Contains("PauseText: PAUSE", paused);
		Assert.Contains("time scale 0", paused);
		// The pause halves the street ambiance volume to 0.5, and Resume restores it to 1.
		Assert.Equal(0.5f, SoundEventManager.I.findcfg(M.sfx_ambiance_street).globalMulVolume);
		Assert.Contains("plugin: show banner", p.Heard());
		Assert.DoesNotContain("time scale", p.Do("click Resume", "wait 1.2"));
		Assert.Equal(1f, SoundEventManager.I.findcfg(M.sfx_ambiance_street).globalMulVolume);
		// Escape toggles the pause on and off, and going to the background pauses as well.
		Assert.Contains("time scale 0", p.Do("key escape", "wait 1.2"));
		Assert.DoesNotContain("time scale", p.Do("key escape", "wait 1.2"));
		Assert.Contains("time scale 0", p.Do("background", "wait 1.2"));
		p.Do("click Retry");
		Assert.Equal(3, Pref("nbrParties"));
		// Retry starts a fresh arcade round whose first target is again 25.
		Assert.Contains("Palier: 25", p.Do("wait 3.5", "click Pause", "wait 1.2"));
		Assert.Contains("[PlayButton]", p.Do("click Home", "wait 1.2"));
	}

	[Fact]
	public void TutorialHoldsTimeUntilTheBallIsTaken()
	{
		Play p = Start("isTutorial", 1);
		string first = p.Enter("ArcadeButton");
		// The tutorial starts with time stopped and the timer at 31.
		Assert.Contains("time scale 0", first);
		Assert.Contains("Timer: 31", first);
		RectTransform hint = Find("mainTutoriel").GetComponent<RectTransform>();
		float top = hint.offsetMax.y, height = hint.offsetMax.y - hint.offsetMin.y;
		Assert.Contains("tutorial hint at", p.Do("wait 0.1"));
		Assert.NotEqual(top, hint.offsetMax.y);
		// Rising and falling, the hint moves without changing its height.
		for (int i = 0; i < 12; i++)
		{
			Assert.Equal(height, hint.offsetMax.y - hint.offsetMin.y);
			p.Do("wait 0.1");
		}
		// An upward swipe takes the ball: the hint goes, time runs again, and isTutorial is stored
		// as 0.
		string taken = p.Do("swipe 540 741 540 941", "wait 2");
		Assert.DoesNotContain("tutorial hint", taken);
		Assert.DoesNotContain("time scale", taken);
		Assert.Equal(0, Pref("isTutorial"));
	}

	[Fact]
	public void InGameSettingsSwitchSoundAndMusic()
	{
		Play p = Start();
		p.Enter("ArcadeButton");
		p.Do("click Pause", "wait 1.2");
		p.Heard();
		// Switching sounds off stops the street ambiance loop, and switching them on starts it
		// again.
		Assert.DoesNotContain("SOUNDS ✓", p.Do("click SonButton"));
		Assert.Contains("sound: stop sfx_ambiance_street", p.Heard());
		Assert.Contains("SOUNDS ✓", p.Do("click SonButton"));
		Assert.Contains("sound: loop sfx_ambiance_street", p.Heard());
		Assert.DoesNotContain("MUSIC ✓", p.Do("click MusicButton"));
		Assert.Equal(0, Pref("Music"));
	}

	[Fact]
	public void GoodJobOffersTheVideoOrTheGiftByTheCoinsAndTheyGiveCoinsAndANewBall()
	{
		Play p = Start("Money", 150);
		p.Enter("ArcadeButton");
		string gift = p.TimeOut();
		// 150 coins are enough for the gift, so Good Job offers it with the count and hides the
		// video.
		Assert.Contains("[gift] 150", gift);
		Assert.DoesNotContain("[VideoButton]", gift);
		// 85 coins offer the video instead. Watching it gives 85 + 30 = 115, capped on the bar at
		// 100/100, which swaps in the gift.
		p = Start("Money", 85);
		p.Enter("ArcadeButton");
		string video = p.TimeOut();
		Assert.Contains("[VideoButton]", video);
		Assert.DoesNotContain("[gift]", video);
		p.Do("click VideoButton");
		Assert.Contains("DescriptionVideo: WATCH A VIDEO TO EARN 30 COINS", p.Do("wait 0.3"));
		string rich = p.Do("click WatchButton", "wait 1.1");
		Assert.Equal(115, Pref("Money"));
		Assert.Contains("GJv2: 100/100", rich);
		Assert.Contains("[gift]", rich);
		Assert.DoesNotContain("[VideoButton]", rich);
		p.Do("click gift", "wait 0.3", "click Sombre", "wait 1.5", "click okButton");
		// The gift costs 100, leaving 15, and the new ball becomes the chosen skin.
		Assert.Equal(15, Pref("Money"));
		Assert.Contains("GJv1: 15/100", p.Do("wait 1.1"));
		Assert.Equal((Manager.skin)(GestionFenetres.i + 1), M.chooseSkin.val);
		Assert.Equal(1, Pref("achievSkin"));
	}

	[Fact]
	public void SkinChosenInPauseIsTheBallInPlay()
	{
		Play p = Start("bowlingballBool", 1);
		Assert.Contains("ball skinBasketBall", p.Enter("ArcadeButton"));
		Assert.Contains("explicationSkin: BASKETBALL", p.Do("click Pause", "wait 1.2"));
		// The right arrow in the pause chooser picks the unlocked bowling ball, which is the ball
		// in play after Resume.
		Assert.Contains("explicationSkin: BOWLING BALL", p.Do("click flecheDIngame"));
		Assert.Contains("ball skinBowlingBall", p.Do("click Resume", "wait 1.2"));
	}

	[Fact]
	public void ThirtyInARowIsSetAtThirtyNotTwenty()
	{
		Play p = Start();
		p.Enter("FreeButton");
		// Twenty baskets in a row set only the 10-in-a-row achievement; ten more reach 30 and set
		// that one.
		for (int i = 0; i < 20; i++)
			p.Drop();
		Assert.Equal(1, Pref("achiev10InARow"));
		Assert.Equal(0, Pref("achiev30InARow"));
		for (int i = 0; i < 10; i++)
			p.Drop();
		Assert.Equal(1, Pref("achiev30InARow"));
	}

	[Fact]
	public void FirstChallengeShowsThePanelAndObjectiveOfTheChallengeDrawn()
	{
		// The seed draws the wall-bounce challenge: its objective and target of 3 show at once,
		// and only the rebond indicator is active.
		string opening = Seeded(SeedFor(Manager.defi.rebondMurTemps)).Do("click PlayButton", "wait 1.1", "click ChallengeButton");
		Assert.Contains("[PalierSuivant] SCORE 3 BASKETS OFF THE WALL", opening);
		Assert.Contains("DefiValue: 3", opening);
		Assert.False(Find("score").activeSelf);
		Assert.True(Find("rebond").activeSelf);
		Assert.False(Find("sansFaute").activeSelf);
	}

	[Fact]
	public void InGameVideoPopUpKeepsItsBackdrop()
	{
		Play p = Start();
		p.Enter("ArcadeButton");
		p.TimeOut();
		// The video pop-up opened from Good Job must leave the backdrop flag and object on.
		p.Do("click VideoButton", "wait 0.3");
		Assert.True(M.arrierePlanUp);
		Assert.True(Find("arrierePlan").activeSelf);
	}

	[Fact]
	public void SoloArcadeHidesTheSecondPlayersScore()
	{
		Play p = Start();
		p.Enter("ArcadeButton");
		// A solo arcade round shows the first player's frame and hides the second's.
		Assert.True(Find("CadreJ1").activeSelf);
		Assert.False(Find("CadreJ2").activeSelf);
	}
}
