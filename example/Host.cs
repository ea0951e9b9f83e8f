using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads the scenes, turns each typed line into a frame of input and contacts,
/// runs the frame and prints what changed on the screen.
/// </summary>
public class Host
{
	readonly TextWriter output;
	readonly Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();
	string layers = "";
	int frame;

	public Host(TextWriter output)
	{
		this.output = output;
	}

	/// <summary>
	/// Drops the scene's objects, builds the scene asked for and prints all its objects.
	/// </summary>
	public void Load(int scene)
	{
		PlayerLoop.Clear();
		Print("scene " + scene);
		Scenes.Build(scene);
		Show();
	}

	/// <summary>
	/// One typed line: the names held, NAME=VALUE axes and contacts; "N: ..." holds it N frames.
	/// </summary>
	public void Run(string line)
	{
		int frames = 1;
		Match repeat = Regex.Match(line, @"^\s*(\d+):(.*)$");
		if (repeat.Success)
		{
			frames = int.Parse(repeat.Groups[1].Value);
			line = repeat.Groups[2].Value;
		}
		for (int i = 0; i < frames && !Application.quitting; i++)
		{
			Step(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
	}

	void Step(string[] words)
	{
		frame++;
		Input.SetFrame(words.Where(w => !w.Contains(':') && !w.Contains('=')),
			words.Where(w => w.Contains('=')).ToDictionary(w => w.Split('=')[0], w => float.Parse(w.Split('=')[1], CultureInfo.InvariantCulture)));
		foreach (string contact in words.Where(w => w.Contains(':')))
		{
			Contact(contact.Split(':'));
		}
		PlayerLoop.Frame();
		if (Application.urlOpened != null)
		{
			Print("OpenURL " + Application.urlOpened);
			Application.urlOpened = null;
		}
		if (Application.quitting)
		{
			Print("Quit");
		}
		Show();
		if (Application.levelToLoad >= 0)
		{
			int level = Application.levelToLoad;
			Application.levelToLoad = -1;
			Print("LoadLevel " + level);
			Load(level);
		}
	}

	/// <summary>
	/// Physics' part: enter, exit and hit tell both objects of the contact, hit unless their
	/// colliders ignore each other; at moves an object.
	/// </summary>
	void Contact(string[] contact)
	{
		GameObject a = Find(contact[1]);
		GameObject b = contact[0] == "at" ? a : Find(contact[2]);
		if (a == null || b == null)
		{
			Print("no object in " + string.Join(":", contact));
			return;
		}
		switch (contact[0])
		{
			case "at":
				a.transform.position = new Vector2(float.Parse(contact[2], CultureInfo.InvariantCulture), float.Parse(contact[3], CultureInfo.InvariantCulture));
				break;
			case "enter":
				a.SendMessage("OnTriggerEnter2D", new Collider2D(b));
				b.SendMessage("OnTriggerEnter2D", new Collider2D(a));
				break;
			case "exit":
				a.SendMessage("OnTriggerExit2D", new Collider2D(b));
				b.SendMessage("OnTriggerExit2D", new Collider2D(a));
				break;
			case "hit":
				if (Physics2D.GetIgnoreCollision(a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>()))
				{
					Print(a.name + " and " + b.name + " pass each other");
					break;
				}
				a.SendMessage("OnCollisionEnter2D", new Collision2D(b));
				b.SendMessage("OnCollisionEnter2D", new Collision2D(a));
				break;
		}
	}

	public GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(go => go.name == name);

	/// <summary>
	/// Prints the objects that appeared, went or changed, and the layer pairs that ignore each other.
	/// </summary>
	void Show()
	{
		foreach (GameObject gone in shown.Keys.Except(PlayerLoop.objects).ToList())
		{
			Print("- " + gone.name);
			shown.Remove(gone);
		}
		foreach (GameObject go in PlayerLoop.objects)
		{
			string state = State(go);
			if (!shown.TryGetValue(go, out string before))
			{
				Print("+ " + go.name + " " + state);
			}
			else if (before != state)
			{
				Print(go.name + " " + state);
			}
			shown[go] = state;
		}
		string ignored = string.Join(" ", Physics2D.ignoredLayerPairs.Select(p => p.Item1 + "/" + p.Item2));
		if (ignored != layers)
		{
			Print("layers ignoring each other: " + ignored);
			layers = ignored;
		}
	}

	static string State(GameObject go)
	{
		var state = new StringBuilder(go.activeInHierarchy ? "active" : "inactive");
		state.Append(" at " + Show(go.transform.position));
		state.Append(go.transform.localScale.x < 0 ? " facing -" : " facing +");
		if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite && sprite.sprite != null)
		{
			state.Append(" sprite " + sprite.sprite.name);
		}
		if (go.GetComponent<Renderer>()?.material?.mainTexture is MovieTexture movie)
		{
			state.Append(movie.isPlaying ? " movie playing" : " movie paused");
		}
		if (go.GetComponent<Animator>() is Animator animator)
		{
			state.Append(" [" + string.Join(" ", animator.trueBools) + "]");
		}
		if (go.GetComponent<Rigidbody2D>() is Rigidbody2D body)
		{
			state.Append(" velocity " + Show(body.velocity) + (body.isKinematic ? " kinematic" : ""));
			if (body.forces.Count > 0)
			{
				state.Append(" pushed " + body.forces.Count + " times, last " + Show(body.forces.Last()));
			}
		}
		return state.ToString();
	}

	static string Show(Vector2 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", v.x, v.y);

	void Print(string text)
	{
		output.WriteLine(frame + ": " + text);
	}
}
