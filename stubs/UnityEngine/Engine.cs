// Stand-in for Unity's engine (not Unity): the player loop that Unity runs for the scripts.
// The host (the example) registers the scene builders, loads a scene, sets the input and runs
// frames; everything else happens here as Unity orders it: Awake when a scene is loaded, Start
// before the first Update, FixedUpdate and the physics step, Update, coroutines, OnGUI, then
// destroys and a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The builders of the loaded game's scenes, by build index, and their names.</summary>
		public static Action[] Scenes = new Action[0];
		public static string[] SceneNames = new string[0];
		/// <summary>Prefabs that Resources.Load finds, by path.</summary>
		public static readonly Dictionary<string, Object> Resources = new Dictionary<string, Object>();
		/// <summary>The input of the next frame; cleared after it.</summary>
		public static readonly HashSet<string> ButtonsDown = new HashSet<string>(), ButtonsUp = new HashSet<string>(), Keys = new HashSet<string>();
		public static float Wheel;
		/// <summary>Set by Application.Quit: the run is over.</summary>
		public static bool Quitted { get; private set; }
		/// <summary>Errors the scripts raised; Unity logs them and goes on with the frame.</summary>
		public static readonly List<string> Errors = new List<string>();

		/// <summary>The live objects of the loaded scenes, in the order they were made.</summary>
		public static IReadOnlyList<GameObject> Scene => objects;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static bool building;
		internal static int loadedLevel;
		static readonly List<GameObject> built = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int? pendingLoad;
		static bool pendingAdditive;

		class Routine { public MonoBehaviour owner; public IEnumerator it; public float resumeAt; public int resumeFrame; }

		/// <summary>Unity's runtime carries Shift-JIS; .NET needs its code-pages provider for it.</summary>
#pragma warning disable CA2255
		[ModuleInitializer]
