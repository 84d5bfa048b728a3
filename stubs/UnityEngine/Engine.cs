// Stand-in for Unity's player loop, which the game's scripts never call: it builds the scene from
// the Player's arguments, wakes the scripts, runs frames in Unity's order, takes the player's input
// events and prints, each line with the game time, what a player would see and hear. The Player and
// the tests drive the game through it the same way.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
			public int frame;
		}

		class Timed
		{
			public double due;
			public MonoBehaviour owner;
			public string method;
			public Object target;
		}

		class Move
		{
			public Transform transform;
			public Vector3 from;
			public Vector3 to;
			public float seconds;
			public float elapsed;
		}

		/// <summary>
		/// Every frame lasts a fixed sixtieth of a second, scaled by Time.timeScale, where Unity's
		/// frame time varies with the machine.
		/// </summary>
		const float Step = 1f / 60;
		const double Epsilon = 1e-4;
		const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

		public static readonly List<string> Output = new List<string>();
		public static Action<string> Echo;
		public static bool Ended { get; private set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<string> drawn = new List<string>();
		internal static Vector2? click;
		internal static KeyCode? key;

		static readonly List<GameObject> prefabs = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Timed> timers = new List<Timed>();
		static readonly List<Move> moves = new List<Move>();
		static readonly List<string[]> touches = new List<string[]>();
		static readonly List<string> levels = new List<string>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static HashSet<string> logged = new HashSet<string>();
		static HashSet<string> loggedBefore = new HashSet<string>();
		static Assembly game;
		static IList<string> scene;
		static string pendingLevel;
		static string screen;
		static bool live;
		static double clock;
		static int frame;

		/// <summary>Starts the game as a new process would: the game's statics as declared, an empty frame clock.</summary>
		public static void Start(Assembly gameAssembly, IList<string> sceneArgs, int width = 1024, int height = 768, bool android = false, string prefsFile = null)
		{
			game = gameAssembly;
			scene = sceneArgs;
			foreach (Type type in game.GetTypes().Where(typeof(MonoBehaviour).IsAssignableFrom))
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
				{
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
				if (type.TypeInitializer != null)
				{
					type.TypeInitializer.Invoke(null, null);
				}
			}
			Screen.width = width;
			Screen.height = height;
			Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
			Application.loadedLevel = 0;
			levels.Clear();
			levels.Add("start");
			PlayerPrefs.Load(prefsFile);
			AndroidActivity.AdFlags.Clear();
			Output.Clear();
			logged.Clear();
			loggedBefore.Clear();
			Ended = false;
			clock = 0;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Load();
		}

		/// <summary>Ends the game: the preferences are saved as Unity saves them on quitting.</summary>
		public static void End()
		{
			if (!Ended)
			{
				PlayerPrefs.Save();
				Print("game ended");
				Ended = true;
			}
		}

		public static GameObject Find(string name)
		{
			return objects.Find(o => o.name == name);
		}

		/// <summary>A scene object, else a prefab, of that name.</summary>
		static GameObject Named(string name)
		{
			return Find(name) ?? prefabs.Find(o => o.name == name);
		}

		/// <summary>Takes one input event: wait, click, key, touch, call, set, move or show.</summary>
		public static void Run(string line)
		{
			string[] p = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (Ended || p.Length == 0)
			{
				return;
			}
			try
			{
				switch (p[0])
				{
					case "wait":
						for (int n = (int)Math.Round(Number(p[1]) / Step); n > 0 && !Ended; n--)
						{
							Frame();
						}
						break;
					case "click":
						click = new Vector2(Number(p[1]), Number(p[2]));
						Frame();
						break;
					case "key":
						key = (KeyCode)Enum.Parse(typeof(KeyCode), p[1]);
						Frame();
						break;
					case "touch":
						touches.Add(new string[] { p[1], p[2] });
						Frame();
						break;
					case "call":
						Call(Find(p[1]).components.OfType<MonoBehaviour>().First(m => m.GetType().GetMethod(p[2]) != null), p[2]);
						break;
					case "set":
						int dot = p[1].IndexOf('.');
						Assign(p[1].Substring(0, dot), p[1].Substring(dot + 1), string.Join(" ", p.Skip(2)));
						break;
					case "move":
						Transform transform = Find(p[1]).transform;
						moves.RemoveAll(m => m.transform == transform);
						moves.Add(new Move { transform = transform, from = transform.position, to = new Vector3(Number(p[2]), Number(p[3]), Number(p[4])), seconds = Number(p[5]) });
						break;
					case "show":
						Show();
						break;
					default:
						Print("error: no such event: " + line);
						break;
				}
			}
			catch (Exception e)
			{
				Print("error: cannot take \"" + line + "\": " + e.Message);
			}
		}

		static float Number(string text)
		{
			return float.Parse(text, CultureInfo.InvariantCulture);
		}

		internal static void Print(string text)
		{
			if (!live || Ended)
			{
				return;
			}
			string line = "[" + clock.ToString("0.00", CultureInfo.InvariantCulture) + "] " + text;
			Output.Add(line);
			if (Echo != null)
			{
				Echo(line);
			}
		}

		/// <summary>A log line is printed unless the frame before logged the same text.</summary>
		internal static void Log(string text)
		{
			// Unity prints every log call, but here a text repeated on consecutive frames prints
			// only once, on the first of those frames.
			if (!loggedBefore.Contains(text))
			{
				Print(text);
			}
			logged.Add(text);
		}

		static void Error(Exception e)
		{
			if (e is TargetInvocationException)
			{
				e = e.InnerException;
			}
			Log("error " + e.GetType().Name + ": " + e.Message);
		}

		static Type FindType(string name)
		{
			return game.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}

		static void Load()
		{
			live = false;
			objects.Clear();
			prefabs.Clear();
			routines.Clear();
			timers.Clear();
			moves.Clear();
			touches.Clear();
			pendingLevel = null;
			screen = "";
			foreach (string arg in scene.Where(a => !IsValue(a)))
			{
				bool prefab = arg.StartsWith("prefab:");
				string[] spec = arg.Substring(prefab ? 7 : 0).Split('=');
				Make(spec[0], prefab, spec[spec.Length - 1].Split('+').Select(name => FindType(name) ?? throw new ArgumentException("no script named " + name)));
			}
			foreach (string arg in scene.Where(IsValue))
			{
				int dot = arg.IndexOf('.'), eq = arg.IndexOf('=');
				Assign(arg.Substring(0, dot), arg.Substring(dot + 1, eq - dot - 1), arg.Substring(eq + 1));
			}
			foreach (MonoBehaviour script in objects.Concat(prefabs).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
			{
				foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					// An unassigned public reference to a Unity object is filled with a blank
					// object of the field's name (an array gets eight of them), where Unity leaves
					// it null or empty.
					if (field.GetValue(script) == null && typeof(Object).IsAssignableFrom(field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType))
					{
						field.SetValue(script, Blank(field.FieldType, field.Name));
					}
				}
			}
			live = true;
			foreach (GameObject go in objects.ToList())
			{
				if (go.active)
				{
					Wake(go);
				}
			}
		}

		static bool IsValue(string arg)
		{
			int dot = arg.IndexOf('.'), eq = arg.IndexOf('=');
			return dot >= 0 && dot < eq;
		}

		/// <summary>A new object with its scripts, and the AudioSource, Collider and Animation the game's objects have.</summary>
		static GameObject Make(string name, bool prefab, IEnumerable<Type> scripts)
		{
			GameObject go = new GameObject(name);
			// Every object made here also gets an AudioSource, a Collider and an Animation, which
			// a Unity object only has once they are added.
			foreach (Type type in scripts.Concat(new Type[] { typeof(AudioSource), typeof(Collider), typeof(Animation) }))
			{
				go.AddComponent(type);
			}
			if (prefab)
			{
				prefabs.Add(go);
			}
			else
			{
				Add(go);
			}
			return go;
		}

		static void Add(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
			if (live && go.active)
			{
				Wake(go);
			}
		}

		static object Blank(Type type, string name)
		{
			if (!type.IsArray)
			{
				return Reference(type, name);
			}
			Array array = Array.CreateInstance(type.GetElementType(), 8);
			for (int i = 0; i < array.Length; i++)
			{
				array.SetValue(Reference(type.GetElementType(), name + "[" + i + "]"), i);
			}
			return array;
		}

		/// <summary>A scene object (made blank when there is none of that name) or a new asset, by name.</summary>
		static object Reference(Type type, string name)
		{
			if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
			{
				Object asset = (Object)Activator.CreateInstance(type);
				asset.name = name;
				return asset;
			}
			GameObject go = Named(name) ?? Make(name, false, Type.EmptyTypes);
			return type == typeof(GameObject) ? go : go.GetComponent(type) ?? go.AddComponent(type);
		}

		static object Parse(Type type, string text)
		{
			if (type.IsArray)
			{
				string[] parts = text.Split(',');
				Array array = Array.CreateInstance(type.GetElementType(), parts.Length);
				for (int i = 0; i < parts.Length; i++)
				{
					array.SetValue(Parse(type.GetElementType(), parts[i]), i);
				}
				return array;
			}
			if (type == typeof(Vector3) || type == typeof(Vector2))
			{
				float[] v = text.Split(',').Select(Number).ToArray();
				return type == typeof(Vector2) ? (object)new Vector2(v[0], v[1]) : new Vector3(v[0], v[1], v[2]);
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				return Reference(type, text);
			}
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		/// <summary>An inspector value, or a `set` event: a field of the object's scripts, a static of a script class, or the object's own tag, position, rotation, animation or active.</summary>
		static void Assign(string target, string member, string text)
		{
			GameObject go = Named(target);
			Type type = go == null ? FindType(target) : null;
			if (type != null)
			{
				if (!Set(type, null, member, text))
				{
					Print("error: " + target + " has no static " + member);
				}
				return;
			}
			go = go ?? Make(target, false, Type.EmptyTypes);
			switch (member)
			{
				case "tag":
					go.tag = text;
					return;
				case "active":
					go.SetActive(bool.Parse(text));
					return;
				case "position":
					go.transform.position = (Vector3)Parse(typeof(Vector3), text);
					return;
				case "rotation":
					go.transform.rotation = Quaternion.Euler((Vector3)Parse(typeof(Vector3), text));
					return;
				case "animation":
					go.GetComponent<Animation>().Play(text);
					return;
			}
			if (!go.components.OrderBy(c => !(c is MonoBehaviour)).Any(c => Set(c.GetType(), c, member, text)))
			{
				Print("error: " + target + " has no " + member);
			}
		}

		static bool Set(Type type, object target, string member, string text)
		{
			FieldInfo field = type.GetField(member, Members);
			if (field != null)
			{
				field.SetValue(target, Parse(field.FieldType, text));
				return true;
			}
			PropertyInfo property = type.GetProperty(member, Members);
			if (property == null || !property.CanWrite)
			{
				return false;
			}
			property.SetValue(target, Parse(property.PropertyType, text));
			return true;
		}

		internal static void Wake(GameObject go)
		{
			go.awake = true;
			foreach (Component component in go.components.ToList())
			{
				Wake(component);
			}
		}

		internal static void Wake(Component component)
		{
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null)
			{
				Call(script, "Awake");
				if (script.enabled)
				{
					Call(script, "OnEnable");
				}
			}
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.active == value)
			{
				return;
			}
			go.active = value;
			if (!live || !go.inScene)
			{
				return;
			}
			Print((value ? "shown " : "hidden ") + go.name);
			if (value && !go.awake)
			{
				Wake(go);
			}
			else if (value)
			{
				foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList())
				{
					Call(script, "OnEnable");
				}
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo method;
			if (!methods.TryGetValue(type.FullName + "." + name, out method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
				{
					method = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
				}
				methods[type.FullName + "." + name] = method;
			}
			return method;
		}

		/// <summary>Sends a message to a script; an exception is logged, as Unity logs it, and the game goes on.</summary>
		internal static object Call(MonoBehaviour script, string name, params object[] args)
		{
			MethodInfo method = Method(script.GetType(), name);
			try
			{
				return method == null ? null : method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Error(e);
				return null;
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Resume(new Routine { owner = owner, body = body });
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name)
		{
			MethodInfo method = Method(owner.GetType(), name);
			if (method == null || method.ReturnType != typeof(IEnumerator))
			{
				Log("error Coroutine '" + name + "' couldn't be started!");
				return;
			}
			StartCoroutine(owner, (IEnumerator)method.Invoke(owner, null));
		}

		static void Resume(Routine routine)
		{
			bool more;
			try
			{
				more = routine.body.MoveNext();
			}
			catch (Exception e)
			{
				Error(e);
				more = false;
			}
			routines.Remove(routine);
			if (more)
			{
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				// Any yield other than WaitForSeconds just waits one frame here, including a
				// nested IEnumerator, which Unity would run to its end first.
				routine.until = wait == null ? 0 : clock + wait.seconds;
				routine.frame = frame;
				routines.Add(routine);
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time)
		{
			timers.Add(new Timed { owner = owner, method = method, due = clock + time });
		}

		internal static void Destroy(Object target, float time)
		{
			timers.Add(new Timed { target = target, due = clock + time });
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject go = new GameObject(source.name + "(Clone)");
			go.tag = source.tag;
			go.active = source.active;
			go.components.Clear();
			foreach (Component component in source.components)
			{
				Component copy = component.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			go.transform.position = position;
			go.transform.rotation = rotation;
			go.transform.parent = null;
			Print("made " + go.name);
			Add(go);
			return original is GameObject ? (Object)go : go.GetComponent(original.GetType());
		}

		internal static void LoadLevel(string name)
		{
			if (!levels.Contains(name))
			{
				levels.Add(name);
			}
			pendingLevel = name;
		}

		internal static void LoadLevel(int index)
		{
			// Level indices count the levels in the order this run first loaded them by name, with
			// the first level as 0, not the build settings order Unity uses.
			pendingLevel = levels[index];
		}

		static bool Active(MonoBehaviour script)
		{
			GameObject go = script.gameObject;
			return go.inScene && go.active && !go.destroyed && !script.destroyed;
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		/// <summary>One frame, in Unity's order.</summary>
		static void Frame()
		{
			frame++;
			Time.deltaTime = Step * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.started && script.enabled && Active(script))
				{
					script.started = true;
					IEnumerator body = Call(script, "Start") as IEnumerator;
					if (body != null)
					{
						StartCoroutine(script, body);
					}
				}
			}
			foreach (Move move in moves.ToList())
			{
				move.elapsed += Time.deltaTime;
				float t = Math.Min(1, move.elapsed / move.seconds);
				move.transform.position = move.from + (move.to - move.from) * t;
				if (t >= 1)
				{
					moves.Remove(move);
				}
			}
			foreach (string[] touch in touches)
			{
				GameObject go = Find(touch[0]);
				// Only the touched object's scripts get OnTriggerEnter, and the other side is a
				// fresh object with a collider and that tag, never a scene object, where Unity
				// sends the message to the scripts of both objects.
				if (go != null && go.active && go.collider.enabled)
				{
					GameObject other = new GameObject(touch[1]);
					other.tag = touch[1];
					Collider collider = other.AddComponent<Collider>();
					foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
					{
						Call(script, "OnTriggerEnter", collider);
					}
				}
			}
			touches.Clear();
			Each("Update");
			foreach (Routine routine in routines.ToList())
			{
				if (!Active(routine.owner))
				{
					routines.Remove(routine);
				}
				else if (routine.frame < frame && clock >= routine.until - Epsilon)
				{
					Resume(routine);
				}
			}
			foreach (Timed timer in timers.ToList())
			{
				if (clock >= timer.due - Epsilon)
				{
					timers.Remove(timer);
					if (timer.owner)
					{
						if (Method(timer.owner.GetType(), timer.method) == null)
						{
							Log("error Trying to Invoke method: " + timer.owner.GetType().Name + "." + timer.method + " couldn't be called.");
						}
						Call(timer.owner, timer.method);
					}
					else if (timer.target is GameObject && !timer.target.destroyed)
					{
						timer.target.destroyed = true;
						objects.Remove((GameObject)timer.target);
						Print("destroyed " + timer.target.name);
					}
				}
			}
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started && script.enabled && Active(script))
				{
					GUI.Begin();
					Call(script, "OnGUI");
				}
			}
			click = null;
			key = null;
			// OnRenderImage goes to every started, enabled script with no destination texture,
			// where Unity sends it only to scripts on a camera.
			Each("OnRenderImage", new RenderTexture { name = "frame" }, null);
			string now = string.Join("\n", drawn);
			if (now != screen)
			{
				Print(now.Length == 0 ? "screen: nothing drawn" : "screen:");
				foreach (string line in drawn)
				{
					Print("  " + line);
				}
				screen = now;
			}
			drawn.Clear();
			loggedBefore = logged;
			logged = new HashSet<string>();
			if (pendingLevel != null)
			{
				Application.loadedLevel = levels.IndexOf(pendingLevel);
				Print("level " + pendingLevel);
				Load();
			}
		}

		static void Each(string message, params object[] args)
		{
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started && script.enabled && Active(script))
				{
					Call(script, message, args);
				}
			}
		}

		static void Show()
		{
			foreach (GameObject go in objects)
			{
				string line = go.name + (go.active ? " active" : " inactive") + ", at " + go.transform.position + ", turned " + go.transform.rotation.eulerAngles;
				if (go.transform.parent != null)
				{
					line += ", under " + go.transform.parent.name;
				}
				foreach (Component c in go.components)
				{
					Behaviour b = c as Behaviour;
					if (c is AudioSource)
					{
						line += ", audio " + (b.enabled ? "on" : "off") + (((AudioSource)c).mute ? " muted" : "");
					}
					else if (c is Animation)
					{
						line += ((Animation)c).clip == null ? "" : ", playing " + ((Animation)c).clip;
					}
					else if (b != null && !(c is Collider && b.enabled))
					{
						line += ", " + c.GetType().Name + (b.enabled ? " on" : " off");
					}
				}
				Print(line);
			}
		}
	}
}
