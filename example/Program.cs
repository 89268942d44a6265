// The engine's part for the game in src/: loads the scene (Scene.cs) through the stand-in's GameLoop and hands
// the game the player's input, one command a line, stepping frames of 1/30 s of game time (README.md lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads commands from standard input one line at a time and turns them into game input and printed
/// state. Main builds the scene, hands each line to Run until input ends or a quit command arrives,
/// then calls GameLoop.Quit. The press, mouse and touch commands set input state or call a
/// component method, then advance one fixed frame through Wait, which steps GameLoop a whole number
/// of frames. Show and ShowObject print what is on screen, using Find and Components to locate
/// objects and ScreenPosition to project world positions through the nearest camera. Press picks a
/// public method by name and argument count through reflection and turns the text arguments into
/// typed values with Convert.
/// </summary>
public static class Program
{
	/// <summary>
	/// Fixed step of game time; Wait and every input command advance time only in whole multiples
	/// of it.
	/// </summary>
	const float frameTime = 1 / 30f;

	public static void Main()
	{
		Scene.Load();
		string line;
		// The empty body is intended, since Run does the work: the loop ends when ReadLine returns
		// null at end of input, or when Run returns false for quit.
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
		GameLoop.Quit();
	}

	// Runs one command; false when it is quit.
	public static bool Run(string line)
	{
		// Text after the first '#' is dropped, and empty entries are removed, so "press  A  B #
		// note" gives [press, A, B]; a blank or comment-only line gives no words and is skipped.
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return true;
		}
		// Only parse and index errors are caught, e.g. a bad number or "mouse 5" with no y; any
		// other exception ends the program.
		try
		{
			return Run(words, line);
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("cannot read: " + line.Trim());
			return true;
		}
	}

	/// <summary>
	/// The when guards send commands with too few words to the default branch, which prints
	/// "unknown command".
	/// </summary>
	static bool Run(string[] words, string line)
	{
		switch (words[0])
		{
			case "quit":
				return false;
			case "press" when words.Length >= 3:
				Press(words[1], words[2], words.Skip(3).ToArray());
				Wait(frameTime);
				break;
			case "mouse" when words.Length >= 2:
				// "mouse up" releases the button and keeps the last position; any other form reads
				// x and y and holds the button.
				if (words[1] != "up")
				{
					Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				}
				GameLoop.mouseHeld = words[1] != "up";
				Wait(frameTime);
				break;
			case "touch" when words.Length >= 2:
				var fingers = new List<Vector2>();
				// "touch up" sends an empty list, lifting every finger; otherwise words are read
				// as x y pairs and an odd last word is dropped, so "touch 1 2 3" gives one finger
				// at (1, 2).
				for (int i = 1; words[1] != "up" && i + 1 < words.Length; i += 2)
				{
					fingers.Add(new Vector2(Number(words[i]), Number(words[i + 1])));
				}
				GameLoop.SetTouches(fingers.ToArray());
				Wait(frameTime);
				break;
			case "wait" when words.Length == 2:
				Wait(Number(words[1]));
				break;
			case "show":
				if (words.Length > 1)
				{
					ShowObject(words[1]);
				}
				else
				{
					Show();
				}
				break;
			default:
				Console.WriteLine("unknown command: " + line.Trim());
				break;
		}
		return true;
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Wait(float seconds)
	{
		// Rounds to the nearest whole frame with a minimum of one: "wait 0.1" gives 0.1 / (1/30) =
		// 3 steps, and "wait 0" still steps once.
		for (int i = Math.Max(1, (int)Math.Round(seconds / frameTime)); i > 0; i--)
		{
			GameLoop.Step(frameTime);
		}
	}

	static GameObject Find(string name)
	{
		// When names repeat, the first match wins; null when there is none.
		return GameLoop.Objects.FirstOrDefault(go => go.name == name);
	}

	static IEnumerable<Component> Components(GameObject go)
	{
		// GetComponentsInChildren also returns the children's components; the filter keeps only
		// those on go itself.
		return go.GetComponentsInChildren<Component>().Where(c => c.gameObject == go);
	}

	// A scene button: a public method of a component of the object, its arguments made the parameters' types.
	static void Press(string objectName, string method, string[] args)
	{
		GameObject go = Find(objectName);
		if (go == null)
		{
			Console.WriteLine("no object " + objectName);
			return;
		}
		// Overloads with fewer string parameters come first, so a typed overload (number, enum,
		// component) is tried before one that accepts any text; OrderBy is stable, so ties keep
		// reflection order.
		var candidates = Components(go)
			.SelectMany(c => c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.Where(m => m.Name == method && m.GetParameters().Length == args.Length)
				.Select(m => (component: c, method: m)))
			.OrderBy(m => m.method.GetParameters().Count(p => p.ParameterType == typeof(string)));
		foreach (var candidate in candidates)
		{
			object[] values;
			try
			{
				// A conversion failure of any kind moves on to the next candidate.
				values = candidate.method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
			}
			catch (Exception)
			{
				continue;
			}
			try
			{
				// Exceptions from inside the method arrive wrapped in TargetInvocationException;
				// the inner message is printed and the command still counts as handled.
				candidate.method.Invoke(candidate.component, values);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(objectName + "." + method + " failed: " + e.InnerException.Message);
			}
			// Only the first candidate whose arguments convert is invoked.
			return;
		}
		Console.WriteLine(objectName + " has no method " + method + " for " + args.Length + " argument(s): " + string.Join(" ", args));
	}

	static object Convert(string text, Type type)
	{
		if (type.IsEnum)
		{
			// Enum names match case-insensitively, so "heart" parses as Heart.
			return Enum.Parse(type, text, true);
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			// A component argument names an object, and the first component on it of the parameter
			// type is passed; a missing object or component throws, which makes Press skip this
			// candidate.
			return Components(Find(text)).First(type.IsInstanceOfType);
		}
		// The invariant culture makes "0.5" parse the same on every machine locale.
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	// The screen: each active text, each active sprite or collider object where it is, the sounds since the last show.
	static void Show()
	{
		foreach (GameObject go in GameLoop.Objects.Where(go => go.activeInHierarchy))
		{
			Text text = go.GetComponent<Text>();
			// Empty texts are not printed, and line breaks become " / " so each entry stays on one
			// output line.
			if (text != null && text.text.Length > 0)
			{
				Console.WriteLine(go.name + ": " + text.text.Replace("\n", " / "));
			}
			if (go.GetComponent<SpriteRenderer>() != null || go.GetComponent<Collider2D>() != null)
			{
				Console.WriteLine(go.name + " at " + ScreenPosition(go.transform));
			}
		}
		// This includes inactive objects; each source's list is cleared so the next show reports
		// only newer sounds.
		foreach (AudioSource source in GameLoop.Objects.Select(go => go.GetComponent<AudioSource>()).Where(s => s != null))
		{
			if (source.played.Count > 0)
			{
				Console.WriteLine("sounds: " + string.Join(", ", source.played.Select(clip => clip.name)));
			}
			source.played.Clear();
		}
	}

	// On the screen of the camera nearest to it.
	static Vector2 ScreenPosition(Transform t)
	{
		// Distance uses only x and y, because the cast drops z: with cameras at y 0 and y 100, an
		// object at y 100 uses the second one. First throws if there is no camera.
		Camera camera = GameLoop.Objects.Select(go => go.GetComponent<Camera>()).Where(c => c != null)
			.OrderBy(c => ((Vector2)(c.transform.position - t.position)).magnitude).First();
		Vector2 screen = camera.WorldToScreenPoint(t.position);
		// Rounded to whole pixels so the output stays stable.
		return new Vector2((float)Math.Round(screen.x), (float)Math.Round(screen.y));
	}

	static void ShowObject(string name)
	{
		GameObject go = Find(name);
		if (go == null)
		{
			Console.WriteLine("no object " + name);
			return;
		}
		// UI objects with a RectTransform report their anchored position; other objects report
		// their screen position and local scale.
		string where = go.transform is RectTransform rect ? "anchored at " + rect.anchoredPosition
			: "at " + ScreenPosition(go.transform) + ", scale " + go.transform.localScale;
		Console.WriteLine(name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", " + where);
		foreach (Component c in Components(go))
		{
			// Only the component types listed here print a state; null skips every other type.
			string state = c switch
			{
				Text text => "text \"" + text.text.Replace("\n", " / ") + "\", color " + text.color,
				Image image => "fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture) + ", color " + image.color
					+ (image.sprite != null ? ", sprite " + image.sprite.name : ""),
				Animator animator => "state " + animator.state,
				ParticleSystem particles => (particles.isPlaying ? "playing" : "stopped") + ", emitted " + particles.emittedCount,
				SpriteRenderer sprite => "color " + sprite.color + ", order " + sprite.sortingOrder,
				_ => null
			};
			if (state != null)
			{
				Console.WriteLine("  " + c.GetType().Name + ": " + state);
			}
		}
	}
}
