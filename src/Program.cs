/*
 * The start. Build makes in code the scene that Unity loaded: the GameObject "Game" with the
 * managers and the seven panels, each panel's UI under its obj, blank faces and sounds, and
 * EventMgr.list read from a story text, one event a line ("对话 role=简熙, str=在吗？"). Main plays the
 * story file named (story.txt by default) on the stand-in's player loop; --restart starts over.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		// The first argument that is not --restart names the story; with none, story.txt beside
		// the program is used. A missing file makes ReadAllText throw before any scene exists.
		string file = args.FirstOrDefault(a => a != "--restart") ?? Path.Combine(AppContext.BaseDirectory, "story.txt");

		// Build has already run every Awake through Player.Load, so this flag is set after Awake
		// but before the first frame calls Start.
		Build(File.ReadAllText(file)).GetComponent<EventMgr>().isRestart = args.Contains("--restart");

		Player.Run();
	}

	public static GameObject Build(string story)
	{
		// Player keeps the scene in static lists, so each Build starts by clearing them; tests
		// build again and again in one process.
		Player.NewScene();

		// The panels and managers are components of this one root, so every path the stub screen
		// prints starts with "Game/".
		GameObject game = new GameObject("Game");

		game.AddComponent<Game>();
		game.AddComponent<PanelMgr>();
		EventMgr eventMgr = game.AddComponent<EventMgr>();
		game.AddComponent<SaveMgr>();
		ResMgr resMgr = game.AddComponent<ResMgr>();
		AudioMgr audioMgr = game.AddComponent<AudioMgr>();

		// Set before Awake runs, so a build is never a restart unless the caller sets the flag
		// afterwards, as Main and the tests do.
		eventMgr.isRestart = false;

		// Splitting on both CR and LF and dropping empty pieces lets CRLF files and blank lines
		// pass without making empty events.
		foreach (string line in story.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
		{
			// Only the first space splits: "对话 role=简熙, str=在吗？" gives cmd "对话" and args "role=简熙,
			// str=在吗？", while "结束" with no space gives cmd "结束" and empty args.
			int space = line.IndexOf(' ');

			EventUnit eu = new EventUnit();
			eu.cmd = space < 0 ? line : line.Substring(0, space);
			eu.args = space < 0 ? string.Empty : line.Substring(space + 1);
			eventMgr.list.Add(eu);
		}

		// Three blank sprites named face0 to face2; the tests expect a contact added with face=2
		// to show face2.
		for (int i = 0; i < 3; i++)
		{
			resMgr.faceImages.Add(new Sprite { name = "face" + i });
		}

		audioMgr.didiClip = new AudioClip { name = "didi" };
		audioMgr.bgClip = new AudioClip[] { new AudioClip { name = "bg0" }, new AudioClip { name = "bg1" } };
		// Both sources are children of Game, and their names are what the stub prints, as in
		// "sound: bg plays bg1".
		audioMgr.bg = Add<AudioSource>(game.transform, "bg");
		audioMgr.one = Add<AudioSource>(game.transform, "one");

		// Each panel is a component on Game itself; its visible UI hangs under its own obj child,
		// built right after it.
		ListPanel listPanel = game.AddComponent<ListPanel>();
		listPanel.obj = Add<Image>(game.transform, "ListPanel").gameObject;
		listPanel.listBtn = Add<Button>(listPanel.obj.transform, "listBtn");
		listPanel.moodBtn = Add<Button>(listPanel.obj.transform, "moodBtn");
		listPanel.moodMsg = Badge(listPanel.moodBtn, "moodMsg", "新动态").gameObject;
		listPanel.Content = Add<Image>(listPanel.obj.transform, "Content").gameObject;
		// The row prefab sits inside Content, so Content's first child is the prefab and rows
		// added later follow it.
		Image friend = Add<Image>(listPanel.Content.transform, "friendPrefab");
		listPanel.friendPrefab = friend.gameObject;
		Add<Image>(friend, "avatar");
		Add<Text>(friend, "name");
		Add<Text>(friend, "str");
		Badge(friend, "newMsg", "新消息");
		Add<Button>(friend, "touchBtn");

		MsgPanel msgPanel = game.AddComponent<MsgPanel>();
		msgPanel.obj = Add<Image>(game.transform, "MsgPanel").gameObject;
		msgPanel.closeBtn = Add<Button>(msgPanel.obj.transform, "closeBtn");
		msgPanel.returnNewMsg = Badge(msgPanel.closeBtn, "returnNewMsg", "新消息");
		msgPanel.nameText = Add<Text>(msgPanel.obj.transform, "nameText");
		msgPanel.content = Add<Image>(msgPanel.obj.transform, "content").gameObject;
		Image msg = Add<Image>(msgPanel.content.transform, "msgPrefab");
		msgPanel.msgPrefab = msg.gameObject;
		// Chat rows have four layouts, type1 to type4; only types 1 and 2 get an avatar and a
		// bubble (strbg), while types 3 and 4 hold text alone.
		for (int i = 1; i <= 4; i++)
		{
			Image type = Add<Image>(msg, "type" + i);
			if (i <= 2)
			{
				Add<Image>(type, "avatar");
				Add<Image>(type, "strbg");
			}
			Add<Text>(type, "str");
		}
		msgPanel.scrollbar = Add<Scrollbar>(msgPanel.obj.transform, "scrollbar");
		msgPanel.writing = Badge(msgPanel.obj.transform, "writing", "对方正在输入…");
		msgPanel.option1 = Add<Button>(msgPanel.obj.transform, "option1");
		msgPanel.option1Text = Add<Text>(msgPanel.option1, "option1Text");
		msgPanel.option2 = Add<Button>(msgPanel.obj.transform, "option2");
		msgPanel.option2Text = Add<Text>(msgPanel.option2, "option2Text");

		MoodPanel moodPanel = game.AddComponent<MoodPanel>();
		moodPanel.obj = Add<Image>(game.transform, "MoodPanel").gameObject;
		moodPanel.listBtn = Add<Button>(moodPanel.obj.transform, "listBtn");
		moodPanel.newMsg = Badge(moodPanel.listBtn, "newMsg", "新消息");
		moodPanel.moodBtn = Add<Button>(moodPanel.obj.transform, "moodBtn");
		moodPanel.content = Add<Image>(moodPanel.obj.transform, "content").gameObject;
		Image mood = Add<Image>(moodPanel.content.transform, "moodPrefab");
		moodPanel.moodPrefab = mood.gameObject;
		Add<Image>(mood, "avatar");
		Add<Text>(mood, "nameText");
		Add<Text>(mood, "timeText");
		Add<Text>(mood, "str");
		Image read = Add<Image>(mood, "read");
		Add<Text>(read, "readMark").text = "已读";
		Add<Text>(read, "unreadMark").text = "未读";
		moodPanel.scrollbar = Add<Scrollbar>(moodPanel.obj.transform, "scrollbar");

		TipPanel tipPanel = game.AddComponent<TipPanel>();
		tipPanel.obj = Add<Image>(game.transform, "TipPanel").gameObject;
		tipPanel.text = Add<Text>(tipPanel.obj.transform, "text");
		tipPanel.okBtn = Add<Button>(tipPanel.obj.transform, "okBtn");

		TitlePanel titlePanel = game.AddComponent<TitlePanel>();
		titlePanel.obj = Add<Image>(game.transform, "TitlePanel").gameObject;
		titlePanel.bgImage = Add<Image>(titlePanel.obj.transform, "bgImage");
		Add<Text>(titlePanel.bgImage, "title").text = "TextGame";

		TextPanel textPanel = game.AddComponent<TextPanel>();
		textPanel.obj = Add<Image>(game.transform, "TextPanel").gameObject;
		textPanel.image = Add<Image>(textPanel.obj.transform, "image");
		textPanel.text = Add<Text>(textPanel.obj.transform, "text");

		TeachPanel teachPanel = game.AddComponent<TeachPanel>();
		teachPanel.obj = Add<Image>(game.transform, "TeachPanel").gameObject;
		// Pages are named "1" to "3", and each has its own closeBtn, so a press by name alone
		// reaches the first active closeBtn in hierarchy order.
		for (int i = 1; i <= 3; i++)
		{
			Image page = Add<Image>(teachPanel.obj.transform, i.ToString());
			Add<Button>(page, "closeBtn");
			Badge(page, "arr", "→");
		}

		// Awake is run last, once the whole tree and every field wired above exist; called
		// earlier, behaviours would see unset fields.
		Player.Load();

		return game;
	}

	// Makes a named child of parent and adds a component to it.
	static T Add<T>(Component parent, string name) where T : Component, new()
	{
		// The constructor registers the object with Player, so it is on screen and findable as
		// soon as it is parented.
		GameObject o = new GameObject(name);
		o.transform.SetParent(parent.transform);
		return o.AddComponent<T>();
	}

	// A NewMsgAnimatoon whose frames all read the same text; its animation shows one at a time.
	static NewMsgAnimatoon Badge(Component parent, string name, string text)
	{
		// All three frames start inactive, so the badge shows no text until something activates a
		// frame.
		NewMsgAnimatoon badge = Add<NewMsgAnimatoon>(parent, name);
		for (int i = 0; i < 3; i++)
		{
			Text frame = Add<Text>(badge, "frame");
			frame.text = text;
			frame.gameObject.SetActive(false);
		}
		return badge;
	}
}
