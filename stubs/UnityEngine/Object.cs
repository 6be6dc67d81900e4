// Stand-in for Unity's UnityEngine (Object, GameObject, Component, Transform, MonoBehaviour):
// plain scene objects, no rendering; Host runs them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Base of everything a scene holds.</summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>A GameObject leaves the scene; a component leaves its object.</summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null) go.Remove();
			else
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		/// <summary>Copies a GameObject with its components and children into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	/// <summary>A scene object: a transform, a tag and its components.</summary>
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Host.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		/// <summary>False when this object or one of its parents is inactive.</summary>
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			foreach (Component c in components)
				if (c is T) found.Add((T)c);
			foreach (Transform child in transform) child.gameObject.Collect(found);
		}

		/// <summary>Adds a component; it wakes at once when the object is active.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Host.Call(c, "Awake", null);
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SendMessage(string method) { SendMessage(method, null); }

		public void SendMessage(string method, object value)
		{
			foreach (Component c in components.ToArray()) Host.Call(c, method, value);
		}

		/// <summary>The oldest active object of that name.</summary>
		public static GameObject Find(string name)
		{
			return Host.scene.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.scene.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.scene.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal void Remove()
		{
			destroyed = true;
			Host.scene.Remove(this);
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in new List<Transform>(transform.children)) child.gameObject.Remove();
			transform.parent = null;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) copy.Attach(c.Clone());
			foreach (Transform child in transform) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	/// <summary>A part of a GameObject.</summary>
	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		internal Component Clone()
		{
			Component c = (Component)MemberwiseClone();
			c.started = false;
			return c;
		}
	}

	/// <summary>A component that can be switched off.</summary>
	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>Base of the game's scripts: Host sends them Awake, Start, Update and the other messages.</summary>
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine to its first yield at once; Host resumes it.</summary>
		public void StartCoroutine(IEnumerator routine) { Host.Resume(new Host.Routine { owner = this, steps = routine }); }

		public void Invoke(string method, float seconds) { StartCoroutine(Later(method, seconds)); }

		IEnumerator Later(string method, float seconds)
		{
			yield return new WaitForSeconds(seconds);
			Host.Call(this, method, null);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>Position, rotation (kept as euler degrees) and scale, relative to the parent.</summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Vector3 localEulers;
		Transform mParent;
		internal List<Transform> children = new List<Transform>();

		/// <summary>Each angle in [0, 360).</summary>
		public Vector3 localEulerAngles
		{
			get { return localEulers; }
			set { localEulers = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(localEulers); }
			set { localEulerAngles = value.eulerAngles; }
		}

		/// <summary>Setting it keeps the local values.</summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
			set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return mParent == null ? localEulers : rotation.eulerAngles; }
			set { if (mParent == null) localEulerAngles = value; else rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 v) { position += rotation * v; }

		/// <summary>Adds to the angles, wrapping.</summary>
		public void Rotate(Vector3 eulers) { localEulerAngles = localEulers + eulers; }

		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }

		static float Wrap(float angle)
		{
			angle %= 360f;
			angle = angle < 0 ? angle + 360f : angle;
			return angle < 360f ? angle : 0;
		}
	}
}
