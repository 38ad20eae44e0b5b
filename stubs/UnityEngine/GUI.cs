// Part of a stand-in for the Unity engine: immediate-mode GUI and input. Each GUI call records
// what it draws in Host.Drawn; the host sets the input of each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static int depth;
		static int controlId;
		static bool click;
		static bool layout;
		static Vector2 clickPoint;

		internal static void Reset()
		{
			skin = new GUISkin();
			depth = 0;
			GUIUtility.hotControl = 0;
			GUIUtility.keyboardControl = 0;
		}

		// Each frame has a layout pass, in which no control takes the click or the typing and
		// nothing drawn is kept, then the pass that takes the input and draws.
		internal static void Begin(bool layoutPass)
		{
			Host.Drawn.Clear();
			controlId = 0;
			layout = layoutPass;
			// A released button frees the control that took the mouse-down.
			if (!Host.MouseButtons.Contains(0))
				GUIUtility.hotControl = 0;
			click = !layout && Host.MouseButtonsDown.Contains(0);
			clickPoint = Event.current.mousePosition;
			if (click)
				GUIUtility.keyboardControl = 0;
		}

		static void Draw(string kind, Rect rect, string text)
		{
			Host.Drawn.Add(new ScreenItem { Kind = kind, Rect = rect, Text = text ?? "" });
		}

		static string Name(Texture image)
		{
			return image == null ? "(none)" : image.name;
		}

		// The first control in call order whose rectangle holds the click takes it.
		static bool Take(Rect rect, out int id)
		{
			id = ++controlId;
			if (!click || !rect.Contains(clickPoint))
				return false;
			click = false;
			GUIUtility.hotControl = id;
			return true;
		}

		public static void Label(Rect position, string text)
		{
			Draw("Label", position, text);
		}

		public static void Box(Rect position, string text)
		{
			Draw("Box", position, text);
		}

		public static void Box(Rect position, Texture image)
		{
			Draw("Box", position, Name(image));
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("DrawTexture", position, Name(image));
		}

		public static bool Button(Rect position, string text)
		{
			Draw("Button", position, text);
			return Take(position, out _);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Button(position, Name(image));
		}

		// Cells are laid out xCount to a row, filling the rectangle.
		public static int SelectionGrid(Rect position, int selected, Texture[] images, int xCount)
		{
			Draw("SelectionGrid", position, "selected " + selected + ": " + string.Join(", ", images.Select(Name)));
			if (!Take(position, out _) || images.Length == 0)
				return selected;
			int rows = (images.Length + xCount - 1) / xCount;
			int column = (int)((clickPoint.x - position.x) / (position.width / xCount));
			int row = (int)((clickPoint.y - position.y) / (position.height / rows));
			return Math.Min(row * xCount + column, images.Length - 1);
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (Take(position, out int id))
				GUIUtility.keyboardControl = id;
			if (GUIUtility.keyboardControl == id && !layout)
				text += Host.InputString;
			if (text.Length > maxLength)
				text = text.Substring(0, maxLength);
			Draw("TextField", position, text);
			return text;
		}

		// A press on the slider takes it; while the button stays down it follows the mouse.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Take(position, out int id);
			if (GUIUtility.hotControl == id && Host.MouseButtons.Contains(0))
			{
				float t = Mathf.Clamp01((Event.current.mousePosition.x - position.x) / position.width);
				value = leftValue + t * (rightValue - leftValue);
			}
			Draw("HorizontalSlider", position, value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
			return value;
		}
	}

	public static class GUIUtility
	{
		public static int hotControl;
		public static int keyboardControl;
	}

	public sealed class Event
	{
		public static Event current { get; } = new Event();

		// The mouse in GUI coordinates: origin top left.
		public Vector2 mousePosition
		{
			get { return new Vector2(Host.MousePosition.x, Screen.height - Host.MousePosition.y); }
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.MousePosition; } }

		public static bool GetKey(KeyCode key)
		{
			return Host.Keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.KeysDown.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return Host.MouseButtons.Contains(button);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return Host.MouseButtonsDown.Contains(button);
		}

		public static float GetAxis(string axisName)
		{
			return Host.Axes.TryGetValue(axisName, out float value) ? value : 0;
		}
	}

	public enum KeyCode
	{
		Escape,
		A, D, E, Q, R, S, T, W,
		F1
	}
}
