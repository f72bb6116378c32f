/*
 * Runs the game without a screen: Main loads the first scene, hands each input line to Run, and
 * afterwards prints every active object that carries a Text, with its text. Run picks an action by
 * the first word: stepping fixed frames, a key press, a reflective call on a scene component, a
 * simulated contact or a dump of named objects. Wait loads any scene the game asked for between
 * frames, so a level change takes effect after the frame that requested it. An exception from a
 * command is printed and the loop goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the splash scene, then runs one command a line from standard input and prints
/// the scene's texts after each, until the input ends or the game quits.
/// </summary>
public static class Program
{
	/// <summary>The fixed step of a frame, in seconds of game time.</summary>
	public const float Step = 0.02f;

	public static void Main()
	{
		Scenes.Load("Splash");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
			Console.WriteLine("texts: " + string.Join(" | ", Engine.Objects.Where(go => go.activeInHierarchy && go.GetComponent<Text>() != null)
				.Select(go => go.name + "=" + go.GetComponent<Text>().text)));
		}
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case null:
					break;
				case "wait":
					// The invariant culture makes "0.5" mean half a second whatever the machine's
					// locale.
					Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "key" when words.Length == 2 && words[1] == "space":
					// The press is queued before the frame, and Engine.Frame moves it into
					// keysDown for exactly that frame's Update.
					Engine.PressKey(KeyCode.Space);
					Wait(Step);
					break;
				case "click":
					Click(words[1], words.Skip(2).ToArray());
					break;
				case "collide":
				case "enter":
				case "stay":
				case "exit":
					Contact(words);
					break;
				case "show":
					Console.WriteLine(string.Join(" | ", words.Skip(1).Select(Show)));
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + line + ": " + e.Message);
		}
	}

	static void Wait(float seconds)
	{
		// The time is rounded to whole frames: "wait 1" runs 50 frames, while "wait 0.01" is half
		// a frame and rounds to none.
		for (int i = 0; i < Math.Round(seconds / Step) && !Engine.quit; i++)
		{
			Engine.Frame(Step);
			// Scenes.Load clears levelToLoad, so each request is loaded once.
			if (Engine.levelToLoad != null)
				Scenes.Load(Engine.levelToLoad);
		}
	}

	/// <summary>What a UI button does: calls a public method of the scene's component.</summary>
	static void Click(string target, string[] numbers)
	{
		string[] parts = target.Split('.');
		// The target reads "Type.Method"; the component used is the first of that type on any
		// object, active or not.
		Type type = typeof(GameManager).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no script " + parts[0]);
		Component component = Engine.Objects.Select(go => go.GetComponent(type)).FirstOrDefault(c => c != null) ?? throw new ArgumentException("no " + parts[0] + " in the scene");
		MethodInfo method = type.GetMethod(parts[1]) ?? throw new ArgumentException("no method " + target);
		// The following words fill the parameters in order; too few throws, which Run prints, and
		// extra words are ignored.
		object[] args = method.GetParameters().Select((p, i) => Convert.ChangeType(numbers[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	/// <summary>A contact Unity's physics would report: each object gets the other's collider or collision.</summary>
	static void Contact(string[] words)
	{
		string message = words[0] == "collide" ? "OnCollisionEnter" : words[0] == "enter" ? "OnTriggerEnter" : words[0] == "stay" ? "OnTriggerStay" : "OnTriggerExit";
		GameObject a = Engine.Find(words[1]), b = Engine.Find(words[2]);
		if (a == null || b == null || !a.activeInHierarchy || !b.activeInHierarchy)
			throw new ArgumentException("both objects must be in the scene and active");
		bool collision = message == "OnCollisionEnter";
		// Triggers pass the other object's Collider, which is null when it has none.
		a.SendMessage(message, collision ? new Collision { gameObject = b } : b.GetComponent<Collider>());
		b.SendMessage(message, collision ? new Collision { gameObject = a } : a.GetComponent<Collider>());
	}

	static string Show(string name)
	{
		GameObject go = Engine.Find(name);
		if (go == null)
			return name + ": none";
		return name + ": " + (go.activeSelf ? "on" : "off") + " at " + go.transform.position
			+ (go.transform.eulerAngles.y != 0 ? " turned " + go.transform.eulerAngles.y : "")
			+ (go.GetComponent<Text>() is Text text ? " \"" + text.text + "\"" : "")
			+ (go.GetComponent<Image>() is Image image ? " " + image : "")
			+ (go.GetComponent<Animator>() is Animator animator ? " animator: " + animator : "");
	}
}
