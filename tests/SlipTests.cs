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
	public void FirstChallengeShowsThePanelOfTheChallengeDrawn()
	{
		Seeded(SeedFor(Manager.defi.scoreTemps)).Enter("ChallengeButton");
		Assert.Equal(M.typeDefi == Manager.defi.scoreTemps, Find("score").activeSelf);
		Assert.Equal(M.typeDefi == Manager.defi.rebondMurTemps, Find("rebond").activeSelf);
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
