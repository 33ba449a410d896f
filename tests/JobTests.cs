/*
 * Each test builds a scene from a short story, one event a line, and drives the stub player loop
 * with the Scene helper's Step, Press and Until. It then checks the screen lines the stub prints,
 * the text written to standard output, the save file and the static Game state. A frame lasts 0.02
 * s of game time, so Step(50) is one second. Pointer indexes count story lines from 0, with the 标记
 * mark=开始 line at 0.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One test a job of ../shared/jobs.md, through the scene that the start builds.
public class JobTests
{
	[Fact]
	public void StartShowsTheTitleForASecondThenTheListAndWalksPointerZero()
	{
		// Uses the real story file shipped beside the tests, not an inline story.
		Scene scene = new Scene(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "story.txt")));

		Assert.Contains("Game/TitlePanel/bgImage/title: TextGame", scene.Screen);
		Assert.True(Game.panelMgr.listPanel.IsOpen());

		// 55 frames are 1.1 s, just past the one second the title is expected to stay up.
		scene.Step(55);
		Assert.False(Game.panelMgr.titlePanel.IsOpen());
		Assert.Contains("Game/ListPanel/moodBtn [button]", scene.Screen);
		Assert.True(Game.eventMgr.pointers[0].index >= 1);
		Assert.Equal(50, Game.info.vars[0]);
	}

	[Fact]
	public void ChatScreenLaysOutTheLastEightyLinesByTypeAndCloseMarksThemRead()
	{
		// Each 添加好友 raises a tip that holds the story, so two contacts need two presses of ok.
		Scene scene = new Scene("标记 mark=开始\n添加好友 role=简熙, face=1\n添加好友 role=张潇, face=2\n"
			+ "对话 role=简熙, str=在吗？\n对话 role=简熙, type=self, str=在。\n对话 role=简熙, type=time, str=20:15\n"
			+ "对话 role=简熙, type=tip, str=提示\n对话 role=张潇, str=你好\n结束");
		scene.PressOkOnTheTip();
		scene.PressOkOnTheTip();
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);

		scene.Press("touchBtn");
		Assert.Equal("简熙", Game.panelMgr.msgPanel.nameText.text);
		string[] shown = scene.Screen.Split('\n');
		// Default lines take type1, self type2, time type3 and tip type4.
		Assert.Contains("Game/MsgPanel/content/msgPrefab(Clone)/type1/str: 在吗？", shown);
		Assert.Contains("Game/MsgPanel/content/msgPrefab(Clone)/type2/str: 在。", shown);
		Assert.Contains("Game/MsgPanel/content/msgPrefab(Clone)/type3/str: 20:15", shown);
		Assert.Contains("Game/MsgPanel/content/msgPrefab(Clone)/type4/str: 提示", shown);
		// Four cloned rows plus the prefab, which is always child 0.
		Assert.Equal(4 + 1, Game.panelMgr.msgPanel.content.transform.childCount);
		// 张潇's line belongs to another chat, so 简熙's screen shows only four texts.
		Assert.Equal(4, Array.FindAll(shown, line => line.Contains("/str: ")).Length);

		// 520 frames are 10.4 s of game time before the badge on closeBtn is checked.
		scene.Step(520);
		Assert.Contains("Game/MsgPanel/closeBtn/returnNewMsg/frame: 新消息", scene.Screen);

		scene.Press("closeBtn");
		Assert.True(Game.panelMgr.listPanel.IsOpen());
		Assert.False(Game.info.GetFriendInfo("简熙").hasUnRead);
		// Marked unread again by hand to show that opening the moods screen leaves the flag alone.
		Game.info.GetFriendInfo("简熙").hasUnRead = true;
		scene.Press("moodBtn");
		Assert.True(Game.info.GetFriendInfo("简熙").hasUnRead);
		scene.Press("listBtn");

		// Each line is 33 or more characters, about 990 px at the stub's 30 px a character against
		// a 720 px screen, so the test expects rows to wrap.
		for (int i = 0; i < 80; i++)
		{
			Game.info.GetFriendInfo("简熙").msgList.Add(new MsgInfo { str = "第" + i + "句" + new string('长', 30) });
		}
		scene.Press("touchBtn");
		// With 84 lines only the last 80 are laid out, so the first chat line, 在吗？, drops out.
		Assert.Equal(80, Array.FindAll(scene.Screen.Split('\n'), line => line.Contains("/type1/str: ")).Length);
		Assert.DoesNotContain("在吗？", scene.Screen);
		// Child 0 is the prefab, so child 1 is the first laid-out row.
		Transform first = Game.panelMgr.msgPanel.content.transform.GetChild(1);
		float firstHeight = first.GetComponent<RectTransform>().sizeDelta.y;
		Assert.True(firstHeight > 100);
		// Rows run downward, and the gap between the first two exceeds the first row's height.
		Assert.True(first.localPosition.y - Game.panelMgr.msgPanel.content.transform.GetChild(2).localPosition.y > firstHeight);
	}

	[Fact]
	public void AddContactJoinsTheListAndItsTipHoldsTheStoryUntilOk()
	{
		Scene scene = new Scene("标记 mark=开始\n添加好友 role=简熙, face=1\n结束");
		scene.Until(() => Game.panelMgr.tipPanel.isShowingTip);
		Assert.Equal(1, Game.info.GetFriendInfo("简熙").faceID);
		Assert.Contains("Game/TipPanel/text: 【简熙】添加你为好友！", scene.Screen);
		Assert.Contains("Game/ListPanel/Content/friendPrefab(Clone)/name: 简熙", scene.Screen);

		scene.Step(50);
		Assert.Equal(1, Game.eventMgr.pointers[0].index);

		scene.Press("okBtn");
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);
	}

	[Fact]
	public void ChatLineMarksTheRowBeepsAndATipLineSaves()
	{
		Scene scene = new Scene("标记 mark=开始\n添加好友 role=简熙, face=1\n对话 role=简熙, str=在吗？\n对话 role=简熙, type=tip, str=已是好友\n结束");
		scene.PressOkOnTheTip();
		scene.Until(() => Game.info.GetFriendInfo("简熙").msgList.Count == 1);
		Assert.Contains("sound: one plays once didi", scene.output.ToString());
		// Deleted here so that the later check proves the tip line itself wrote the save.
		File.Delete(Scene.SaveFile);

		scene.Until(() => Game.eventMgr.pointers[0].index < 0);
		Assert.True(File.Exists(Scene.SaveFile));
		Assert.Equal(MsgInfo.MsgType.tip, Game.info.GetFriendInfo("简熙").msgList[1].msgType);
		scene.Step(20);
		Assert.Contains("Game/ListPanel/Content/friendPrefab(Clone)/str: 已是好友", scene.Screen);
		Assert.Contains("Game/ListPanel/Content/friendPrefab(Clone)/newMsg/frame: 新消息", scene.Screen);
	}

	[Fact]
	public void ChoiceWaitsForAPressThenPostsItsTextAndJumps()
	{
		Scene scene = new Scene("标记 mark=开始\n添加好友 role=简熙, face=1\n"
			+ "选项 role=简熙, sel1=好, sel2=不好, sel2txt=我不太好。, to1=甲, to2=乙\n"
			+ "标记 mark=甲\n结束\n标记 mark=乙\n变量设置 id=0, value=2\n结束");
		scene.PressOkOnTheTip();
		scene.Until(() => Game.eventMgr.pointers[0].waitSel);
		// The choice line is index 2, and the pointer stays there until an option is pressed.
		scene.Step(20);
		Assert.Equal(2, Game.eventMgr.pointers[0].index);

		scene.Press("touchBtn");
		Assert.Contains("Game/MsgPanel/option2/option2Text: 不好", scene.Screen);
		File.Delete(Scene.SaveFile);
		Game.eventMgr.debugSkipWait = false;
		scene.Press("option2");

		FriendInfo f = Game.info.GetFriendInfo("简熙");
		// sel2txt, not the button text sel2, is posted as the player's own message.
		Assert.Equal("我不太好。", f.msgList[0].str);
		Assert.Equal(MsgInfo.MsgType.self, f.msgList[0].msgType);
		Assert.DoesNotContain("option", scene.Screen);
		Assert.Equal(5, Game.eventMgr.pointers[0].index);
		Assert.True(File.Exists(Scene.SaveFile));
		scene.Until(() => Game.info.vars[0] == 2);
	}

	[Fact]
	public void JumpMovesThePointerOrAnotherToTheMark()
	{
		Scene scene = new Scene("标记 mark=开始\n跳转 to=甲\n变量设置 id=0, value=1\n标记 mark=甲\n跳转 id=1, to=乙\n结束\n"
			+ "标记 mark=乙\n变量设置 id=1, value=1\n结束");
		scene.Until(() => Game.info.vars[1] == 1);
		scene.Step(5);

		Assert.Equal(0, Game.info.vars[0]);
		Assert.Equal(-1, Game.eventMgr.pointers[0].index);
		Assert.Equal(-1, Game.eventMgr.pointers[1].index);
	}

	[Fact]
	public void WaitHoldsThePointerNotifiesAndSaves()
	{
		Scene scene = new Scene("标记 mark=开始\n等待 waitTime=60, notifyName=简熙, notifyStr=到家了\n变量设置 id=0, value=1");
		File.Delete(Scene.SaveFile);
		scene.Until(() => Game.eventMgr.pointers[0].index == 1);
		// The arguments are the name, "name:text", the text and the wait in seconds.
		Assert.Contains("java: com.zeljkosassets.notifications.Notifier.sendNotification(简熙, 简熙:到家了, 到家了, 60)", scene.output.ToString());
		Assert.True(File.Exists(Scene.SaveFile));

		Game.eventMgr.debugSkipWait = false;
		// 100 frames are 2 s, far short of the 60 s wait, so the pointer stays on the wait line.
		scene.Step(100);
		Assert.Equal(1, Game.eventMgr.pointers[0].index);

		scene.Until(() => Game.info.vars[0] == 1);
		// Key 1 is the index of the 等待 line.
		Assert.True(Game.saveMgr.content.waitList.ContainsKey(1));
	}

	[Fact]
	public void StatusPostsMarkTheMoodsButtonAndListNewestFirstUntilOpened()
	{
		// The third post has no role.
		Scene scene = new Scene("标记 mark=开始\n添加好友 role=张潇, face=2\n"
			+ "发朋友圈 role=张潇, str=第一条, time=20:30\n发朋友圈 role=张潇, str=第二条, time=21:00\n发朋友圈 str=第三条\n结束");
		scene.PressOkOnTheTip();
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);
		scene.Step(20);
		Assert.Contains("Game/ListPanel/moodBtn/moodMsg/frame: 新动态", scene.Screen);

		scene.Press("moodBtn");
		string screen = scene.Screen;
		Assert.True(screen.IndexOf("str: 第三条") < screen.IndexOf("str: 第二条"));
		Assert.True(screen.IndexOf("str: 第二条") < screen.IndexOf("str: 第一条"));
		// Counts the occurrences: pieces from Split minus one, so three rows show the unread mark.
		Assert.Equal(3, screen.Split("read/unreadMark: 未读").Length - 1);
		Assert.False(Game.info.hasUnreadMood());
	}

	[Fact]
	public void VariablesAreSetAddedAndCompared()
	{
		// 5 plus 10 is 15, capped by max at 12, so the comparison with 12 holds and the story goes
		// to 是.
		Scene scene = new Scene("标记 mark=开始\n变量设置 id=0, value=5\n变量加减 id=0, addValue=10, max=12\n"
			+ "条件跳转 id=0, opration=等于, cmpValue=12, to=是, elseto=否\n标记 mark=否\n结束\n标记 mark=是\n变量设置 id=1, value=1\n结束");
		scene.Until(() => Game.info.vars[1] == 1);
		Assert.Equal(12, Game.info.vars[0]);
	}

	[Fact]
	public void NarrationShowsEachPieceWithMusicZeroAndPausesTheStory()
	{
		Scene scene = new Scene("标记 mark=开始\n文字 str=一|二\n变量设置 id=0, value=1");
		scene.Until(() => Game.panelMgr.textPanel.isShowingText);
		float start = UnityEngine.Time.time;
		Assert.Equal("bg0", Game.audioMgr.bg.clip.name);

		// One second in, the first piece shows; 150 more frames, 3 s, bring the second.
		scene.Step(50);
		Assert.Equal("一", Game.panelMgr.textPanel.text.text);
		scene.Step(150);
		Assert.Equal("二", Game.panelMgr.textPanel.text.text);
		Assert.Equal(0, Game.info.vars[0]);

		scene.Until(() => Game.info.vars[0] == 1);
		// The story resumes only after more than 7 s, 350 frames.
		Assert.True(UnityEngine.Time.time - start > 7);
		Assert.Contains("sound: bg stops bg0", scene.output.ToString());
	}

	[Fact]
	public void TutorialPagesPauseTheStoryAndCloseToTheirScreens()
	{
		Scene scene = new Scene("标记 mark=开始\n添加好友 role=简熙, face=1\n教学 id=1\n教学 id=2\n结束");
		scene.PressOkOnTheTip();
		scene.Until(() => Game.panelMgr.teachPanel.isShowingTeach);
		Assert.Contains("Game/TeachPanel/1/closeBtn [button]", scene.Screen);
		scene.Step(20);
		// Index 2 is the first 教学 line, which holds the story while its page is open.
		Assert.Equal(2, Game.eventMgr.pointers[0].index);

		scene.Press("closeBtn");
		Assert.Equal("简熙", Game.panelMgr.msgPanel.nameText.text);
		Assert.True(Game.panelMgr.msgPanel.IsOpen());
		scene.Until(() => Game.panelMgr.teachPanel.isShowingTeach);
		Assert.Contains("Game/TeachPanel/2/closeBtn [button]", scene.Screen);

		// Closing page 1 left 简熙's chat open, and its closeBtn comes first in hierarchy order, so
		// "closeBtn 2" picks the tutorial page's button.
		scene.Press("closeBtn 2");
		Assert.True(Game.panelMgr.listPanel.IsOpen());
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);
	}

	[Fact]
	public void MusicSwitchesTheBackgroundClip()
	{
		Scene scene = new Scene("标记 mark=开始\n音乐 id=1\n结束");
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);
		Assert.Contains("sound: bg plays bg1", scene.output.ToString());
	}

	[Fact]
	public void RestartWipesProgressAndReopensTheList()
	{
		Scene scene = new Scene("标记 mark=开始\n变量加减 id=0, addValue=1\n添加好友 role=简熙, face=1\n重新开始");
		scene.Until(() => Game.panelMgr.tipPanel.isShowingTip);
		Game.eventMgr.debugSkipWait = false;
		scene.Press("okBtn");
		scene.Press("touchBtn");
		Assert.True(Game.panelMgr.msgPanel.IsOpen());

		scene.Until(() => Game.info.list.Count == 0);
		Assert.Equal(0, Game.info.vars[0]);
		Assert.Equal(0, Game.eventMgr.pointers[0].index);
		Assert.True(Game.panelMgr.listPanel.IsOpen());
		Assert.False(Game.panelMgr.msgPanel.IsOpen());
	}

	[Fact]
	public void EndStopsThePointer()
	{
		// The line after 结束 never runs, so vars[0] stays 0.
		Scene scene = new Scene("标记 mark=开始\n结束\n变量设置 id=0, value=1");
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);
		scene.Step(20);
		Assert.Equal(0, Game.info.vars[0]);
	}

	[Fact]
	public void ContactsListShowsARowEachThatOpensItsChat()
	{
		Scene scene = new Scene("标记 mark=开始\n添加好友 role=简熙, face=1\n添加好友 role=张潇, face=2\n对话 role=张潇, str=你好\n结束");
		scene.PressOkOnTheTip();
		scene.PressOkOnTheTip();
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);
		scene.Press("moodBtn");
		scene.Press("listBtn");
		scene.Step(20);

		string[] shown = scene.Screen.Split('\n');
		Assert.Contains("Game/ListPanel/Content/friendPrefab(Clone)/name: 简熙", shown);
		Assert.Contains("Game/ListPanel/Content/friendPrefab(Clone)/str: 你好", shown);
		Assert.Single(shown, line => line.EndsWith("newMsg/frame: 新消息"));
		// Child 0 is the prefab, so child 2 is the second contact, 张潇, whose face=2 picks face2.
		UnityEngine.Transform row = Game.panelMgr.listPanel.Content.transform.GetChild(2);
		Assert.Equal("face2", row.Find("avatar").GetComponent<UnityEngine.UI.Image>().sprite.name);

		// "touchBtn 2" presses the second active touchBtn, which is 张潇's row.
		scene.Press("touchBtn 2");
		Assert.Equal("张潇", Game.panelMgr.msgPanel.nameText.text);
	}

	[Fact]
	public void SavedGameResumesAndRestartKeepsTheWaitsPassed()
	{
		string story = "标记 mark=开始\n等待 waitTime=60\n添加好友 role=简熙, face=1\n变量设置 id=0, value=1\n结束";
		Scene scene = new Scene(story);
		scene.PressOkOnTheTip();
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);
		// Escape saves before the loop quits, so the next scene, with keepSave, resumes from that
		// file.
		scene.Press("Escape");

		new Scene(story, keepSave: true);
		Assert.Equal("简熙", Game.info.list[0].name);
		Assert.Equal(1, Game.info.vars[0]);
		Assert.Equal(-1, Game.eventMgr.pointers[0].index);

		// Player is static, so the old scene object can step this new build.
		Program.Build(story).GetComponent<EventMgr>().isRestart = true;
		scene.Step();
		Assert.Empty(Game.info.list);
		// With waits not skipped, the tip still appears, so the 60 s wait already passed is not
		// waited again.
		scene.Until(() => Game.panelMgr.tipPanel.isShowingTip, skipWait: false);
	}

	[Fact]
	public void DebugButtonsStepEveryFrameAndCloseTheNarration()
	{
		Scene scene = new Scene("标记 mark=开始\n变量设置 id=0, value=1\n变量设置 id=1, value=1\n文字 str=一|二\n结束");
		// No Button or KeyCode has this name, so it is taken as the label of a GUI button.
		scene.Press("跳过等待");
		scene.Step(3);
		Assert.Equal(3, Game.eventMgr.pointers[0].index);
		Assert.True(Game.panelMgr.textPanel.isShowingText);

		scene.Press("跳过文字");
		scene.Step();
		Assert.False(Game.panelMgr.textPanel.IsOpen());
		scene.Step(2);
		Assert.Equal(-1, Game.eventMgr.pointers[0].index);
	}

	[Fact]
	public void EscapeSavesAndQuits()
	{
		Scene scene = new Scene("标记 mark=开始\n结束");
		File.Delete(Scene.SaveFile);
		// Escape matches a KeyCode rather than a button, so it reaches the scripts as a key press.
		scene.Press("Escape");
		Assert.True(File.Exists(Scene.SaveFile));
		Assert.True(UnityEngine.Player.quit);
	}
}
