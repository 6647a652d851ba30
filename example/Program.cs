/*
 * Reads one command a line from standard input and turns it into engine calls: frames to run,
 * button clicks, input state, animator states, ad results, field reads and writes, the stored
 * prefs and a printout of the live objects. Scenes are built by Scenes through Engine.Layout. The
 * loop ends at end of input or once Application.quitting fires. A command that fails to parse,
 * match or bind prints "unknown command" and the loop goes on.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;

// Plays the engine's and the player's part: lays out the scenes, runs frames and takes the
// player's input as typed commands, one a line.
public static class Program {
	static CultureInfo inv = CultureInfo.InvariantCulture;

	public static void Main (string[] args) {
		bool quit = false;
		// Application.Quit raises this event, so a script that quits stops the loop, even partway
		// through a frames command.
		Application.quitting += () => quit = true;
		Engine.Layout = Scenes.Layout;
		// The first argument, if given, is the build index to open; without one the main menu,
		// index 0, opens.
		Engine.Load (args.Length > 0 ? int.Parse (args[0]) : 0);
		string line;
		while (!quit && (line = Console.ReadLine ()) != null) {
			var w = line.Split (' ');
			try {
				if (w[0] == "frames")
					for (int i = int.Parse (w[1]); i > 0 && !quit; i--)
						Engine.Frame ();
				else if (w[0] == "click") {
					// The first active behaviour with a public method of that name takes the
					// click, and the remaining words become its arguments in order, each converted
					// to the parameter's type; so "click PlayerSelection_Purchase 1" passes 1.
					var b = Engine.Behaviours ().First (b => b.gameObject.activeInHierarchy && b.GetType ().GetMethod (w[1]) != null);
					var ps = b.GetType ().GetMethod (w[1]).GetParameters ();
					Engine.Call (b, w[1], ps.Select ((p, i) => Convert.ChangeType (w[2 + i], p.ParameterType, inv)).ToArray ());
				} else if (w[0] == "axis")
					Input.axes[string.Join (" ", w[1..^1])] = float.Parse (w[^1], inv);
				else if (w[0] == "key" && w[2] == "down")
					Input.keys.Add (Enum.Parse<KeyCode> (w[1]));
				else if (w[0] == "key" && w[2] == "up")
					Input.keys.Remove (Enum.Parse<KeyCode> (w[1]));
				else if (w[0] == "touch")
					Input.touches = w[1] == "none" ? new Touch[0] : new [] { new Touch {
						// The words are phase, x, y, dx and dy, as in "touch Began 400 10 3 4";
						// "touch none" lifts every finger.
						phase = Enum.Parse<TouchPhase> (w[1]),
						position = new Vector2 (float.Parse (w[2], inv), float.Parse (w[3], inv)),
						deltaPosition = new Vector2 (float.Parse (w[4], inv), float.Parse (w[5], inv)) } };
				else if (w[0] == "anim")
					Engine.objects.First (o => o.name == w[1]).GetComponent<Animator> ().Play (w[2]);
				else if (w[0] == "video")
					HZIncentivizedAd.End (w[1] == "complete");
				else if (w[0] == "set" || w[0] == "get") {
					// The name has the form Type.Field. A static field needs no instance; an
					// instance field is read or written on the first active behaviour of its
					// declaring type.
					var name = w[1].Split ('.');
					var f = typeof (CanvasManagment).Assembly.GetType (name[0]).GetField (name[1]);
					var target = f.IsStatic ? null : Engine.Behaviours ().First (b => b.gameObject.activeInHierarchy && b.GetType () == f.DeclaringType);
					if (w[0] == "set")
						f.SetValue (target, Convert.ChangeType (w[2], f.FieldType, inv));
					else
						Console.WriteLine (w[1] + "=" + Format (f.GetValue (target)));
				} else if (w[0] == "prefs") {
					// Prints the prefs file as stored; nothing prints before the first save.
					if (File.Exists ("PlayerPrefs.txt"))
						Console.Write (File.ReadAllText ("PlayerPrefs.txt"));
				} else if (w[0] == "show") {
					Console.WriteLine ("scene " + Application.loadedLevel + " timeScale " + Format (Time.timeScale));
					foreach (var o in Engine.objects.Where (o => o.transform.parent == null))
						Show (o, "");
				} else
					throw new FormatException ();
			} catch (Exception e) when (e is not OutOfMemoryException) {
				// Exceptions thrown inside scripts are caught and printed by Engine.Call, so only
				// a command that cannot be parsed, matched or bound ends up here.
				Console.WriteLine ("unknown command: " + line);
			}
		}
	}

	/// <summary>
	/// Objects and components print as their object's name; numbers use a dot decimal, whatever the
	/// system culture.
	/// </summary>
	static string Format (object value) {
		return value is GameObject o ? o.name : value is Component c ? c.gameObject.name : Convert.ToString (value, inv);
	}

	static void Show (GameObject o, string indent) {
		// An inactive object is left out together with its whole subtree.
		if (!o.activeSelf)
			return;
		var line = indent + o.name;
		foreach (var c in o.GetComponents<Component> ())
			line += c switch {
				Image i => " fill=" + Format (i.fillAmount),
				Button b => " interactable=" + b.interactable,
				Text t => " text=" + t.text,
				AudioSource a => " playing=" + a.isPlaying,
				Animator a => " state=" + a.state + " rootMotion=" + a.applyRootMotion + string.Concat (a.parameters.Select (p => " " + p.Key + "=" + Format (p.Value))),
				_ => ""
			};
		// The default struct Equals compares x, y and z exactly, so position prints only when it
		// is not the origin.
		if (!o.transform.position.Equals (new Vector3 ()))
			line += " position=" + o.transform.position;
		Console.WriteLine (line);
		// Children print under their parent, two spaces deeper per level.
		for (int i = 0; i < o.transform.childCount; i++)
			Show (o.transform.GetChild (i).gameObject, indent + "  ");
	}
}
