// Stand-in for what the Unity engine does as a host: loads a scene, runs frames (Awake, Start,
// Update, collisions, Invoke, OnGUI, OnDisable, OnDestroy), feeds input and keeps what was drawn
// and said. The example and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 30f;

		internal struct Invocation
		{
			public MonoBehaviour behaviour;
			public string method;
			public float due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> toDestroy = new List<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		internal static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
		internal static string levelToLoad;
		internal static int frameCount;
		internal static float scaledTime;

		/// <summary>Keys held, tilt and touches, as they stay until the host changes them.</summary>
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static Vector3 Tilt;
		public static readonly List<Touch> Touches = new List<Touch>();
		/// <summary>A click for the next frame, in GUI pixels (top left origin); a button uses it once.</summary>
		public static Vector2? Click;
		/// <summary>Lines said: logs, sounds, ads, addresses.</summary>
		public static readonly List<string> Said = new List<string>();
		/// <summary>What the last frame drew.</summary>
		public static readonly List<string> Labels = new List<string>();
		public static readonly List<(string name, Rect rect)> Buttons = new List<(string, Rect)>();
		public static bool QuitRequested;

		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Takes a built object out of the scene and serves it to Resources.Load.</summary>
		public static void AddPrefab(GameObject prefab)
		{
			foreach (Transform t in prefab.GetComponentsInChildren<Transform>())
			{
				Forget(t.gameObject);
			}
			prefabs[prefab.name] = prefab;
		}

		public static void Seed(int seed)
		{
			Random.source = new System.Random(seed);
		}

		/// <summary>Destroys every object but the DontDestroyOnLoad ones, builds the scene and wakes it.</summary>
		public static void Load(string name)
		{
			UnloadRoots(false);
			scenes[name]();
			AwakePending();
		}

		/// <summary>Unloads everything and clears input, time and what was said, for a fresh start.</summary>
		public static void Reset()
		{
			UnloadRoots(true);
			prefabs.Clear();
			scenes.Clear();
			invokes.Clear();
			touching.Clear();
			Keys.Clear();
			keysBefore.Clear();
			Touches.Clear();
			Tilt = new Vector3();
			Click = null;
			Said.Clear();
			Labels.Clear();
			Buttons.Clear();
			QuitRequested = false;
			levelToLoad = null;
			Time.timeScale = 1f;
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames && !QuitRequested; i++)
			{
				Frame();
			}
		}

		static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			AwakePending();
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.started && b.enabled && b.gameObject.live)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			Broadcast("Update");
			Collide();
			scaledTime += Time.deltaTime;
			foreach (Invocation due in invokes.Where(v => v.due <= scaledTime).ToArray())
			{
				invokes.Remove(due);
				Send(due.behaviour, due.method);
			}
			Labels.Clear();
			Buttons.Clear();
			Broadcast("OnGUI");
			Click = null;
			frameCount++;
			foreach (GameObject go in toDestroy.ToArray())
			{
				Unload(go);
			}
			toDestroy.Clear();
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
			keysBefore = new HashSet<KeyCode>(Keys);
		}

		/// <summary>Boxes that begin to overlap send OnTriggerEnter2D when either is a trigger, else
		/// OnCollisionEnter2D, to both objects.</summary>
		static void Collide()
		{
			List<BoxCollider2D> boxes = objects.SelectMany(o => o.GetComponents<BoxCollider2D>()).Where(b => b.enabled).ToList();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			List<(BoxCollider2D, BoxCollider2D)> begun = new List<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if (Overlap(boxes[i], boxes[j]) && now.Add((boxes[i], boxes[j])) && !touching.Contains((boxes[i], boxes[j])))
					{
						begun.Add((boxes[i], boxes[j]));
					}
				}
			}
			touching = now;
			foreach ((BoxCollider2D a, BoxCollider2D b) in begun)
			{
				if (!a.enabled || !b.enabled || !a.gameObject.live || !b.gameObject.live)
				{
					continue;
				}
				if (a.isTrigger || b.isTrigger)
				{
					SendAll(a.gameObject, "OnTriggerEnter2D", b);
					SendAll(b.gameObject, "OnTriggerEnter2D", a);
				}
				else
				{
					SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
					SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
				}
			}
		}

		/// <summary>Sends a message to every started, enabled behaviour of a live object.</summary>
		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.started && b.enabled)
				{
					Send(b, message);
				}
			}
		}

		static bool Overlap(BoxCollider2D a, BoxCollider2D b)
		{
			Vector3 pa = a.transform.position, pb = b.transform.position;
			return Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2f && Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2f;
		}

		static void SendAll(GameObject go, string message, object argument)
		{
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
			{
				Send(b, message, argument);
			}
		}

		static void Send(MonoBehaviour b, string message, params object[] arguments)
		{
			Type type = b.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[(type, message)] = method;
			}
			if (method != null && b.gameObject.live)
			{
				method.Invoke(b, arguments);
			}
		}

		internal static void AwakePending()
		{
			MonoBehaviour[] waking = toAwake.ToArray();
			toAwake.Clear();
			foreach (MonoBehaviour b in waking)
			{
				Send(b, "Awake");
			}
		}

		internal static void Destroy(GameObject go)
		{
			toDestroy.Add(go);
		}

		static void Unload(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>())
			{
				foreach (MonoBehaviour b in t.gameObject.GetComponents<MonoBehaviour>())
				{
					if (b.enabled)
					{
						Send(b, "OnDisable");
					}
					Send(b, "OnDestroy");
				}
				Forget(t.gameObject);
			}
			go.transform.Adopt(null);
		}

		/// <summary>Unloads every root object, or all but the DontDestroyOnLoad ones.</summary>
		static void UnloadRoots(bool all)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && (all || !go.kept))
				{
					Unload(go);
				}
			}
		}

		/// <summary>Takes an object out of the scene: no more messages, lookups or Invokes.</summary>
		static void Forget(GameObject go)
		{
			go.live = false;
			objects.Remove(go);
			behaviours.RemoveAll(b => b.gameObject == go);
			toAwake.RemoveAll(b => b.gameObject == go);
			invokes.RemoveAll(v => v.behaviour.gameObject == go);
		}

		/// <summary>A fresh copy of the prefab and its children; references inside the prefab point
		/// into the copy, as in Unity.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, map);
			copy.name = original.name + "(Clone)";
			foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>())
			{
				for (Type type = b.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(b);
						if (value is Object o && map.TryGetValue(o, out Object mapped))
						{
							field.SetValue(b, mapped);
						}
						else if (value is IList list && value.GetType().IsGenericType)
						{
							IList remapped = (IList)Activator.CreateInstance(value.GetType());
							foreach (object item in list)
							{
								remapped.Add(item is Object io && map.TryGetValue(io, out Object m) ? m : item);
							}
							field.SetValue(b, remapped);
						}
					}
				}
			}
			AwakePending();
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.local = original.transform.local;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component component in original.components.Skip(1))
			{
				Component c = (Component)component.Copy();
				copy.Attach(c);
				map[component] = c;
			}
			foreach (Transform child in original.transform.children)
			{
				GameObject childCopy = Copy(child.gameObject, map);
				Vector3 local = childCopy.transform.local;
				childCopy.transform.Adopt(copy.transform);
				childCopy.transform.local = local;
			}
			return copy;
		}

		internal static bool Press(string name, Rect rect)
		{
			Buttons.Add((name, rect));
			if (Click.HasValue && rect.Contains(Click.Value))
			{
				Click = null;
				return true;
			}
			return false;
		}

		internal static void Say(string line)
		{
			Said.Add(line);
		}
	}
}
