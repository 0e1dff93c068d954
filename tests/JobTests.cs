using UnityEngine;
using Xunit;

public class JobTests {

	[Fact]
	public void PlayCountsDownThenStartsTheRun()
	{
		Play.Start();
		Play.Click("playButtonStyle");
		Assert.True(Play.Said("admob: banner shown"));
		Host.Run(1);
		Assert.Contains(" READY ", Host.Labels);
		Assert.Contains("4", Host.Labels);
		foreach (string number in new[] { "3", "2", "1", " GO..!!" })
		{
			Host.Run(number == "3" ? 30 : 60);
			Assert.Contains(number, Host.Labels);
		}
		Assert.Equal(GameEventsManager.eGameEventSignals.GameReady, GameEventsManager.GameState);
		Host.Run(30);
		Assert.Equal(GameEventsManager.eGameEventSignals.GameStart, GameEventsManager.GameState);
		Assert.True(Play.Said("sound: BgSound"));
	}
}
