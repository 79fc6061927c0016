// The start: does the engine's part of starting the game. It loads scene 1, the main menu, builds each
// scene as it loads (GameScenes) and keeps the player loop going. Typed lines are the player's taps:
//   ClassName.Method [args]   calls that method on the live component, where a button of its screen does
//   ClassName.button          presses the Button that the component holds in that public field
//   wait SECONDS              lets the game run
//   input NAME VALUE          holds an axis or button (Vertical 1 is full throttle, Fire1 1 fires)
//   quit                      ends
// Every Text change on an active object is printed as "[object] text".
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using StandIn;

public static class Program
{
	const float Frame = 0.05f;

	public static int Main (string[] args)
	{
		Host.TextChanged += text => Console.WriteLine ("[" + text.gameObject.name + "] " + text.text);
		GameScenes.Boot ();
		Host.Run (1f, Frame);
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line.Length == 0 || line.StartsWith ("#"))
				continue;
			if (line == "quit")
				break;
			try {
				Do (line);
			} catch (Exception e) {
				Console.WriteLine ("! " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message);
			}
		}
		Console.WriteLine ("Bye.");
		return 0;
	}

	/// <summary>Carries out one typed line.</summary>
	public static void Do (string line)
	{
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words [0] == "wait") {
			Host.Run (float.Parse (words [1], CultureInfo.InvariantCulture), Frame);
			return;
		}
		if (words [0] == "input") {
			float value = float.Parse (words [2], CultureInfo.InvariantCulture);
			UnityEngine.Input.SetAxis (words [1], value);
			UnityEngine.Input.SetButton (words [1], value != 0);
			return;
		}
		Tap (words [0], words.Skip (1).ToArray ());
		Host.Run (Frame, Frame);
	}

	/// <summary>Calls a method that a button of the screen calls, on the live component of that class.</summary>
	public static object Tap (string classAndMethod, params string[] args)
	{
		int dot = classAndMethod.LastIndexOf ('.');
		if (dot < 0)
			throw new ArgumentException ("Type Class.Method [args], wait SECONDS or quit.");
		Type type = typeof(SceneLoader).Assembly.GetType (classAndMethod.Substring (0, dot));
		if (type == null)
			throw new ArgumentException ("No class " + classAndMethod.Substring (0, dot) + ".");
		var target = UnityEngine.Object.FindObjectOfType (type);
		if (target == null)
			throw new InvalidOperationException ("No " + type.Name + " on screen.");
		string name = classAndMethod.Substring (dot + 1);
		// A Button the screen holds is pressed by its field's name (the listeners set at run time).
		if (type.GetField (name)?.GetValue (target) is UnityEngine.UI.Button button) {
			button.onClick.Invoke ();
			return null;
		}
		string wiring = GameScenes.Buttons.TryGetValue (type, out string[] wired) ? wired.FirstOrDefault (w => w.Split (':') [0] == name) : null;
		if (wiring == null)
			throw new ArgumentException ("No button calls " + type.Name + "." + name + ".");
		if (wiring.Contains (':') && !Shown (target, wiring.Split (':') [1]))
			throw new InvalidOperationException ("The button calling " + type.Name + "." + name + " is not shown.");
		MethodInfo method = type.GetMethods (BindingFlags.Public | BindingFlags.Instance)
			.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == args.Length);
		if (method == null)
			throw new ArgumentException ("No " + type.Name + "." + name + " taking " + args.Length + " argument(s).");
		object[] values = method.GetParameters ()
			.Select ((p, i) => Convert.ChangeType (args [i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
		return method.Invoke (target, values);
	}

	// Whether the object in the screen's field ("field", or "Class.field" on another screen) is shown.
	static bool Shown (object screen, string field)
	{
		int dot = field.IndexOf ('.');
		if (dot > 0)
			screen = UnityEngine.Object.FindObjectOfType (typeof(SceneLoader).Assembly.GetType (field.Substring (0, dot)));
		var shown = screen?.GetType ().GetField (field.Substring (dot + 1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue (screen);
		return (shown as UnityEngine.GameObject)?.activeInHierarchy == true;
	}
}
