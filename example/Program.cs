using System;
using System.IO;
using System.Text;
using UnityEngine;

// The start: lays out the device, boots the start object (Startup, or the test scene its argument names)
// and runs frames under the commands read from standard input, one a line.
public static class Program
{
	public static int Main(string[] args)
	{
		string start = args.Length > 0 ? args[0] : "Startup";
		Scenes.Boot(Path.Combine(AppContext.BaseDirectory, "app"), Path.Combine(Directory.GetCurrentDirectory(), "run"), start);
		Console.WriteLine("started " + start + "; commands: frames N, click PATH, gui LABEL, key NAME down|up, axis NAME VALUE, screen, quit");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line.Length == 0) continue;
			try {
				if (!Execute(line)) break;
			} catch (Exception e) {
				Console.WriteLine("error: " + e);
			}
		}
		Console.WriteLine(Engine.QuitRequested ? "application quit" : "bye");
		return 0;
	}

	static bool Execute(string line)
	{
		string[] w = line.Split(new[] { ' ' }, 2);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		switch (w[0]) {
		case "frames":
			Engine.Run(int.Parse(arg));
			break;
		case "click":
			Console.WriteLine(Scenes.Click(arg) ? "clicked " + arg : "no clickable object at " + arg);
			Engine.Tick();
			break;
		case "gui":
			Engine.PressGuiButton(arg);
			Engine.Tick();
			break;
		case "key": {
			string[] k = arg.Split(' ');
			Engine.SetKey(k[0], k.Length < 2 || k[1] == "down");
			break;
		}
		case "axis": {
			string[] a = arg.Split(' ');
			Engine.SetAxis(a[0], float.Parse(a[1], System.Globalization.CultureInfo.InvariantCulture));
			break;
		}
		case "screen":
			Console.Write(Scenes.Screen());
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("unknown command: " + w[0]);
			break;
		}
		return true;
	}
}
