/*
 * Checks the kill achievements through the host's commands. Saved progress is seeded with pref
 * commands, a death is caused by setting a character's hp to 0, and the panel, badge and coins are
 * read back. Progress counts deaths, completes at or past its target, and pays its reward once.
 */
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
	/// <summary>
	/// Index 4 is the huntsman entry, as the assertions on its name and description show.
	/// </summary>
	static AchievementItem Item(int index) => Get<AchievementItem>("AchievementItem#" + index);

	[Fact]
	public void KillsFillAchievementsThatAreClaimedOnce()
	{
		// Girls saved at 50 of 50 and huntsman at 9 of 10 leave one achievement complete, so the
		// badge reads 1.
		Run("pref achievement kill 10 huntsman 9.0", "pref achievement kill 50 girls 50.0", "load 3");
		Assert.True(Obj("Badge").activeSelf);
		Assert.Equal("1", TextOf("BadgeText"));
		Run("click Achievements AchivemetBtn");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("kill 10 huntsman", Item(4).name.text);
		Assert.Equal("Kill 10 huntsmen", Item(4).Description.text);
		Assert.Equal("300", Item(4).rewardText.text);
		Assert.Equal(0.9f, Item(4).progressSlider.fillAmount, 3);
		Assert.Equal("incomplete", Item(4).image.sprite.name);
		Assert.True(Item(0).claimBtn.activeSelf);

		// One huntsman death takes progress from 9 to 10 and completes a second achievement, so
		// the badge rises to 2.
		Run("click Achievements Close", "set Huntsman.StatusInGame.hp 0", "frames 5");
		Assert.Equal(10f, Data.Instance.GetAchievementProgressData("kill 10 huntsman"));
		Assert.Equal("2", TextOf("BadgeText"));
		Run("click Achievements AchivemetBtn");
		Assert.Equal(1f, Item(4).progressSlider.fillAmount);
		Assert.Equal("complete", Item(4).image.sprite.name);
		// The save starts empty, so the 300 reward is the whole balance after the claim.
		Run("click AchievementItem#4 ClaimBtn");
		Assert.Equal(300, Data.Instance.GetCoins());
		Assert.Equal("300", TextOf("Money"));
		Assert.False(Item(4).claimBtn.activeSelf);
		Assert.Equal("1", TextOf("BadgeText"));

		// The claim outlives a reload, while the unclaimed first item still offers its button.
		Run("load 3", "click Achievements AchivemetBtn");
		Assert.False(Item(4).claimBtn.activeSelf);
		Assert.True(Item(0).claimBtn.activeSelf);
	}

	[Fact]
	public void AKillBeforeThePanelFirstOpensFillsTheBarOnce()
	{
		// Saved 8 plus one death gives 9 of 10, so a fill of 0.9 shows the kill was added once and
		// not a second time when the panel opened.
		Run("pref achievement kill 10 huntsman 8.0", "load 3", "set Huntsman.StatusInGame.hp 0", "frames 2", "click Achievements AchivemetBtn");
		Assert.Equal(0.9f, Item(4).progressSlider.fillAmount, 3);
		Assert.Equal("incomplete", Item(4).image.sprite.name);
	}

	[Fact]
	public void EachKindOfDeathAddsOnce()
	{
		Run("pref mission 1", "load 3", "set Girl.StatusInGame.hp 0", "set Guard.StatusInGame.hp 0", "set M1Police0.StatusInGame.hp 0",
			"set M1Civilian.StatusInGame.hp 0", "frames 10");
		Assert.Equal(1f, Data.Instance.GetAchievementProgressData("kill 50 girls"));
		Assert.Equal(1f, Data.Instance.GetAchievementProgressData("kill 10 queen's guards"));
		Assert.Equal(1f, Data.Instance.GetAchievementProgressData("kill 50 police man"));
		Assert.Equal(1f, Data.Instance.GetAchievementProgressData("kill 40 civilian male"));
	}

	[Fact]
	public void ProgressThatPassesTheTargetWithoutEqualItCompletes()
	{
		// 9.5 plus one death is 10.5, past the target of 10 without equalling it, and it still
		// counts as complete.
		Run("pref achievement kill 10 huntsman 9.5", "load 3", "set Huntsman.StatusInGame.hp 0", "frames 2", "click Achievements AchivemetBtn");
		Assert.True(Item(4).claimBtn.activeSelf);
		Assert.Equal("complete", Item(4).image.sprite.name);
		Assert.Equal("1", TextOf("BadgeText"));
	}
}
