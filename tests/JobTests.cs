using System;
using System.IO;
using Xunit;

// One test a job of ../shared/jobs.md, through the scene that the start builds.
public class JobTests
{
	[Fact]
	public void StartShowsTheTitleForASecondThenTheListAndWalksPointerZero()
	{
		Scene scene = new Scene(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "story.txt")));

		scene.Step();
		Assert.Contains("Game/TitlePanel/bgImage/title: TextGame", scene.Screen);
		Assert.True(Game.panelMgr.listPanel.IsOpen());

		scene.Step(55);
		Assert.False(Game.panelMgr.titlePanel.IsOpen());
		Assert.Contains("Game/ListPanel/moodBtn [button]", scene.Screen);
		Assert.True(Game.eventMgr.pointers[0].index >= 1);
		Assert.Equal(50, Game.info.vars[0]);
	}
}
