/*
 * Builds the level once, then reads commands until input ends. Each command is handled by one
 * switch case that drives the engine, the input or the scene, and then prints a one-line reply.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays level 1001 from commands on standard input, one a line; the engine's log goes to standard
/// error.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// The invariant culture makes float.Parse and the 0.00 formats use a dot, so "1.5" parses
		// the same way on any system locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Level level = Level.Build();
		Console.WriteLine("level 1001 ready");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
			GameObject box = level.player.gameObject;
			switch (words[0])
			{
				// A press with any other word count, like a frames command with the wrong count,
				// falls through to unknown command.
				case "press" when words.Length == 3:
					Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
					Input.SetButton("Click", true);
					Console.WriteLine("touch held at (" + words[1] + ", " + words[2] + ")");
					break;
				case "release":
					Input.SetButton("Click", false);
					Console.WriteLine("touch lifted");
					break;
				case "frames" when words.Length == 2:
					Engine.Step(int.Parse(words[1]));
					Console.WriteLine("ran " + words[1] + " frames");
					break;
				// This case comes before touch, leave and click, so those cases never use a null
				// target.
				case "touch" or "leave" or "click" when target == null:
					Console.WriteLine("no object named " + (words.Length > 1 ? words[1] : "(none)"));
					break;
				case "touch":
					// The contact point is the bottom centre of the box: for a box at (0, 0) with
					// height 1, it is (0, -0.5, 0).
					Engine.Touch(box, target, box.transform.position - new Vector3(0, box.transform.lossyScale.y / 2, 0));
					Console.WriteLine("PlayerBox touches " + target.name);
					break;
				case "leave":
					Engine.Untouch(box, target);
					Console.WriteLine("PlayerBox leaves " + target.name);
					break;
				case "click":
					target.SendMessage("OnClicked", SendMessageOptions.DontRequireReceiver);
					Console.WriteLine("clicked " + target.name);
					break;
				case "map":
					// The second isMapMode read comes after the message, so it reports the new
					// mode.
					level.overview.gameObject.SendMessage(level.overview.isMapMode ? "LeaveMapMode" : "EnterMapMode");
					Console.WriteLine(level.overview.isMapMode ? "map mode on" : "map mode off");
					break;
				case "state":
					Console.WriteLine(State(level));
					break;
				default:
					Console.WriteLine("unknown command: " + line.Trim());
					break;
			}
		}
	}

	/// <summary>
	/// The death count comes from a stored preference and is 0 when unset.
	/// </summary>
	public static string State(Level level)
	{
		PlayerInfo player = level.player;
		ScoreInfo score = level.levelCompletion.scoreInfo;
		Vector3 p = player.transform.position, v = player.rigidbody.velocity, c = level.overview.transform.position;
		return "position=(" + p.x.ToString("0.00") + "," + p.y.ToString("0.00") + ") velocity=(" + v.x.ToString("0.00") + "," + v.y.ToString("0.00") + ")"
			+ " type=" + player.boxType + " dead=" + player.isDead + " score=" + score.finalScore + " jumps=" + score.jumpCount
			+ " touches=" + score.touchCount + " deaths=" + PlayerPrefs.GetInt("PetItOut.totalDeaths", 0)
			+ " camera=(" + c.x.ToString("0.00") + "," + c.y.ToString("0.00") + "," + c.z.ToString("0.00") + ")";
	}
}
