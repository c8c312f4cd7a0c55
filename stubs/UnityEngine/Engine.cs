// Headless stand-in for the Unity engine and the phone: objects, components and the frame loop.
// A frame is 1/60 s: Start of new components, touch events, Update, coroutines, then Destroy and
// scene loads. The loop reads typed touches (wait, tap, swipe, key, type, show) from a reader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string own;
		internal bool destroyed;
		public virtual string name { get => own; set => own = value; }

		// Takes effect at the end of the frame, as in Unity.
		public static void Destroy(Object obj)
		{
			if (obj != null) Headless.destroying.Add(obj);
		}

		// A new object named after the prefab, with a new instance of each of its component
		// types whose public fields are copied from the prefab's.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var prefab = (GameObject)original;
			var clone = new GameObject(prefab.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.localScale = prefab.transform.localScale;
			foreach (var part in prefab.components)
			{
				var copy = clone.AddComponent(part.GetType());
				foreach (var field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					field.SetValue(copy, field.GetValue(part));
			}
			return clone;
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		// Nothing is drawn, so no turn is kept: src/ only turns pages and popups in for show.
		public void Rotate(Vector3 eulers, Space relativeTo) { }
	}

	public class GameObject : Object
	{
		public Transform transform { get; } = new Transform();
		internal readonly List<Component> components = new List<Component>();
		readonly bool inScene;

		public GameObject(string name) : this(name, false) { }

		// A prefab is not in the scene: it gets no messages and only serves Instantiate.
		public GameObject(string name, bool prefab)
		{
			this.name = name;
			inScene = !prefab;
			if (inScene) Headless.live.Add(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.m_Type0) == null) AddComponent(need.m_Type0);
			var part = (Component)Activator.CreateInstance(type);
			part.gameObject = this;
			components.Add(part);
			if (inScene) Headless.starting.Add(part);
			return part;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) => Console.WriteLine(message);

		// Runs up to the first yield at once; the rest goes on in the coroutine step of the next
		// frame (a WWW has finished its request by then).
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Headless.coroutines.Add((this, routine));
		}
	}

	/// <summary>The host's part: scenes by name, the frame loop and the typed touches.</summary>
	public static class Headless
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static readonly List<Component> starting = new List<Component>();
		internal static readonly List<Object> destroying = new List<Object>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string loading;
		internal static bool quitting;
		internal static TouchScreenKeyboard keyboard;
		static GameObject pressed, released;

		public static void Scene(string name, Action build) => scenes[name] = build;

		/// <summary>Builds the first scene, then runs frames as the typed touches say, until the input or Application.Quit ends the run.</summary>
		public static void Run(string firstScene, TextReader touches)
		{
			scenes[firstScene]();
			string line;
			while (!quitting && (line = touches.ReadLine()) != null)
			{
				var word = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
				if (word.Length == 0) continue;
				string rest = word.Length > 1 ? word[1] : "";
				switch (word[0])
				{
					case "wait": for (int n = int.Parse(rest); n > 0 && !quitting; n--) Frame(); break;
					case "tap": Tap(rest); break;
					case "swipe": Swipe(rest); break;
					case "key": Input.key = KeyCode.Escape; Frame(); Input.key = KeyCode.None; break;
					case "type":
						if (keyboard != null) { keyboard.text = rest; keyboard.done = true; }
						Frame();
						break;
					case "show": Show(); break;
					default: Console.WriteLine("unknown touch: " + line); break;
				}
			}
		}

		static void Tap(string args)
		{
			var part = args.Split(' ');
			int nth = part.Length > 1 ? int.Parse(part[1]) : 1;
			var target = live.Where(o => o.name == part[0]).Skip(nth - 1).FirstOrDefault();
			if (target == null) { Console.WriteLine("no object " + args); return; }
			Input.mousePosition = target.transform.position;
			pressed = target;
			Input.down = true;
			Frame();
			Input.down = false;
			if (quitting) return;
			released = target;
			Input.up = true;
			Frame();
			Input.up = false;
		}

		// Presses on no object, moves 200 px over 20 frames and releases.
		static void Swipe(string way)
		{
			float dx = way == "left" ? -10f : way == "right" ? 10f : 0f;
			float dy = way == "down" ? -10f : way == "up" ? 10f : 0f;
			Input.mousePosition = new Vector3(400f, 300f, 0f);
			Input.down = true;
			for (int n = 0; n <= 20 && !quitting; n++)
			{
				Input.up = n == 20;
				Frame();
				Input.down = false;
				Input.mousePosition = new Vector3(Input.mousePosition.x + dx, Input.mousePosition.y + dy, 0f);
			}
			Input.up = false;
		}

		static void Frame()
		{
			Time.frameCount++;
			Time.time = Time.frameCount / 60f;
			var fresh = starting.ToArray();
			starting.Clear();
			foreach (var part in fresh) Send(part, "Start");
			if (pressed != null) { Send(pressed, "OnMouseDown"); }
			if (released != null) { Send(released, "OnMouseUp"); }
			pressed = released = null;
			foreach (var part in live.SelectMany(o => o.components).ToArray()) Send(part, "Update");
			foreach (var co in coroutines.ToArray())
				if (co.owner.gameObject.destroyed || !co.routine.MoveNext()) coroutines.Remove(co);
			foreach (var obj in destroying)
			{
				obj.destroyed = true;
				if (obj is GameObject g) live.Remove(g);
			}
			destroying.Clear();
			if (loading != null)
			{
				foreach (var g in live) g.destroyed = true;
				live.Clear();
				starting.Clear();
				coroutines.Clear();
				string next = loading;
				loading = null;
				scenes[next]();
			}
		}

		static void Send(GameObject target, string message)
		{
			foreach (var part in target.components.ToArray()) Send(part, message);
		}

		// Messages are found by name, private or public, as Unity does.
		static void Send(Component part, string message)
		{
			if (part.gameObject.destroyed) return;
			var method = part.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method == null) return;
			try { method.Invoke(part, null); }
			catch (TargetInvocationException e) { Console.WriteLine(part.GetType().Name + "." + message + ": " + e.InnerException); }
		}

		static void Show()
		{
			var c = CultureInfo.InvariantCulture;
			foreach (var g in live)
			{
				var p = g.transform.position;
				string line = string.Format(c, "{0} ({1:0.##}, {2:0.##}, {3:0.##})", g.name, p.x, p.y, p.z);
				var text = g.GetComponent<TextMesh>();
				if (text != null) line += " text \"" + text.text + "\"";
				var sprite = g.GetComponent<SpriteRenderer>();
				if (sprite != null) line += string.Format(c, " sprite {0} alpha {1:0.##}", sprite.sprite?.name, sprite.color.a);
				var shown = g.components.OfType<Renderer>().Select(r => r.shownTexture).FirstOrDefault(t => t != null);
				if (shown != null) line += " texture " + shown.width + "x" + shown.height;
				Console.WriteLine(line);
			}
		}
	}
}
