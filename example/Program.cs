/*
 * The example host: does the Unity editor's and player's part for the game. It builds the scenes
 * (Scenes.cs), starts at the splash scene and plays the commands read from standard input, a
 * command a line, printing what the screen shows. Options: --data FOLDER for the persistent data,
 * --seed N for Unity's Random.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Commands are played in input order against one running game; a command that throws is reported
/// on one line, and the next line is still read.
/// </summary>
static class Program
{
	static int Main(string[] args)
	{
		// Parsing and printing both use the invariant culture, so "0.5" reads and prints with a
		// dot on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Options are read in name–value pairs; an unknown name is skipped along with its value,
		// and a last word with no value after it is ignored.
		for (int i = 0; i + 1 < args.Length; i += 2)
			if (args[i] == "--data")
				Engine.DataPath = args[i + 1];
			else if (args[i] == "--seed")
				UnityEngine.Random.InitState(int.Parse(args[i + 1]));
		Scenes.Register();
		Engine.Load("SplashScreen");
		string line;
		// Reading stops at the end of input or as soon as the game has quit by itself.
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines that start with # are skipped as comments.
			if (words.Length == 0 || words[0].StartsWith("#"))
				continue;
			try
			{
				Play(words);
			}
			catch (Exception e)
			{
				// Exceptions thrown inside a method called through reflection arrive wrapped, so
				// the inner one is reported.
				e = e is TargetInvocationException ? e.InnerException : e;
				// Only the first stack line is kept, so each error prints on a single line.
				Console.WriteLine("error " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim());
			}
		}
		// If input ends first, the game is still quit, so "quit" is printed on either path.
		if (!Engine.HasQuit)
			Engine.Quit();
		Console.WriteLine("quit");
		return 0;
	}

	/// <summary>
	/// Number throws a FormatException on a word that is not a number; the main loop reports it.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static void Play(string[] w)
	{
		switch (w[0])
		{
			case "wait":
				Engine.Wait(Number(w[1]));
				break;
			case "show":
				Show();
				break;
			case "click":
				GameObject target = Find(w);
				foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>())
					handler.OnPointerDown(new PointerEventData { position = Input.mousePosition });
				Button button = target.GetComponent<Button>();
				if (button != null && button.enabled && button.interactable)
					button.onClick.Invoke();
				Engine.Frame();
				break;
			case "press":
				// If a third word starting with a digit is given, the two words are screen
				// coordinates. Otherwise the pointer goes to the named object's screen point.
				Engine.Pointer(w.Length > 2 && char.IsDigit(w[2][0]) ? new Vector3(Number(w[1]), Number(w[2])) : ScreenPoint(Find(w).transform));
				Engine.Press(true);
				Engine.Frame();
				break;
			case "drag":
				Vector3 from = Input.mousePosition, to = new Vector3(Number(w[1]), Number(w[2]));
				// The drag lasts 60 frames per second of the given time, and never fewer than one.
				// For example, 0.5 gives 30 frames.
				int frames = Math.Max(1, (int)Math.Round(Number(w[3]) * 60));
				for (int i = 1; i <= frames && !Engine.HasQuit; i++)
				{
					// Steps run from 1 to frames, so the first frame already moves and the last
					// lands exactly on the target.
					Vector3 at = Vector3.Lerp(from, to, (float)i / frames);
					ScrollHandler list = Lists().FirstOrDefault();
					if (list != null)
						list._ScrollContent.transform.localPosition += new Vector3(at.x - Input.mousePosition.x, 0);
					Engine.Pointer(at);
					Engine.Frame();
				}
				break;
			case "release":
				Engine.Press(false);
				// Every list is told the pointer went up once the press is released.
				foreach (ScrollHandler list in Lists())
					list.OnMouseUp();
				Engine.Frame();
				break;
			case "key":
				// Any words after "key" are ignored; Escape is always the key sent.
				Engine.Key(KeyCode.Escape);
				Engine.Frame();
				break;
			case "background":
			case "foreground":
				// Changing focus runs no frame.
				Engine.Focus(w[0] == "foreground");
				break;
			case "quit":
				Engine.Quit();
				break;
			default:
				Console.WriteLine("unknown command " + w[0]);
				break;
		}
	}

	/// <summary>The store's scrolling bat lists on the screen.</summary>
	static IEnumerable<ScrollHandler> Lists()
	{
		return Engine.Live().Select(g => g.GetComponent<ScrollHandler>()).Where(s => s != null);
	}

	/// <summary>The active object of that name; a number after the name picks the Nth (from 1).</summary>
	static GameObject Find(string[] w)
	{
		int nth;
		// If the count is missing or not a number, the first match is used. Zero or a negative
		// count skips nothing and also gives the first.
		if (w.Length < 3 || !int.TryParse(w[2], out nth))
			nth = 1;
		GameObject found = Engine.Live().Where(g => g.name == w[1]).Skip(nth - 1).FirstOrDefault();
		if (found == null)
			throw new ArgumentException("nothing active is named " + w[1]);
		return found;
	}

	/// <summary>UI objects are laid out in screen pixels; the rest is seen through the main camera.</summary>
	static Vector3 ScreenPoint(Transform t)
	{
		return t is RectTransform ? t.position : Camera.main.WorldToScreenPoint(t.position);
	}

	/// <summary>
	/// Floats print with at most two decimals and no trailing zeros, for example 3.14159 as "3.14"
	/// and 2 as "2".
	/// </summary>
	static string F(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
	static string At(Vector3 p) { return "(" + F(p.x) + ", " + F(p.y) + ")"; }

	static string Looks(GameObject g, Graphic graphic)
	{
		string s = " at " + At(ScreenPoint(g.transform));
		// Only the x scale is checked, and it is shown only when it is more than 0.005 from 1.
		if (Math.Abs(g.transform.localScale.x - 1) > 0.005f)
			s += " scale " + F(g.transform.localScale.x);
		if (graphic != null && graphic.crossFadeAlpha < 1)
			s += " alpha " + F(graphic.crossFadeAlpha);
		if (graphic != null && !graphic.color.Equals(Color.white))
			s += " color " + graphic.color;
		return s;
	}

	static void Show()
	{
		Console.WriteLine("scene " + Engine.SceneName + " time " + F(Time.time) + " speed " + F(Time.timeScale));
		// The sorted dictionary uses ordinal order, so the "made" line lists names in a stable
		// order.
		var made = new SortedDictionary<string, int>(StringComparer.Ordinal);
		foreach (GameObject g in Engine.Live())
		{
			string name = g.name;
			// Copies are counted under their full name, "(Clone)" included.
			if (name.EndsWith("(Clone)"))
				made[name] = made.TryGetValue(name, out int n) ? n + 1 : 1;
			foreach (Component c in g.GetComponents<Component>())
			{
				// The else-if chain gives each component at most one line. A filled Image prints
				// as a bar before the sprite case is tried, and an unfilled Image with no sprite
				// prints nothing.
				if (c is Camera)
					Console.WriteLine("camera " + name + " at " + At(g.transform.position) + " size " + F(((Camera)c).orthographicSize)
						+ (g.GetComponent<ViewportHandler>() == null ? "" : g.GetComponent<ViewportHandler>().enabled ? " fit on" : " fit off"));
				else if (c is Text)
					Console.WriteLine("text " + name + " \"" + ((Text)c).text.Replace("\n", "\\n") + "\"" + Looks(g, (Text)c));
				else if (c is TextMesh)
					Console.WriteLine("text " + name + " \"" + ((TextMesh)c).text + "\"" + Looks(g, null) + " alpha " + F(((TextMesh)c).color.a));
				else if (c is Image && ((Image)c).type == Image.Type.Filled)
					Console.WriteLine("bar " + name + " " + F(((Image)c).fillAmount));
				else if (c is Image && ((Image)c).sprite != null)
					Console.WriteLine("image " + name + " " + ((Image)c).sprite + Looks(g, null));
				else if (c is RawImage)
					Console.WriteLine("image " + name + " " + ((RawImage)c).texture + " color " + ((RawImage)c).color);
				else if (c is Button)
					Console.WriteLine("button " + name + (((Button)c).interactable ? "" : " (not interactable)") + Looks(g, null));
				else if (c is SpriteRenderer && !name.EndsWith("(Clone)"))
					Console.WriteLine("sprite " + name + " " + ((SpriteRenderer)c).sprite + " at " + At(g.transform.position));
				else if (c is Rigidbody2D && ((Rigidbody2D)c).bodyType != RigidbodyType2D.Static)
				{
					Vector3 screen = Camera.main.WorldToScreenPoint(g.transform.position);
					bool seen = screen.x >= 0 && screen.x <= Screen.width && screen.y >= 0 && screen.y <= Screen.height;
					// Static bodies are never listed. Other bodies are listed if they are on
					// screen (edges included), moving faster than 0.01, or kinematic.
					if (seen || ((Rigidbody2D)c).velocity.magnitude > 0.01f || ((Rigidbody2D)c).isKinematic)
						Console.WriteLine("body " + name + " at " + At(g.transform.position) + " screen " + At(screen)
							+ (seen ? "" : " (off screen)") + (((Rigidbody2D)c).isKinematic ? " kinematic" : " moving " + At(((Rigidbody2D)c).velocity)));
				}
			}
		}
		if (made.Count > 0)
			Console.WriteLine("made " + string.Join(", ", made.Select(p => p.Key + " x" + p.Value)));
	}
}
