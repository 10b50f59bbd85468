// Stand-in for the Unity engine (not Unity itself): objects, components, the transform hierarchy,
// messages, Invoke and Instantiate/Destroy, with the members that the game's scripts call.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// A component is taken off its object and marked destroyed at once here. Unity removes a
		/// destroyed component only after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) Engine.DestroyObject(go);
			else if (obj is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
		}

		/// <summary>
		/// Only a GameObject can be copied here, since anything else fails the cast. Unity also
		/// accepts a component and returns the matching component of the copy.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject go = (GameObject)(Object)original;
			return (T)(Object)Engine.Clone(go, go.transform.position, go.transform.rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			if (!Engine.cloning) Engine.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Switching off only clears the flag here. Unity also calls OnDisable on the object's
		/// active scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb && !Engine.building && Engine.InScene(this) && activeInHierarchy) Engine.Awake(mb);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.FirstOrDefault(c => c is T);
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>The object itself always, then depth-first the children whose own flag is active.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : Component
		{
			found.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform.children)
				if (child.gameObject.activeSelf) Collect(child.gameObject, found);
		}

		public void SendMessage(string methodName)
		{
			if (!Engine.Deliver(this, methodName))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Compares the whole name only, so a name with '/' finds only an object named exactly
		/// that. Unity reads '/' as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so setting it calls neither OnEnable nor OnDisable, unlike Unity's
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, rate = -1 });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>Position and rotation are kept local to the parent; the world values go through it.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		/// <summary>Setting the parent keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				else Engine.roots.Remove(gameObject);
				if (value != null) value.children.Add(this);
				else if (parentTransform != null) Engine.roots.Add(gameObject);
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		/// <summary>Turns the forward axis to the target, with no roll.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude == 0) return;
			rotation = Quaternion.Euler(-(float)Math.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}
}
