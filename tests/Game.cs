using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the program does and feeds it the example's commands.
/// </summary>
static class Game
{
	static readonly List<(FieldInfo, object)> initial = new List<(FieldInfo, object)>();

	// The scripts' static fields as they stand before any test runs.
	[ModuleInitializer]
	internal static void Snapshot()
	{
		foreach (Type type in typeof(HUD).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsLiteral && !field.IsInitOnly && !type.ContainsGenericParameters)
					initial.Add((field, field.GetValue(null) is Array a ? a.Clone() : field.GetValue(null)));
	}

	// A fresh start: the scripts' static fields back at their first values, the engine reset and
	// MenuScreen loaded.
	public static void Start()
	{
		foreach (var (field, value) in initial)
			field.SetValue(null, value is Array a ? a.Clone() : value);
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

	// Level1 as the server: Start Server in the lobby, then the opponent joins.
	public static void Server()
	{
		Start();
		Run("click 897 510", "join", "frames 1");
	}

	// Level1 as the client: the opponent hosts, Refresh Hosts, then its game's button.
	public static void Client()
	{
		Start();
		Run("host DR_Obtanix_140 Friday", "click 1057 510", "click 1008 220", "frames 1");
	}

	// Where the enabled camera shows a point, in GUI points, as "X Y".
	public static string At(Vector3 world)
	{
		Camera view = Host.Objects.Last(go => go.activeInHierarchy && go.camera != null && go.camera.enabled).camera;
		Vector3 p = view.WorldToScreenPoint(world);
		return p.x + " " + (UnityEngine.Screen.height - p.y);
	}

	// The centre of the first drawn item that shows the text, as a click command.
	public static string Click(string text)
	{
		ScreenItem item = Host.Drawn.First(i => i.Text == text);
		return "click " + (item.Rect.x + item.Rect.width / 2) + " " + (item.Rect.y + item.Rect.height / 2);
	}
}
