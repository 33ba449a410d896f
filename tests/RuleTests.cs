using System.Collections;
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
}
