// Plays the engine's part for one 002_part script, and no more: a GameObject with that script, its serialized
// fields set as the scene would before it wakes, then frames for the given seconds with the click or key on
// the first one. It prints the controls the first frame drew; the engine stand-in prints each level loaded,
// address opened and quit, and a change of the audio volume is printed at the end.
//   <ScriptClass> [--screen WxH] [--set field=value]... [--click X,Y] [--key Escape] [--seconds S]
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

static class Example
{
	static int Main(string[] args)
	{
		Type script = args.Length == 0 ? null : typeof(Back).Assembly.GetType(args[0]);
		if(script == null)
		{
			Console.Error.WriteLine("usage: <ScriptClass> [--screen WxH] [--set field=value]... [--click X,Y] [--key Escape] [--seconds S]");
			return 2;
		}

		Host.Reset();
		List<object> fields = new List<object>();
		float seconds = 0;
		for(int i = 1; i + 1 < args.Length; i += 2)
		{
			string value = args[i + 1];
			switch(args[i])
			{
			case "--screen":
				string[] size = value.Split('x');
				Host.SetScreen(int.Parse(size[0]), int.Parse(size[1]));
				break;
			case "--set":
				string name = value.Substring(0, value.IndexOf('='));
				fields.Add(name);
				fields.Add(Parse(script.GetField(name).FieldType, value.Substring(name.Length + 1)));
				break;
			case "--click":
				float[] point = Floats(value);
				Host.Click(point[0], point[1]);
				break;
			case "--key":
				Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), value));
				break;
			case "--seconds":
				seconds = float.Parse(value, CultureInfo.InvariantCulture);
				break;
			}
		}

		float volume = AudioListener.volume;
		Host.Add(new GameObject(script.Name), script, fields.ToArray());
		Host.Frame();
		foreach(Host.Control control in Host.Drawn)
		{
			Console.WriteLine(control);
		}
		Host.Run(seconds - Time.deltaTime);
		if(AudioListener.volume != volume)
		{
			Console.WriteLine("AudioListener.volume " + AudioListener.volume);
		}
		return 0;
	}

	static object Parse(Type type, string text)
	{
		if(type == typeof(Rect))
		{
			float[] v = Floats(text);
			return new Rect(v[0], v[1], v[2], v[3]);
		}
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static float[] Floats(string text)
	{
		return Array.ConvertAll(text.Split(','), delegate(string s) { return float.Parse(s, CultureInfo.InvariantCulture); });
	}
}
