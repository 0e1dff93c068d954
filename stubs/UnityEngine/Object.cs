// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, ScriptableObject, Transform, Resources): only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Creating a GameObject adds it to the host's object list and gives it a Transform as its
	/// first component, and a MonoBehaviour attached to a live object is queued for Awake.
	/// </summary>
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>Copies a prefab, named "&lt;name&gt;(Clone)", and wakes its behaviours.</summary>
		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here, and any other Object fails the cast, unlike
			// Unity, which also clones components and assets.
			return Host.Clone((GameObject)original);
		}

		/// <summary>Removed at the end of the frame, with OnDisable and OnDestroy.</summary>
		public static void Destroy(Object obj)
		{
			// Destroying a component here removes its whole GameObject at the end of the frame,
			// unlike Unity, which removes only that component.
			Host.Destroy(obj as GameObject ?? ((Component)obj).gameObject);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				go.kept = true;
			}
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class ScriptableObject : Object
	{
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool live;
		internal bool kept;

		public string tag { get; set; } = "Untagged";

		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			live = true;
			Host.objects.Add(this);
			AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (live && component is MonoBehaviour behaviour)
			{
				Host.behaviours.Add(behaviour);
				Host.toAwake.Add(behaviour);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T t)
				{
					found.Add(t);
				}
			}
			return found.ToArray();
		}

		/// <summary>The object itself first, then its descendants.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.children)
			{
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		public static GameObject Find(string name)
		{
			return Host.objects.Find(o => o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Calls the named method after this many scaled seconds.</summary>
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation { behaviour = this, method = methodName, due = Host.scaledTime + time });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>World position is the parent's position plus the local position; no rotation or
	/// scale is inherited.</summary>
	public class Transform : Component
	{
		internal Vector3 local;
		Vector3 euler;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				Adopt(value);
				position = world;
			}
		}

		internal void Adopt(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		/// <summary>z is kept in [0, 360), as Unity does.</summary>
		public Vector3 eulerAngles
		{
			get { return euler; }
			set
			{
				float z = value.z % 360f;
				if (z < 0f)
				{
					z += 360f;
				}
				euler = new Vector3(value.x, value.y, z >= 360f ? 0f : z);
			}
		}

		/// <summary>Moves along the object's own axes, turned by eulerAngles.z.</summary>
		public void Translate(float x, float y, float z)
		{
			float angle = euler.z * Mathf.Deg2Rad;
			float cos = (float)System.Math.Cos(angle);
			float sin = (float)System.Math.Sin(angle);
			position += new Vector3(x * cos - y * sin, x * sin + y * cos, z);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Host.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
		}
	}
}
