/*
 * Stands in for Unity's UI: Button, Text, Image and Scrollbar, drawn by the player loop as lines of
 * text. A Button is pressed by its name on standard input, or by Player.Press.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> calls = new List<Action>();

			public void AddListener(Action call)
			{
				calls.Add(call);
			}

			public void RemoveAllListeners()
			{
				calls.Clear();
			}

			public void Invoke()
			{
				foreach (Action call in calls.ToList())
				{
					call();
				}
			}
		}
	}

	public class Text : Component
	{
		public string text = "";
		public Color color = new Color(0, 0, 0, 1);

		// One line of 30-pixel characters.
		public float preferredWidth => text.Length * 30;
		public float preferredHeight => 30;
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Scrollbar : Component
	{
		public float value;
	}
}
