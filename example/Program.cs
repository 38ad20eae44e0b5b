/*
 * Main starts the menu, then hands each input line to Commands.Run, which sets the Host's keys,
 * mouse, axes or typed text and runs one or more frames so scripts read that input through Input
 * and GUI. Bad input prints "? " and the line, and the loop goes on; screen and objects only
 * report, running no frame.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: loads MenuScreen, then reads one command a line and runs the frames for it, until
/// the input ends or the game quits.
/// </summary>
public static class Program
{
	public static int Main()
	{
		Levels.Start();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// A missing word raises IndexOutOfRangeException, a bad number FormatException, an
			// unknown key or too short a line ArgumentException, an unknown prefab
			// KeyNotFoundException.
			try
			{
				Commands.Run(line, Console.Out);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is System.Collections.Generic.KeyNotFoundException)
			{
				Console.WriteLine("? " + line);
			}
		}
		return 0;
	}
}

/// <summary>
/// The host's input: each command sets what the player does and runs its frames.
/// </summary>
public static class Commands
{
	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static KeyCode Key(string name)
	{
		return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
	}

	// GUI points have their origin top left; the mouse has it bottom left.
	static void MouseAt(float x, float y)
	{
		Vector3 before = Host.MousePosition;
		// With a screen 600 high, GUI y 100 becomes mouse y 500.
		Host.MousePosition = new Vector3(x, Screen.height - y, 0);
		Host.Axes["Mouse X"] = Host.MousePosition.x - before.x;
		Host.Axes["Mouse Y"] = Host.MousePosition.y - before.y;
	}

	public static void Run(string line, TextWriter output)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "frames":
				Host.Frames((int)Number(words[1]));
				break;
			case "key":
				Host.Keys.Add(Key(words[1]));
				Host.KeysDown.Add(Key(words[1]));
				Host.Frame();
				// Removing the key right after keeps GetKey true for this one frame only.
				Host.Keys.Remove(Key(words[1]));
				break;
			case "hold":
				Host.Keys.Add(Key(words[1]));
				Host.KeysDown.Add(Key(words[1]));
				Host.Frames((int)Number(words[2]));
				Host.Keys.Remove(Key(words[1]));
				break;
			case "mouse":
				MouseAt(Number(words[1]), Number(words[2]));
				Host.Frame();
				break;
			// The press frame lets a GUI button take the click; the release frame lets GUI.Begin
			// free hotControl.
			case "click":
				MouseAt(Number(words[1]), Number(words[2]));
				Host.MouseButtons.Add(0);
				Host.MouseButtonsDown.Add(0);
				Host.Frame();
				Host.MouseButtons.Remove(0);
				Host.Frame();
				break;
			case "drag":
				MouseAt(Number(words[1]), Number(words[2]));
				Host.MouseButtons.Add(0);
				Host.MouseButtonsDown.Add(0);
				Host.Frame();
				for (int step = 1; step <= 4; step++)
				{
					// Four equal steps, one frame each: drag 0 0 100 40 visits (25,10), (50,20),
					// (75,30) and (100,40) before the release frame.
					MouseAt(Number(words[1]) + (Number(words[3]) - Number(words[1])) * step / 4, Number(words[2]) + (Number(words[4]) - Number(words[2])) * step / 4);
					Host.Frame();
				}
				Host.MouseButtons.Remove(0);
				Host.Frame();
				break;
			case "type":
				// Substring(5) drops "type " and keeps inner spaces; a bare "type" throws and
				// prints "?".
				Host.InputString = line.Trim().Substring(5);
				Host.Frame();
				break;
			case "host":
				// "host game my server" gives the name "game" and Substring(10), "my server".
				Host.RemoteHost(words[1], line.Trim().Substring(6 + words[1].Length));
				Host.Frame();
				break;
			case "join":
				Host.RemoteJoin();
				Host.Frame();
				break;
			case "orbit":
				// Middle button held one frame with the axes set directly, not from a mouse move.
				Host.MouseButtons.Add(2);
				Host.Axes["Mouse X"] = Number(words[1]);
				Host.Axes["Mouse Y"] = Number(words[2]);
				Host.Frame();
				Host.MouseButtons.Remove(2);
				break;
			case "wheel":
				Host.Axes["Mouse ScrollWheel"] = Number(words[1]);
				Host.Frame();
				break;
			case "remote":
				// The last three words are the position and the words between are the name, quotes
				// trimmed: remote "skeletonFresh 1" 1 0 2 finds skeletonFresh 1.
				string prefab = string.Join(" ", words, 1, words.Length - 4).Trim('"');
				Host.RemoteInstantiate(Levels.Prefabs[prefab], new Vector3(Number(words[^3]), Number(words[^2]), Number(words[^1])));
				Host.Frame();
				break;
			case "rpc":
				Host.RemoteRpc(string.Join(" ", words, 1, words.Length - 2).Trim('"'), words[^1]);
				Host.Frame();
				break;
			case "platform":
				// Runs no frame; unlike Key, the name is case-sensitive.
				Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), words[1]);
				break;
			case "screen":
				output.WriteLine(string.Format(CultureInfo.InvariantCulture, "Screen {0}x{1} full screen {2} quality {3} volume {4:0.##} fog {5}",
					Screen.width, Screen.height, Screen.fullScreen, QualitySettings.GetQualityLevel(), AudioListener.volume, RenderSettings.fog));
				// GUI.Begin clears Drawn each pass, so this lists the last frame's drawing;
				// newlines are escaped to keep one item a line.
				foreach (ScreenItem item in Host.Drawn)
					output.WriteLine(item.Kind + " " + item.Rect + " " + item.Text.Replace("\n", "\\n"));
				break;
			case "objects":
				// Substring(8) drops "objects "; an empty prefix matches every object.
				Objects(words.Length > 1 ? line.Trim().Substring(8) : "", output);
				break;
			default:
				output.WriteLine("? " + line);
				break;
		}
	}

	// Each active object whose name starts with the text, where the enabled camera shows the top
	// of its box (in GUI points), and the clip it plays.
	static void Objects(string prefix, TextWriter output)
	{
		Camera view = null;
		// The last enabled camera in object order is used.
		foreach (GameObject go in Host.Objects)
			if (go.activeInHierarchy && go.camera != null && go.camera.enabled)
				view = go.camera;
		foreach (GameObject go in Host.Objects)
		{
			if (!go.activeInHierarchy || !go.name.StartsWith(prefix, StringComparison.Ordinal))
				continue;
			string where = "";
			if (view != null)
			{
				// The box's top ignores rotation: a block at y 0 of height 2 gives y 1.
				Vector3 top = go.collider != null ? go.collider.transform.position + go.collider.center + new Vector3(0, go.collider.size.y / 2, 0) : go.transform.position;
				// A point with z at or below zero is behind the camera; y is flipped back to GUI
				// points.
				Vector3 p = view.WorldToScreenPoint(top);
				where = p.z > 0 ? string.Format(CultureInfo.InvariantCulture, " on screen {0:0} {1:0}", p.x, Screen.height - p.y) : " behind the camera";
			}
			if (go.animation != null && go.animation.playingClip != null)
				where += " playing " + go.animation.playingClip;
			output.WriteLine(go.name + " [" + go.tag + "] " + go.transform.position + where);
		}
	}
}
