using Xunit;
using static Play;

/// <summary>Four slips that gave wrong results.</summary>
public class SlipTests
{
	[Fact]
	public void ThirtyInARowIsSetAtThirtyNotTwenty()
	{
		Play p = Start();
		p.Enter("FreeButton");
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
		p.Do("click VideoButton", "wait 0.3");
		Assert.True(M.arrierePlanUp);
		Assert.True(Find("arrierePlan").activeSelf);
	}

	[Fact]
	public void SoloArcadeHidesTheSecondPlayersScore()
	{
		Play p = Start();
		p.Enter("ArcadeButton");
		Assert.True(Find("CadreJ1").activeSelf);
		Assert.False(Find("CadreJ2").activeSelf);
	}
}
