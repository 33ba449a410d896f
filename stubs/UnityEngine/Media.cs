/*
 * Stands in for Unity's assets and sound, and for the phone's Java notification plugin: sprites and
 * clips are blank placeholders, and each sound and each Java call is written to standard output.
 */
using System;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		bool playing;

		public void Play()
		{
			playing = true;
			Console.WriteLine("sound: " + name + " plays " + clip.name);
		}

		public void Stop()
		{
			if (playing)
			{
				playing = false;
				Console.WriteLine("sound: " + name + " stops " + clip.name);
			}
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + name + " plays once " + clip.name);
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine("java: " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a.ToString())) + ")");
		}

		// No Java reference is held here to release.
		public void Dispose()
		{
		}
	}
}
