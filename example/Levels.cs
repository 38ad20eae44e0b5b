using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each level in code, one method a level, with the objects and inspector values that the
/// scripts use. Art is blank placeholder textures named after the field they fill.
/// </summary>
public static partial class Levels
{
	// The current level's prefabs by name.
	public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

	// Resets the engine and loads the first level.
	public static void Start()
	{
		Host.Reset();
		Host.SceneLoader = Build;
		Host.LoadLevel("MenuScreen");
	}

	public static void Build(string level)
	{
		Console.WriteLine("level loaded: " + level);
		Prefabs.Clear();
		switch (level)
		{
			case "MenuScreen": MenuScreen(); break;
			case "Castle": Castle(); break;
			case "Level1": Level1(); break;
			case "EndGame": EndGame(); break;
		}
	}

	static GameObject Make(string name, Vector3 position, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.transform.parent = parent;
		return go;
	}

	static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	static Texture2D Art(string name)
	{
		return new Texture2D(8, 8) { name = name };
	}

	static Texture2D[] Art(params string[] names)
	{
		return Array.ConvertAll(names, Art);
	}

	// A sound is a child object named after the field it fills.
	static AudioSource Sound(GameObject owner, string name)
	{
		return Add<AudioSource>(Make(name, owner.transform.position, owner.transform));
	}

	static void Clips(GameObject go, params string[] names)
	{
		Animation animation = Add<Animation>(go);
		foreach (string clip in names)
			animation.AddClip(clip);
	}

	static void Box(GameObject go, Vector3 size, bool trigger = false)
	{
		Collider box = Add<BoxCollider>(go);
		box.size = size;
		box.isTrigger = trigger;
	}

	static Rigidbody Body(GameObject go, bool kinematic)
	{
		Rigidbody body = Add<Rigidbody>(go);
		body.isKinematic = kinematic;
		return body;
	}

	static GameObject Prefab(GameObject go)
	{
		Prefabs[go.name] = go;
		return Host.MakePrefab(go);
	}

	// Fills each Texture2D field that is still empty with a placeholder named after it.
	static void Textures(MonoBehaviour script)
	{
		foreach (var field in script.GetType().GetFields())
			if (field.FieldType == typeof(Texture2D) && field.GetValue(script) == null)
				field.SetValue(script, Art(field.Name));
	}

	static GUISkin Skin(string name)
	{
		return new GUISkin { name = name };
	}
}