#pragma warning restore CA2255
		internal static void Init() => Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

		/// <summary>Forgets every object, timer, input and setting, as a new start of the player.</summary>
		public static void Reset()
		{
			objects.Clear(); pendingDestroy.Clear(); built.Clear(); routines.Clear(); contacts.Clear();
			Resources.Clear(); Errors.Clear(); ClearInput();
			Scenes = new Action[0]; SceneNames = new string[0];
			building = false; pendingLoad = null; loadedLevel = 0; Quitted = false;
			Time.Reset(); GUI.matrix = Matrix4x4.identity;
			Random.InitState(Environment.TickCount); Physics.Reset();
		}

		/// <summary>Builds objects as a loaded scene: their scripts get Awake once all are built.</summary>
		public static void Build(Action build)
		{
			building = true;
			try { build?.Invoke(); }
			finally { building = false; }
			var awake = built.ToList();
			built.Clear();
			foreach (var go in awake)
				foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Awake(b);
		}

		/// <summary>Loads a scene at once: the objects of the one before are destroyed first.</summary>
		public static void LoadLevel(int index, bool additive = false)
		{
			if (!additive)
			{
				pendingDestroy.AddRange(objects.Where(o => o.transform.parent == null));
				ProcessDestroys();
				routines.Clear(); contacts.Clear();
				loadedLevel = index;
				Time.timeSinceLevelLoad = 0;
			}
			Build(Scenes[index]);
			ProcessDestroys();
		}

		/// <summary>Keeps an object and its children out of the scene: a prefab for Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			built.Remove(go);
			foreach (Transform child in go.transform) Prefab(child.gameObject);
			return go;
		}

		/// <summary>Runs one frame of 1/60 s with the input set for it. The host's events (a click,
		/// a drag, a collision) come after Start, before FixedUpdate and Update.</summary>
		public static void Frame(Action events = null)
		{
			const float dt = 1f / 60;
			Time.frameCount++;
			Time.realtimeSinceStartup += dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			var frameDelta = Time.deltaTime;

			foreach (var b in Behaviours())
				if (!b.started && b.enabled && b.Alive) { b.started = true; Call(b, "Start"); }
			events?.Invoke();

			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (var b in Behaviours()) if (b.started && b.enabled && b.Alive) Call(b, "FixedUpdate");
				Physics.Step(objects.ToList(), Time.fixedDeltaTime);
				foreach (var (a, o) in contacts.ToList())
					if (a && o) { Collide(a, o, "OnCollisionStay"); Collide(o, a, "OnCollisionStay"); }
			}
			Time.deltaTime = frameDelta;

			foreach (var b in Behaviours()) if (b.started && b.enabled && b.Alive) Call(b, "Update");
			foreach (var r in routines.ToList())
				if (r.owner.Alive && r.resumeFrame <= Time.frameCount && r.resumeAt <= Time.time + 1e-5f) Step(r);
			routines.RemoveAll(r => !r.owner.Alive || r.it == null);
			foreach (var b in Behaviours()) if (b.started && b.enabled && b.Alive) Call(b, "OnGUI");

			ProcessDestroys();
			if (pendingLoad is int level)
			{
				pendingLoad = null;
				LoadLevel(level, pendingAdditive);
			}
			ClearInput();
		}

		/// <summary>A and B collide: each gets OnCollisionEnter (and OnCollisionEnter2D) with the
		/// other; while both live they stay in contact and get OnCollisionStay each physics step.</summary>
		public static void Hit(GameObject a, GameObject b)
		{
			contacts.Add((a, b));
			var point = a.transform.position;
			Collide(a, b, "OnCollisionEnter", point);
			Collide(b, a, "OnCollisionEnter", point);
		}

		/// <summary>A leaves B's trigger: A gets OnTriggerExit2D with B's collider.</summary>
		public static void Pass(GameObject a, GameObject b) => Broadcast(a, "OnTriggerExit2D", b.GetComponent<Collider2D>());

		static void Collide(GameObject self, GameObject other, string message, Vector3? point = null)
		{
			var p = point ?? self.transform.position;
			Broadcast(self, message, new Collision(other, p));
			if (message == "OnCollisionEnter") Broadcast(self, "OnCollisionEnter2D", new Collision2D(other));
		}

		/// <summary>Calls the message on every script of the object; false when none has it.</summary>
		internal static bool Broadcast(GameObject go, string message, object arg)
		{
			bool found = false;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) found |= Send(b, message, arg);
			return found;
		}

		static IEnumerable<MonoBehaviour> Behaviours() =>
			objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

		internal static void Join(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
			if (building) built.Add(go);
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (b.awoken || !b.Alive) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void RequestLoad(int index, bool additive)
		{
			pendingLoad = index;
			pendingAdditive = additive;
		}

		internal static void Quit()
		{
			foreach (var b in Behaviours()) Call(b, "OnApplicationQuit");
			Quitted = true;
		}

		internal static void ProcessDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				var list = pendingDestroy.ToList();
				pendingDestroy.Clear();
				foreach (var o in list)
				{
					if (o is GameObject go) Kill(go);
					else if (o is Component c && c.Alive)
					{
						if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
						c.destroyed = true;
						c.gameObject.components.Remove(c);
					}
				}
			}
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform) Kill(child.gameObject);
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) if (b.awoken) Call(b, "OnDestroy");
			go.destroyed = true;
			foreach (var c in go.components) c.destroyed = true;
			go.transform.parentTransform?.children.Remove(go.transform);
			objects.Remove(go);
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			var source = original is Component comp ? comp.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var clone = Clone(source, map);
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform))) Remap(c, map);
			clone.name = source.name + "(Clone)";
			if (position is Vector3 p) clone.transform.position = p;
			if (rotation is Quaternion q) clone.transform.rotation = q;
			if (clone.inScene && !building) Build(null);
			return original is Component ? map[original] : clone;
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag };
			if (source.transform is RectTransform rect) go.AddComponent<RectTransform>().sizeDelta = rect.sizeDelta;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.rotation = source.transform.rotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)c.Copy();
				copy.gameObject = go;
				if (copy is MonoBehaviour b) b.awoken = b.started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			if (!building && go.inScene) built.Add(go);
			foreach (Transform child in source.transform) Clone(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}

		/// <summary>References into the copied hierarchy point at the copies; arrays are copied.</summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(c, m);
					else if (v is Array a)
					{
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length && copy.Rank == 1; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var me)) copy.SetValue(me, i);
						f.SetValue(c, copy);
					}
				}
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; m == null && t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a message on a script; false when it has no such method.</summary>
		internal static bool Send(MonoBehaviour b, string name, object arg)
		{
			var m = FindMethod(b.GetType(), name);
			if (m == null) return false;
			try
			{
				var result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator it) StartRoutine(b, it);
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException.ToString());
				Console.Error.WriteLine(e.InnerException);
			}
			return true;
		}

		static void Call(MonoBehaviour b, string name) => Send(b, name, null);

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator it)
		{
			var r = new Routine { owner = owner, it = it };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			if (!r.it.MoveNext()) { r.it = null; return; }
			r.resumeAt = r.it.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			r.resumeFrame = Time.frameCount + 1;
		}

		static void ClearInput()
		{
			ButtonsDown.Clear(); ButtonsUp.Clear(); Keys.Clear(); Wheel = 0;
		}
	}
}
