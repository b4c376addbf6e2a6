using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The short host: registers the game's scenes with the stand-in engine, loads the first one (or
/// the one named on the command line), then runs frames and feeds the commands read one a line.
/// </summary>
public class Program
{
	static float F(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	public static void Main(string[] args) {
		Host.RegisterScene("SceneMenu", SceneMenu.Build);
		Host.RegisterScene("SceneLoading", SceneLoading.Build);
		Host.RegisterScene("SceneGame", SceneGame.Build);
		Host.RegisterScene("SceneMiniGames", SceneMiniGames.Build);
		Host.Log = Console.WriteLine;
		// Progress is kept in the working directory, so it lasts between runs.
		Host.Reset("prefs.txt");
		Application.LoadLevel(args.Length > 0 ? args[0] : "SceneMenu");
		Host.Step(0.5f);

		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			string[] w = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) {
				continue;
			}
			try {
				switch (w[0]) {
				case "show":
					Console.Write(Host.Describe());
					continue;
				case "click":
					GameObject go = Host.Find(w[1]);
					// A button away from the screen (a dialog not shown) can't be pressed.
					Vector3 at = go == null ? Vector3.zero : go.transform.position;
					if (at.x < 0 || at.x > Screen.width || at.y < 0 || at.y > Screen.height) {
						Console.WriteLine("not on screen " + w[1]);
						continue;
					}
					tk2dButton button = go == null ? null : go.GetComponent<tk2dButton>();
					tk2dUIItem item = go == null ? null : go.GetComponent<tk2dUIItem>();
					if (button != null) button.Press();
					else if (item != null) item.Press();
					else { Console.WriteLine("no active button " + w[1]); continue; }
					break;
				case "hold":
					// A zoom button works while it is held down.
					GameObject held = Host.Find(w[1]);
					tk2dButton zoom = held == null ? null : held.GetComponent<tk2dButton>();
					if (zoom == null) { Console.WriteLine("no active button " + w[1]); continue; }
					zoom.Down();
					Host.Step(F(w[2]));
					zoom.Up();
					break;
				case "tap": Host.Tap(F(w[1]), F(w[2])); break;
				case "drag": Host.Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4])); break;
				case "key":
					if (w[1] != "escape") { Console.WriteLine("only key escape"); continue; }
					Host.Key(KeyCode.Escape);
					break;
				case "wait": Host.Step(F(w[1])); continue;
				case "scene": Application.LoadLevel(w[1]); Host.Frame(); break;
				case "quit": Host.Quit(); return;
				default: Console.WriteLine("commands: show, click NAME, hold NAME SECONDS, tap X Y, drag X1 Y1 X2 Y2, key escape, wait SECONDS, scene NAME, quit"); continue;
				}
			} catch (IndexOutOfRangeException) {
				Console.WriteLine("missing argument");
				continue;
			} catch (FormatException) {
				Console.WriteLine("not a number");
				continue;
			}
			// A moment for the result to show.
			Host.Step(0.3f);
		}
		// The end of the input closes the game as quit does.
		Host.Quit();
	}
}
