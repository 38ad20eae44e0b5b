using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the program does and feeds it the example's commands.
/// </summary>
static class Game
{
	// A fresh start: the scripts' static fields back at their first values, the engine reset and
	// MenuScreen loaded.
	public static void Start()
	{
		foreach (Type type in typeof(HUD).Assembly.GetTypes())
			type.TypeInitializer?.Invoke(null, null);
		Levels.Start();
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command, TextWriter.Null);
	}

	// What the last frame drew, one item a line.
	public static string Screen
	{
		get { return string.Join("\n", Host.Drawn.Select(item => item.Kind + " " + item.Text)); }
	}

	// The centre of the first drawn item that shows the text, as a click command.
	public static string Click(string text)
	{
		ScreenItem item = Host.Drawn.First(i => i.Text == text);
		return "click " + (item.Rect.x + item.Rect.width / 2) + " " + (item.Rect.y + item.Rect.height / 2);
	}
}
