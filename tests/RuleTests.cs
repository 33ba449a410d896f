/*
 * Checks the game's script rules by building a scene from a short story, stepping frames until a
 * state is reached, then asserting on the global game state and the captured console output. Every
 * test shares the static game objects and the save file, which is why test parallelization is
 * turned off for the assembly.
 */
using System.Collections;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
	[Fact]
	public void ArgsAreReadAsTrimmedPairsUpToAPieceWithoutEquals()
	{
		// The piece without an equals sign ends parsing, so id=3 after it is never read and the
		// int lookup falls back to 7.
		EventUnit eu = new EventUnit { cmd = "对话", args = " role = 简熙 ,str=在吗？, broken, id=3" };
		Hashtable tab = eu.GetArgsTable();

		Assert.Equal("简熙", EventUnit.GetTabString(tab, "role", "没有人"));
		Assert.Equal("在吗？", EventUnit.GetTabString(tab, "str", ""));
		Assert.Equal(7, EventUnit.GetTabInt(tab, "id", 7));
		Assert.Equal(2.5f, EventUnit.GetTabFloat(new EventUnit { args = "waitTime=2.5" }.GetArgsTable(), "waitTime", 0.1f));
		// Empty and whitespace-only args both yield an empty table.
		Assert.Empty(new EventUnit { args = string.Empty }.GetArgsTable());
		Assert.Empty(new EventUnit { args = " " }.GetArgsTable());
	}

	[Fact]
	public void AutosavesThirtySecondsAfterTheLastSave()
	{
		Scene scene = new Scene("标记 mark=开始\n等待 waitTime=60");
		// Deleting the save once the pointer reaches the wait means only an autosave can recreate
		// the file.
		scene.Until(() => Game.eventMgr.pointers[0].index == 1);
		File.Delete(Scene.SaveFile);

		scene.Step(50);
		Assert.False(File.Exists(Scene.SaveFile));

		// Pushing the last save time back 31 seconds puts it past the thirty-second threshold, so
		// the next frame saves.
		Game.saveMgr.lastSaveTime -= 31;
		scene.Step();
		Assert.True(File.Exists(Scene.SaveFile));
	}

	[Fact]
	public void AddingClampsIntoMinAndMax()
	{
		// 29990 + 20 = 30010 is expected to clamp to 30000, and 0 - 5 = -5 clamps to the given min
		// of -3.
		Scene scene = new Scene("标记 mark=开始\n变量设置 id=0, value=29990\n变量加减 id=0, addValue=20\n"
			+ "变量加减 id=1, addValue=-5, min=-3\n结束");
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);

		Assert.Equal(30000, Game.info.vars[0]);
		Assert.Equal(-3, Game.info.vars[1]);
	}

	[Fact]
	public void ConditionalJumpComparesByEachOperatorAndAMissingMarkStops()
	{
		Scene scene = new Scene("标记 mark=开始\n标记 mark=是\n标记 mark=否\n结束");
		Pointer p = Game.eventMgr.pointers[0];
		Game.info.vars[2] = 5;
		// With var 2 at 5, each tuple is (operator, compare value, expected index): index 1 is the
		// to mark, and index 2 is the else mark.
		var cases = new[] { ("等于", 5, 1), ("等于", 4, 2), ("大于", 4, 1), ("大于", 5, 2), ("大于等于", 5, 1), ("大于等于", 6, 2),
			("小于", 6, 1), ("小于", 5, 2), ("小于等于", 5, 1), ("小于等于", 4, 2) };

		foreach ((string opration, int cmpValue, int index) in cases)
		{
			ValGotoEvent.Start(new EventUnit { cmd = "条件跳转", args = "id=2, opration=" + opration + ", cmpValue=" + cmpValue + ", to=是, elseto=否" }, p);
			Assert.Equal(index, p.index);
		}

		// With no operator and a mark that does not exist, the pointer ends at -1 and the failure
		// is logged.
		ValGotoEvent.Start(new EventUnit { cmd = "条件跳转", args = "id=2, cmpValue=5, to=无" }, p);
		Assert.Equal(-1, p.index);
		Assert.Contains("MarkEvent.GetMarkIndex 找不到标记 无", scene.output.ToString());
	}

	[Fact]
	public void ARepeatedContactIsLoggedAndSkipped()
	{
		Scene scene = new Scene("标记 mark=开始\n添加好友 role=简熙, face=1\n添加好友 role=简熙, face=2\n结束");
		// The first add shows a tip, which must be confirmed before the script moves on.
		scene.PressOkOnTheTip();
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);

		Assert.Single(Game.info.list);
		Assert.Equal(1, Game.info.list[0].faceID);
		Assert.Contains("AddFriendEvent.Start 错误 已经有好友简熙", scene.output.ToString());
	}

	[Fact]
	public void AChatLineOrAChoiceForAnUnknownContactIsLoggedAndPassed()
	{
		Scene scene = new Scene("标记 mark=开始\n对话 role=无名, str=在吗？\n选项 role=无名, to1=甲, to2=甲\n变量设置 id=0, value=1\n结束");
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);

		Assert.Equal(1, Game.info.vars[0]);
		Assert.Contains("DiaEvent.Load 错误 没找到friendInfo无名", scene.output.ToString());
		Assert.Contains("SelEvent.Start 错误 没找到friendInfo无名", scene.output.ToString());
	}

	[Fact]
	public void AWaitPassedOnceIsNotHeldAgain()
	{
		Scene scene = new Scene("标记 mark=开始\n等待 waitTime=60\n变量加减 id=0, addValue=1\n跳转 to=开始");
		// The first pass skips the wait, and stepping stops once the jump back has brought the
		// pointer to the wait again.
		scene.Until(() => Game.info.vars[0] == 1 && Game.eventMgr.pointers[0].index == 1);

		// Even with waits not skipped, the second pass goes through the wait and logs that it
		// skipped it.
		scene.Until(() => Game.info.vars[0] == 2, skipWait: false);
		Assert.Contains("二周目 跳过等待", scene.output.ToString());
	}

	[Fact]
	public void ATutorialPageWhoseScreenIsNotUpIsSkipped()
	{
		Scene scene = new Scene("标记 mark=开始\n教学 id=2\n变量设置 id=0, value=1\n结束");
		scene.Until(() => Game.eventMgr.pointers[0].index < 0);

		Assert.Equal(1, Game.info.vars[0]);
		Assert.False(Game.panelMgr.teachPanel.IsOpen());
		Assert.DoesNotContain("TeachPanel", scene.output.ToString());
	}
}
