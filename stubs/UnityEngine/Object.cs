// Stand-in for Unity's engine (not Unity): objects, components, behaviours and transforms.
// A destroyed object equals null and is false, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		internal virtual bool Alive => !destroyed;
		internal static bool IsAlive(Object o) => !ReferenceEquals(o, null) && o.Alive;
		public static implicit operator bool(Object o) => IsAlive(o);
		public static bool operator ==(Object a, Object b)
		{
			bool aa = IsAlive(a), ba = IsAlive(b);
			return aa && ba ? ReferenceEquals(a, b) : !aa && !ba;
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && !Alive;
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Returns the bare name, unlike Unity, which adds the type in parentheses, as in "Player
		/// (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() => name;

		public static Object Instantiate(Object original) => Engine.Instantiate(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Engine.Instantiate(original, position, rotation);
		/// <summary>Acts at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (IsAlive(obj)) Engine.pendingDestroy.Add(obj); }

		internal Object Copy() => (Object)MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		public Transform transform { get; private set; }
		public string tag { get; set; } = "Untagged";
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Join(this);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.Alive && o.name == name);

		public T GetComponent<T>() => components.Where(c => c.Alive).OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.Where(c => c.Alive).OfType<T>().ToArray();
		public T GetComponentInChildren<T>()
		{
			var own = GetComponent<T>();
			if (own != null) return own;
			return transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			foreach (RequireComponent req in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(c => req.type.IsInstanceOfType(c)))
					Add((Component)Activator.CreateInstance(req.type));
			return (T)Add(new T());
		}
		Component Add(Component c)
		{
			c.gameObject = this;
			if (c is RectTransform rect)
			{
				rect.localScale = transform.localScale;
				components[0] = transform = rect;
				return rect;
			}
			components.Add(c);
			if (inScene && !Engine.building && c is MonoBehaviour b) Engine.Awake(b);
			return c;
		}

		/// <summary>Calls the method, public or private, on every script of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Broadcast(this, methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool Alive => !destroyed && gameObject != null && !gameObject.destroyed;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(string methodName)
		{
			var m = Engine.FindMethod(GetType(), methodName);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 local;
		public Vector3 localScale { get; set; } = Vector3.one;
		/// <summary>
		/// Rotation is kept per transform and never combined with the parent's, unlike Unity, where
		/// a child turns with its parent.
		/// </summary>
		public Quaternion rotation { get; set; } = Quaternion.identity;

		/// <summary>World position: the parent's position plus the local one.</summary>
		public Vector3 position
		{
			// Only the parent's position is added; its rotation and scale are ignored, unlike
			// Unity, where localPosition is measured in the parent's rotated and scaled space.
			get => parentTransform == null ? local : parentTransform.position + local;
			set => local = parentTransform == null ? value : value - parentTransform.position;
		}
		public Vector3 localPosition { get => local; set => local = value; }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 up => rotation * Vector3.up;
		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;

		public Transform parent { get => parentTransform; set => SetParent(value, true); }
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			var world = position;
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
			if (worldPositionStays) position = world;
			if (p != null && !p.gameObject.inScene) Engine.Prefab(gameObject);
		}
		public void SetSiblingIndex(int index)
		{
			if (parentTransform == null) return;
			parentTransform.children.Remove(this);
			parentTransform.children.Insert(Math.Min(index, parentTransform.children.Count), this);
		}

		/// <summary>Turns in local space (Space.Self).</summary>
		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		/// <summary>Moves in local space (Space.Self).</summary>
		public void Translate(Vector3 translation) => position += rotation * translation;

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		/// <summary>
		/// Takes one type, unlike Unity, whose RequireComponent also has constructors for two and
		/// three types.
		/// </summary>
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
