// Stand-in for the Unity engine (UnityEngine), which hosts the game and is not rebuilt here.
// Only the members that src/ calls, each doing its plain job; Engine is the host's own part that
// the console player (stubs/Player) drives: it builds scenes, wires their fields and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			GameObject copy = Engine.Clone(source);
			// Unity names a copy with a "(Clone)" suffix and copies every serialized field; here
			// the copy keeps the original's name, and only value and string fields declared by
			// project scripts carry over, other empty fields being wired afresh by Engine.Clone.
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent(original.GetType());
		}

		public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null) && !exists.destroyed;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Changing enabled sends no OnEnable or OnDisable here, unlike Unity; it only decides
		/// whether Engine.Frame calls the behaviour.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine, null);

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return Engine.Run(this, (IEnumerator)method.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);

		public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Repeat { owner = this, name = methodName, at = Time.time + time, rate = repeatRate });

		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(r => r.owner == this && r.name == methodName);

		public static void print(object message) => Debug.Log(message);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			// Every object starts with a RectTransform as its first component, where Unity's new
			// GameObject gets a plain Transform.
			components.Add(new RectTransform { gameObject = this, name = name });
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		/// <summary>
		/// A missing component is added on the spot, where Unity's GetComponent gives null.
		/// </summary>
		internal Component GetComponent(Type type) =>
			components.FirstOrDefault(type.IsInstanceOfType) ?? Engine.Add(this, type, true);

		public T AddComponent<T>() where T : Component => (T)Engine.Add(this, typeof(T), true);

		public void SetActive(bool value)
		{
			activeSelf = value;
			// Unlike Unity, no OnDisable or OnEnable is sent, and deactivating stops only this
			// object's own coroutines, not those of its children.
			if (!value)
			{
				Engine.routines.RemoveAll(r => r.owner.gameObject == this);
			}
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && !o.destroyed);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// World position is the plain sum of local positions up the parents, with none of the
			// scale or rotation that Unity applies.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set => SetParent(value);
		}

		public void SetParent(Transform parent) => SetParent(parent, true);

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			parentTransform = parent;
			if (worldPositionStays)
			{
				position = world;
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}

	public struct Vector2
	{
		public float x;
		public float y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}

	public class Random
	{
		static readonly System.Random generator = new System.Random();
		public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
	}

	public class Time
	{
		/// <summary>
		/// Time comes from the frame count at a fixed 30 frames a second, not from the clock as in
		/// Unity: after 45 frames it reads 1.5.
		/// </summary>
		public static float time => Engine.FrameCount / 30f;
		public static float deltaTime => 1 / 30f;
	}

	public class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	/// <summary>Kept as JSON in Application.persistentDataPath; written by Save and when the player ends.</summary>
	public class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (System.IO.File.Exists(File))
					{
						foreach (KeyValuePair<string, JsonElement> pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File)))
						{
							values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : pair.Value.GetString();
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => Values[key] = value;
		public static void Save() => System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Values));
		public static void DeleteAll() => Values.Clear();
	}

	public class Resources
	{
		static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>
		/// With no type given this asks for an AudioClip, where Unity returns whatever asset is at
		/// the path.
		/// </summary>
		public static Object Load(string path) => Load(path, typeof(AudioClip));

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof(TextAsset))
			{
				string file = Path.Combine(Folder, path + ".txt");
				return System.IO.File.Exists(file) ? new TextAsset { name = path, text = System.IO.File.ReadAllText(file) } : null;
			}
			// Any type but TextAsset yields a blank object named after the path, even when nothing
			// is stored there; Unity would give null.
			Object blank = (Object)Activator.CreateInstance(systemTypeInstance);
			blank.name = path;
			return blank;
		}

		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string folder = Path.Combine(Folder, path);
			return !Directory.Exists(folder) ? new T[0] : Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => Load<T>(path + "/" + Path.GetFileNameWithoutExtension(f))).ToArray();
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Vector2 mainTextureOffset { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1;
		public AudioClip clip { get; set; }
		public float time { get; set; }
		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { }
	}

	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1;
		public bool applyRootMotion { get; set; }
		public void Play(string stateName) { }
		public void StopPlayback() { }
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor { get; set; }
		public float orthographicSize { get; set; }
	}

	public class Renderer : Component
	{
		public Material material { get; set; } = new Material();
	}

	public class Screen
	{
		/// <summary>
		/// A fixed portrait size, where Unity reports the real screen.
		/// </summary>
		public static int width => 1080;
		public static int height => 1920;
	}

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }
	public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }
	public enum KeyCode { Escape = 27 }
	public enum TouchPhase { Began = 0, Ended = 3 }

	public class Application
	{
		/// <summary>
		/// Always Android, whatever the machine.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;

		public static SystemLanguage systemLanguage
		{
			get
			{
				string culture = System.Globalization.CultureInfo.CurrentCulture.Name;
				return culture == "zh-CN" || culture.StartsWith("zh-Hans") ? SystemLanguage.ChineseSimplified
					: culture.StartsWith("zh") ? SystemLanguage.ChineseTraditional : SystemLanguage.English;
			}
		}

		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; }

		/// <summary>
		/// The folder named by the GAME_DATA environment variable, else data under the working
		/// directory, is created if missing and used in place of Unity's per-platform folder.
		/// </summary>
		public static string persistentDataPath =>
			Directory.CreateDirectory(Environment.GetEnvironmentVariable("GAME_DATA") ?? "data").FullName;

		public static void OpenURL(string url) => Console.WriteLine("open url: " + url);
		public static void Quit() => Engine.QuitRequested = true;
	}

	public struct Touch
	{
		public Vector2 position { get; }
		public TouchPhase phase { get; }
	}

	/// <summary>The console player has no touch screen or keys: nothing is ever pressed.</summary>
	public class Input
	{
		public static bool GetKeyDown(KeyCode key) => false;
		public static bool GetMouseButtonDown(int button) => false;
		public static bool GetMouseButtonUp(int button) => false;
		public static Vector3 mousePosition => new Vector3();
		public static int touchCount => 0;
		public static Touch[] touches => new Touch[0];
	}

	public class TouchScreenKeyboard
	{
		public static bool hideInput { get; set; }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	/// <summary>
	/// The host's part: the scene's objects, building and wiring scenes as the player's scene table
	/// says, and running frames (Start, Update, coroutines, repeated invokes, scene loads).
	/// </summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public float wakeAt;
			public Coroutine waitFor;
			public Coroutine handle;
		}

		internal class Repeat
		{
			public MonoBehaviour owner;
			public string name;
			public float at;
			public float rate;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Repeat> invokes = new List<Repeat>();
		static Dictionary<Type, Component> shared = new Dictionary<Type, Component>();
		static Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
		static List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static int depth;
		static string nextScene;

		/// <summary>Builds the named scene; set by the player from its scene table.</summary>
		public static Action<string> SceneBuilder;
		public static string SceneName { get; private set; }
		public static int FrameCount { get; private set; }
		public static bool QuitRequested;

		/// <summary>Every component of the scene, in creation order.</summary>
		public static IEnumerable<Component> Components => objects.Where(o => !o.destroyed).SelectMany(o => o.components).ToList();

		public static void LoadScene(string sceneName) => nextScene = sceneName;

		/// <summary>Creates one object per listed script, wires every script of the scene, lets setup set inspector values, then wakes them.</summary>
		public static void Build(string sceneName, Type[] scripts, Action setup)
		{
			SceneName = sceneName;
			Debug.Log("scene: " + sceneName);
			depth++;
			List<Component> made = scripts.Select(t => Add(new GameObject(t.Name), t, false)).ToList();
			made.ForEach(c => Wire(c, false));
			setup?.Invoke();
			depth--;
			Wake();
		}

		/// <summary>Runs one frame: Start, Update, repeated invokes, coroutines, then any scene load.</summary>
		public static void Frame()
		{
			FrameCount++;
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.started)
				{
					mb.started = true;
					Send(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in Behaviours())
			{
				Send(mb, "Update");
			}
			foreach (Repeat r in invokes.Where(r => r.at <= Time.time).ToList())
			{
				r.at += r.rate;
				Send(r.owner, r.name);
			}
			foreach (Routine r in routines.ToList())
			{
				if (routines.Contains(r) && r.wakeAt <= Time.time && (r.waitFor == null || r.waitFor.done))
				{
					Step(r);
				}
			}
			if (nextScene != null)
			{
				string name = nextScene;
				nextScene = null;
				foreach (MonoBehaviour mb in Behaviours())
				{
					// Only OnDisable is sent before the old scene's objects go; Unity would also
					// send OnDestroy.
					Send(mb, "OnDisable");
				}
				objects.ForEach(o => o.destroyed = true);
				objects.Clear();
				routines.Clear();
				invokes.Clear();
				shared.Clear();
				named.Clear();
				SceneBuilder(name);
			}
		}

		static List<MonoBehaviour> Behaviours() =>
			Components.OfType<MonoBehaviour>().Where(mb => mb.enabled && mb.gameObject.activeInHierarchy).ToList();

		/// <summary>Calls a Unity message by name, private ones too; an exception is logged, as Unity does, and play goes on.</summary>
		public static void Send(MonoBehaviour target, string message)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null)
			{
				return;
			}
			try
			{
				object result = method.Invoke(target, null);
				if (result is IEnumerator routine)
				{
					Run(target, routine, null);
				}
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine("Exception: " + e.InnerException);
			}
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator body, string name)
		{
			Routine r = new Routine { owner = owner, body = body, name = name, handle = new Coroutine() };
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Exception: " + e);
				more = false;
			}
			if (!more || !routines.Contains(r))
			{
				routines.Remove(r);
				r.handle.done = true;
				return;
			}
			object current = r.body.Current;
			r.waitFor = current as Coroutine ?? (current is IEnumerator nested ? Run(r.owner, nested, null) : null);
			r.wakeAt = current is WaitForSeconds wait ? Time.time + wait.seconds - 0.0001f : Time.time + 0.0001f;
		}

		internal static Component Add(GameObject go, Type type, bool wire)
		{
			depth++;
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = go;
			c.name = go.name;
			go.components.Add(c);
			if (c is MonoBehaviour mb)
			{
				pending.Add(mb);
				if (!IsEngineType(type))
				{
					shared.TryAdd(type, c);
				}
			}
			if (wire)
			{
				Wire(c, true);
			}
			depth--;
			Wake();
			return c;
		}

		static void Wake()
		{
			if (depth > 0)
			{
				return;
			}
			List<MonoBehaviour> woken = pending.ToList();
			pending.Clear();
			foreach (MonoBehaviour mb in woken)
			{
				Send(mb, "Awake");
				Send(mb, "OnEnable");
			}
		}

		static bool IsEngineType(Type t) => t.Assembly == typeof(Engine).Assembly && t.Namespace != null;

		static bool Wired(FieldInfo f) => !f.IsStatic && (f.IsPublic || f.IsDefined(typeof(SerializeField)))
			&& typeof(Object).IsAssignableFrom(f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType);

		/// <summary>
		/// Gives every empty inspector field a blank object named after it: art a placeholder, an engine component its own object, a project script the scene's one
		/// instance (one each where a script holds several of that type), an array 40 such elements.
		/// In a scene's scripts, fields of one name share one object; a prefab's or an added
		/// component's fields are its own.
		/// </summary>
		internal static void Wire(Component c, bool own)
		{
			if (!(c is MonoBehaviour) || IsEngineType(c.GetType()))
			{
				return;
			}
			depth++;
			List<FieldInfo> fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(Wired).ToList();
			// Unity leaves an unassigned inspector field empty; here each such field that is still
			// null gets blank objects, so scripts find objects where a built scene would hold
			// them.
			foreach (FieldInfo f in fields.Where(f => f.GetValue(c) == null))
			{
				bool several = own || fields.Count(g => g.FieldType == f.FieldType) > 1;
				bool placed = f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType);
				GameObject same = own || !placed || !named.TryGetValue(f.Name, out GameObject found) ? null : found;
				if (f.FieldType.IsArray)
				{
					Array array = Array.CreateInstance(f.FieldType.GetElementType(), 40);
					for (int i = 0; i < 40; i++)
					{
						array.SetValue(Blank(f.FieldType.GetElementType(), f.Name, true, own ? c : null), i);
					}
					f.SetValue(c, array);
				}
				else
				{
					f.SetValue(c, same == null ? Blank(f.FieldType, f.Name, several, own ? c : null)
						: f.FieldType == typeof(GameObject) ? same : same.GetComponent(f.FieldType));
					GameObject made = f.GetValue(c) as GameObject ?? (f.GetValue(c) as Component)?.gameObject;
					if (!own && made != null)
					{
						named.TryAdd(f.Name, made);
					}
				}
			}
			depth--;
			Wake();
		}

		static Object Blank(Type type, string name, bool own, Component owner)
		{
			if (type == typeof(GameObject))
			{
				return Child(name, owner);
			}
			if (typeof(Transform).IsAssignableFrom(type))
			{
				return Child(name, owner).transform;
			}
			if (!typeof(Component).IsAssignableFrom(type))
			{
				Object blank = (Object)Activator.CreateInstance(type);
				blank.name = name;
				return blank;
			}
			if (!own && !IsEngineType(type) && shared.TryGetValue(type, out Component one))
			{
				return one;
			}
			Component made = Add(Child(name, owner), type, false);
			Wire(made, own);
			return made;
		}

		/// <summary>A prefab's field object sits under the prefab; a scene script's under a blank parent of its own.</summary>
		static GameObject Child(string name, Component owner)
		{
			GameObject child = new GameObject(name);
			child.transform.SetParent(owner?.transform ?? new GameObject(name + " parent").transform, false);
			return child;
		}

		/// <summary>A copy of the object with the same components and value fields, wired afresh.</summary>
		internal static GameObject Clone(GameObject source)
		{
			depth++;
			GameObject copy = new GameObject(source.name);
			copy.activeSelf = source.activeSelf;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				Component made = Add(copy, c.GetType(), false);
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.DeclaringType.Assembly != typeof(Engine).Assembly && (f.FieldType.IsValueType || f.FieldType == typeof(string)))
					{
						f.SetValue(made, f.GetValue(c));
					}
				}
				Wire(made, true);
			}
			depth--;
			Wake();
			return copy;
		}
	}
}
