using System.Collections;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
	[Fact]
	public void ArgsAreReadAsTrimmedPairsUpToAPieceWithoutEquals()
	{
		EventUnit eu = new EventUnit { cmd = "对话", args = " role = 简熙 ,str=在吗？, broken, id=3" };
		Hashtable tab = eu.GetArgsTable();

		Assert.Equal("简熙", EventUnit.GetTabString(tab, "role", "没有人"));
		Assert.Equal("在吗？", EventUnit.GetTabString(tab, "str", ""));
		Assert.Equal(7, EventUnit.GetTabInt(tab, "id", 7));
		Assert.Equal(2.5f, EventUnit.GetTabFloat(new EventUnit { args = "waitTime=2.5" }.GetArgsTable(), "waitTime", 0.1f));
		Assert.Empty(new EventUnit { args = string.Empty }.GetArgsTable());
		Assert.Empty(new EventUnit { args = " " }.GetArgsTable());
	}

	[Fact]
	public void AutosavesThirtySecondsAfterTheLastSave()
	{
		Scene scene = new Scene("标记 mark=开始\n等待 waitTime=60");
		scene.Until(() => Game.eventMgr.pointers[0].index == 1);
		File.Delete(Scene.SaveFile);

		scene.Step(50);
		Assert.False(File.Exists(Scene.SaveFile));

		Game.saveMgr.lastSaveTime -= 31;
		scene.Step();
		Assert.True(File.Exists(Scene.SaveFile));
	}
}
