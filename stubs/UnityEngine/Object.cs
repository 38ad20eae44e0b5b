// Part of a stand-in for the Unity engine: objects, game objects, components and their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// Unity's null rule: a destroyed object, or a component made with new that no game object
		// holds, equals null and is false.
		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed || o is Component c && ReferenceEquals(c.gameObject, null);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Copy(original, position, rotation);
		}

		static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = GameObject.CopyTree(source, null);
			copy.name = source.name + "(Clone)";
			if (position.HasValue)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation.Value;
			}
			if (original is Component component)
				return copy.components[source.components.IndexOf(component)];
			return copy;
		}

		// Destroyed objects leave at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj)
				Host.pendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject go)
				go.DestroyTree();
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return activeSelfValue && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			// This stub only stores the flag and sends no message. Unity calls OnEnable or
			// OnDisable on the object's enabled scripts when it is activated or deactivated.
			activeSelfValue = value;
		}

		public bool CompareTag(string value)
		{
			return tag == value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			// This stub calls no Awake or OnEnable on a new script component. Unity calls Awake on
			// an added script at once, and OnEnable too if it is active.
			Component component = (Component)Create(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal static object Create(Type type)
		{
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(type, true);
			return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type)
					return c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
				return null;
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return null;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.activeInHierarchy && !go.destroyed)
					return go;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub. Unity throws for it.
			foreach (GameObject go in Host.objects)
				if (go.tag == tag && go.activeInHierarchy && !go.destroyed)
					return go;
			return null;
		}

		// Copies this object, its components and its children; references inside the tree point at the copies.
		internal static GameObject CopyTree(GameObject source, Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyObjects(source, parent, map);
			foreach (var pair in map)
				if (pair.Value is Component component)
					component.Remap(map);
			return copy;
		}

		static GameObject CopyObjects(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfValue = source.activeSelfValue;
			copy.transform.CopyPlacement(source.transform);
			copy.transform.parent = parent;
			for (int i = 1; i < source.components.Count; i++)
			{
				Component component = source.components[i].Copy();
				component.gameObject = copy;
				copy.components.Add(component);
				map[source.components[i]] = component;
			}
			map[source.transform] = copy.transform;
			foreach (Transform child in source.transform.children.ToArray())
				CopyObjects(child.gameObject, copy.transform, map);
			return copy;
		}

		internal void DestroyTree()
		{
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyTree();
			if (transform.parent != null)
				transform.parent.children.Remove(transform);
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			Host.objects.Remove(this);
			NetworkView view = networkView;
			if (!ReferenceEquals(view, null))
				Network.views.Remove(view.viewID);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }
		public Light light { get { return gameObject.light; } }
		public NetworkView networkView { get { return gameObject.networkView; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// Engine components copy every field; scripts copy what Unity serializes.
		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}

		internal void Remap(Dictionary<Object, Object> map)
		{
			for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(this);
					if (value is Object o && map.TryGetValue(o, out Object mapped))
						field.SetValue(this, mapped);
					else if (value is Object[] array && field.FieldType.GetElementType() != null)
					{
						Array copy = Array.CreateInstance(field.FieldType.GetElementType(), array.Length);
						for (int i = 0; i < array.Length; i++)
							copy.SetValue(array[i] != null && map.TryGetValue(array[i], out mapped) ? mapped : array[i], i);
						field.SetValue(this, copy);
					}
				}
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field in this stub, so setting it calls nothing. Unity's enabled
		/// property calls OnEnable or OnDisable on a script when its value changes.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)GameObject.Create(GetType());
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (field.IsPublic)
						field.SetValue(copy, field.GetValue(this));
			copy.enabled = enabled;
			return copy;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		Vector3 localPositionValue;
		Quaternion localRotationValue = Quaternion.identity;
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentValue != null)
					parentValue.children.Remove(this);
				parentValue = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parentValue == null ? localPositionValue : parentValue.position + parentValue.rotation * localPositionValue; }
			set { localPositionValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position); }
		}

		public Quaternion rotation
		{
			get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
			set { localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction != Vector3.zero)
				rotation = Quaternion.LookRotation(direction);
		}

		// Moves along the transform's own axes.
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		// Turns the transform about a world axis through its own position.
		public void RotateAround(Vector3 axis, float angle)
		{
			rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}

		internal void CopyPlacement(Transform source)
		{
			localPositionValue = source.position;
			localRotationValue = source.rotation;
		}

		internal override Component Copy()
		{
			throw new InvalidOperationException("a transform is copied with its object");
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
