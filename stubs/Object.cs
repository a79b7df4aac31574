// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour): Unity's null semantics for destroyed objects, components, messages sent
// by reflection, the life cycle and Instantiate. Not the engine itself; it runs the project's scripts.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		private string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsAlive { get { return !destroyed; } }

		public static implicit operator bool(Object obj) { return !IsNull(obj); }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		private static bool IsNull(Object obj) { return ReferenceEquals(obj, null) || !obj.IsAlive; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a GameObject or a Component can be copied here, and any other Object fails this
			// cast, where Unity also clones other Objects such as materials.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = source.CloneTree(map);
			clone.name = source.name + "(Clone)";
			clone.SetActiveSilently(source.isPrefabAsset || source.activeSelf);
			clone.transform.localScale = source.transform.localScale;
			clone.transform.position = source.transform.position;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component) Messages.CopySerializedFields((Component)pair.Key, (Component)pair.Value, map);
			}
			if (clone.activeInHierarchy) clone.AwakeTree();
			return map[original];
		}

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) World.pendingDestroy.Add(obj);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefabAsset;
		private bool active = true;
		private readonly Transform ownTransform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			World.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !active) return false;
				Transform parent = ownTransform.parent;
				return parent == null ? !isPrefabAsset : parent.gameObject.activeInHierarchy;
			}
		}

		/// <summary>
		/// Only Awake is sent when the object becomes active in this stub; Unity also sends
		/// OnEnable, and sends OnDisable when it becomes inactive.
		/// </summary>
		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			active = value;
			if (!wasActive && activeInHierarchy) AwakeTree();
		}

		internal void SetActiveSilently(bool value) { active = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.owner = this;
			components.Add(component);
			if (activeInHierarchy) Messages.Awake(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (!component.destroyed && component is T) return (T)(object)component;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> result = new List<T>();
			foreach (Component component in components)
			{
				if (!component.destroyed && component is T) result.Add((T)(object)component);
			}
			return result.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> result = new List<T>();
			CollectInChildren(result);
			return result.ToArray();
		}

		private void CollectInChildren<T>(List<T> result)
		{
			if (!activeInHierarchy) return;
			result.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children.ToArray()) child.gameObject.CollectInChildren(result);
		}

		/// <summary>
		/// Compares the whole name only; Unity also reads a name containing '/' as a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in World.objects)
			{
				if (go.activeInHierarchy && go.name == name) return go;
			}
			return null;
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Messages.Send(new[] { this }, methodName, value, true, options);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Messages.Send(new[] { this }, methodName, null, false, options);
		}

		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			Messages.Send(GetTree(), methodName, value, true, options);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			Messages.Send(GetTree(), methodName, null, false, options);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			Messages.Send(GetAncestry(), methodName, value, true, options);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			Messages.Send(GetAncestry(), methodName, null, false, options);
		}

		internal List<GameObject> GetTree()
		{
			List<GameObject> tree = new List<GameObject> { this };
			for (int i = 0; i < tree.Count; i++)
			{
				foreach (Transform child in tree[i].transform.children) tree.Add(child.gameObject);
			}
			return tree;
		}

		private List<GameObject> GetAncestry()
		{
			List<GameObject> ancestry = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent) ancestry.Add(t.gameObject);
			return ancestry;
		}

		internal void AwakeTree()
		{
			foreach (GameObject go in GetTree())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component component in go.components.ToArray()) Messages.Awake(component);
			}
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(name);
			clone.active = active;
			map[this] = clone;
			map[transform] = clone.transform;
			clone.transform.CopyLocal(transform);
			foreach (Component component in components)
			{
				if (component is Transform || component.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.owner = clone;
				clone.components.Add(copy);
				map[component] = copy;
			}
			foreach (Transform child in transform.children)
			{
				GameObject childClone = child.gameObject.CloneTree(map);
				childClone.transform.AttachLocal(clone.transform);
			}
			return clone;
		}

		internal void DestroyNow(bool sendMessages)
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow(sendMessages);
			foreach (Component component in components.ToArray())
			{
				if (sendMessages && component.awoken) Messages.Invoke(component, "OnDestroy", null, false);
				component.destroyed = true;
			}
			destroyed = true;
			transform.AttachLocal(null);
			World.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken;
		internal bool started;

		internal override bool IsAlive { get { return !destroyed && owner != null && !owner.destroyed; } }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] private bool behaviourEnabled = true;

		/// <summary>
		/// Changing it sends no OnEnable or OnDisable in this stub, unlike Unity; it only decides
		/// whether World.ActiveBehaviours hands the behaviour to Start, Update and the other
		/// per-frame calls.
		/// </summary>
		public bool enabled { get { return behaviourEnabled; } set { behaviourEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour { }

	/// <summary>
	/// Calls the scripts' methods by name, as the engine does: private ones too, in base classes too.
	/// </summary>
	internal static class Messages
	{
		private static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		private static MethodInfo[] Find(Type type, string methodName)
		{
			MethodInfo[] found;
			if (cache.TryGetValue((type, methodName), out found)) return found;
			found = new MethodInfo[0];
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				List<MethodInfo> declared = new List<MethodInfo>();
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == methodName && m.GetParameters().Length <= 1) declared.Add(m);
				}
				if (declared.Count > 0) { found = declared.ToArray(); break; }
			}
			cache[(type, methodName)] = found;
			return found;
		}

		internal static bool Invoke(Component target, string methodName, object value, bool hasValue)
		{
			if (!(target is MonoBehaviour)) return false;
			MethodInfo[] methods = Find(target.GetType(), methodName);
			if (methods.Length == 0) return false;
			MethodInfo method = methods[0];
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (hasValue && ps.Length == 1 && (value == null || ps[0].ParameterType.IsInstanceOfType(value))) { method = m; break; }
				if (!hasValue && ps.Length == 0) { method = m; break; }
			}
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = new object[0];
			if (parameters.Length == 1)
			{
				Type type = parameters[0].ParameterType;
				args = new object[] { value ?? (type.IsValueType ? Activator.CreateInstance(type) : null) };
			}
			// An exception thrown by a script leaves Invoke with its own type and stack and ends
			// the whole frame or message there, unlike Unity, which logs it and goes on with the
			// other scripts.
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		internal static void Send(IEnumerable<GameObject> targets, string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component component in go.components.ToArray())
				{
					if (component.IsAlive && Invoke(component, methodName, value, hasValue)) received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal static void Awake(Component component)
		{
			if (component.awoken || !(component is MonoBehaviour)) return;
			component.awoken = true;
			Invoke(component, "Awake", null, false);
		}

		internal static void CopySerializedFields(Component source, Component target, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(Transform)) return;
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Values are copied as they stand: a list, array or plain object held in a
					// field ends up shared by the original and the copy, and public NonSerialized
					// or readonly fields are copied too, where Unity serializes such fields into
					// new objects and leaves out fields it does not serialize.
					if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) continue;
					object value = field.GetValue(source);
					Object reference = value as Object;
					Object mapped;
					if (!ReferenceEquals(reference, null) && map.TryGetValue(reference, out mapped)) value = mapped;
					field.SetValue(target, value);
				}
			}
		}
	}

	/// <summary>
	/// Every GameObject that exists, the prefabs handed to Resources and the objects waiting to be
	/// destroyed at the end of the frame.
	/// </summary>
	internal static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		internal static List<Component> ActiveBehaviours()
		{
			List<Component> result = new List<Component>();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component component in go.components)
				{
					Behaviour behaviour = component as Behaviour;
					if (behaviour != null && behaviour.enabled && !behaviour.destroyed && behaviour is MonoBehaviour) result.Add(behaviour);
				}
			}
			return result;
		}

		internal static void FlushDestroy()
		{
			while (pendingDestroy.Count > 0)
			{
				Object obj = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				GameObject go = obj as GameObject;
				if (go != null)
				{
					go.DestroyNow(true);
				}
				else if (obj.IsAlive)
				{
					Component component = (Component)obj;
					if (component.awoken) Messages.Invoke(component, "OnDestroy", null, false);
					component.destroyed = true;
					component.gameObject.components.Remove(component);
				}
			}
		}
	}
}
