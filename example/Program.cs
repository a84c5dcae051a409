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
		Console.WriteLine("started " + start + "; commands: frames N, click PATH, type PATH TEXT, press PATH down|up, drag PATH DX DY, gui LABEL, key NAME down|up, axis NAME VALUE, pad virtual|joy, hero, screen, quit");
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
		case "press": {
			// press PATH down|up: a finger held on (or lifted from) an on-screen button
			int at = arg.LastIndexOf(' ');
			string path = arg.Substring(0, at);
			Console.WriteLine(UICamera.Press(GameObject.Find(path), arg.Substring(at + 1) != "up") ? "pressed " + arg : "no touchable object at " + path);
			break;
		}
		case "drag": {
			// drag PATH DX DY: the held finger moves by DX, DY screen pixels (the on-screen stick)
			string[] d = arg.Split(' ');
			string path = string.Join(" ", d, 0, d.Length - 2);
			Vector2 delta = new Vector2(float.Parse(d[d.Length - 2], System.Globalization.CultureInfo.InvariantCulture), float.Parse(d[d.Length - 1], System.Globalization.CultureInfo.InvariantCulture));
			Console.WriteLine(UICamera.Drag(GameObject.Find(path), delta) ? "dragged " + arg : "no touchable object at " + path);
			break;
		}
		case "type": {
			// type PATH TEXT: the text (one word) typed into the input field at PATH, then submitted
			int at = arg.LastIndexOf(' ');
			Console.WriteLine(Scenes.Type(arg.Substring(0, at), arg.Substring(at + 1)) ? "typed " + arg : "no input at " + arg.Substring(0, at));
			break;
		}
		case "pad":
			// pad virtual|joy: the device's pad (virtual: touch screen only, the on-screen stick shows)
			Scenes.UsePad(arg == "virtual" ? PadType.Virtual : PadType.StandardJoy);
			break;
		case "hero": {
			GameObject hero = Game.hero;
			Console.WriteLine(hero == null ? "no hero" : "hero " + (hero.GetComponent<PlayerController>()?.animator_fsm.current_state_name ?? "(no PlayerController)") + " at " + hero.transform.localPosition);
			break;
		}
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
			// axis names hold spaces ("Axis 1"): the value is the last word
			int at = arg.LastIndexOf(' ');
			Engine.SetAxis(arg.Substring(0, at), float.Parse(arg.Substring(at + 1), System.Globalization.CultureInfo.InvariantCulture));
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
