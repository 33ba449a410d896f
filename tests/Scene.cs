using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene that the start builds, from a story made in a test, after its first frame, with what the
// stand-in printed.
public class Scene
{
	public const string SaveFile = "/mnt/sdcard/TorroDex/TextGameSave1.dat";

	public readonly StringWriter output = new StringWriter();

	public Scene(string story, bool keepSave = false)
	{
		if (!keepSave)
		{
			File.Delete(SaveFile);
		}
		Console.SetOut(output);
		Program.Build(story);
		Player.Step();
	}

	public void Step(int frames = 1)
	{
		for (int i = 0; i < frames; i++)
		{
			Player.Step();
		}
	}

	public void Press(string line)
	{
		Player.Press(line);
		Player.Step();
	}

	// Steps (on skipped waits unless told otherwise) until the condition holds, at most a minute of game time.
	public void Until(Func<bool> condition, bool skipWait = true)
	{
		Game.eventMgr.debugSkipWait = skipWait;
		for (int i = 0; i < 3000 && !condition(); i++)
		{
			Player.Step();
		}
		Assert.True(condition(), "never came: " + Screen);
	}

	public void PressOkOnTheTip()
	{
		Until(() => Game.panelMgr.tipPanel.isShowingTip);
		Press("okBtn");
	}

	// The screen that the stand-in printed last.
	public string Screen => output.ToString().Substring(output.ToString().LastIndexOf("-- screen at"));
}
