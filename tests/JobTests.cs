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

		Assert.Contains("Game/TitlePanel/bgImage/title: TextGame", scene.Screen);
		Assert.True(Game.panelMgr.listPanel.IsOpen());

		scene.Step(55);
		Assert.False(Game.panelMgr.titlePanel.IsOpen());
		Assert.Contains("Game/ListPanel/moodBtn [button]", scene.Screen);
		Assert.True(Game.eventMgr.pointers[0].index >= 1);
		Assert.Equal(50, Game.info.vars[0]);
	}

	[Fact]
	public void ChatScreenLaysOutTheLastEightyLinesByTypeAndCloseMarksThemRead()
	{
		Scene scene = new Scene("标记 mark=开始\n添加好友 role=简熙, face=1\n添加好友 role=张潇, face=2\n"
			+ "对话 role=简熙, str=在吗？\n对话 role=简熙, type=self, str=在。\n对话 role=简熙, type=time, str=20:15\n"
			+ "对话 role=简熙, type=tip, str=提示\n对话 role=张潇, str=你好\n结束");
		scene.Until(() => Game.panelMgr.tipPanel.isShowingTip);
		scene.Press("okBtn");
		scene.Until(() => Game.panelMgr.tipPanel.isShowingTip);
		scene.Press("okBtn");
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);

		scene.Press("touchBtn");
		Assert.Equal("简熙", Game.panelMgr.msgPanel.nameText.text);
		string[] shown = scene.Screen.Split('\n');
		Assert.Contains("Game/MsgPanel/content/msgPrefab(Clone)/type1/str: 在吗？", shown);
		Assert.Contains("Game/MsgPanel/content/msgPrefab(Clone)/type2/str: 在。", shown);
		Assert.Contains("Game/MsgPanel/content/msgPrefab(Clone)/type3/str: 20:15", shown);
		Assert.Contains("Game/MsgPanel/content/msgPrefab(Clone)/type4/str: 提示", shown);
		Assert.Equal(4 + 1, Game.panelMgr.msgPanel.content.transform.childCount);
		Assert.Equal(4, Array.FindAll(shown, line => line.Contains("/str: ")).Length);

		scene.Step(520);
		Assert.Contains("Game/MsgPanel/closeBtn/returnNewMsg/frame: 新消息", scene.Screen);

		scene.Press("closeBtn");
		Assert.True(Game.panelMgr.listPanel.IsOpen());
		Assert.False(Game.info.GetFriendInfo("简熙").hasUnRead);

		for (int i = 0; i < 80; i++)
		{
			Game.info.GetFriendInfo("简熙").msgList.Add(new MsgInfo { str = "第" + i + "句" });
		}
		scene.Press("touchBtn");
		Assert.Equal(80, Array.FindAll(scene.Screen.Split('\n'), line => line.Contains("/type1/str: ")).Length);
		Assert.DoesNotContain("在吗？", scene.Screen);
	}
}
