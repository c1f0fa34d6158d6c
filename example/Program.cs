// The start: plays Scene0 at 1280×720 on commands read from standard input, a line each; end of input quits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

static class Program
{
	static void Main()
	{
		(Screen.width, Screen.height) = (1280, 720);
		// Prefs load from PlayerPrefs.txt beside the executable before any scene plays, so saved
		// values are there when scripts first read them.
		PlayerPrefs.fFile(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Scenes.fRegister();
		Engine.fPlay("Scene0");
		for (string l; !Engine.quit && (l = Console.ReadLine()) != null; )
		{
			string[] a = l.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Numbers parse in the invariant culture, so 0.5 reads the same in any locale.
			float f(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
			switch (a.Length == 0 ? "" : a[0])
			{
				case "wait": Engine.fWait(f(1)); break;
				case "click": Engine.fClick(f(1), f(2)); break;
				// A key press is a hold of a single 0.02 s frame.
				case "key": Engine.fHold(a[1], 0.02f); break;
				case "hold": Engine.fHold(a[1], f(2)); break;
				case "scroll": Engine.fScroll(f(1)); break;
				case "screen": Console.WriteLine(Engine.fScreen()); break;
				default: Console.WriteLine("wait S | click X Y | key K | hold K S | scroll D | screen"); break;
			}
		}
		// Engine.quit set here means Application.Quit already ran, so OnApplicationQuit is not
		// sent a second time.
		if (!Engine.quit) Application.Quit();
	}
}
