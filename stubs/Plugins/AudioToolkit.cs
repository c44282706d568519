// Stand-in for Audio Toolkit's AudioController and categories (no sound here): keeps and prints what plays.
using System;
using System.Collections.Generic;
using System.Globalization;

public class AudioCategory
{
	public readonly string Name;
	float volume = 1;

	public AudioCategory(string name) { Name = name; }

	public float Volume
	{
		get { return volume; }
		set
		{
			if (value == volume) return;
			volume = value;
			Console.WriteLine("[audio] " + Name + " volume " + value.ToString(CultureInfo.InvariantCulture));
		}
	}
}

public static class AudioController
{
	static readonly Dictionary<string, AudioCategory> categories = new Dictionary<string, AudioCategory>();
	public static string Music;

	public static AudioCategory GetCategory(string name)
	{
		if (!categories.TryGetValue(name, out var c)) categories[name] = c = new AudioCategory(name);
		return c;
	}

	public static void Play(string name)
	{
		Console.WriteLine("[audio] se " + name + " (SE volume " + Vol("SE") + ")");
	}

	public static void PlayMusic(string name)
	{
		Music = name;
		Console.WriteLine("[audio] music " + name + " (BGM volume " + Vol("BGM") + ")");
	}

	public static void StopMusic()
	{
		Music = null;
		Console.WriteLine("[audio] stop music");
	}

	static string Vol(string category)
	{
		return GetCategory(category).Volume.ToString(CultureInfo.InvariantCulture);
	}
}
