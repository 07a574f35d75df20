// A stand-in for the Unity engine, not the engine: the objects of a scene, their components and
// scripts, written from what the game's scripts call of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// Everything a scene holds; it tests false once it is null or destroyed
	public class Object
	{
		static int count;
		internal int id = ++count;
		internal bool destroyed;
		public string name;

		internal virtual bool Alive { get { return !destroyed; } }

		public static implicit operator bool (Object o)
		{
			return (object)o != null && o.Alive;
		}

		internal virtual Object Copy ()
		{
			Object o = (Object)MemberwiseClone ();
			o.id = ++count;
			return o;
		}

		// Clones the whole GameObject that holds the original, with all its components, puts the
		// clone into the scene and returns the clone's counterpart of the original
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = (GameObject)source.Copy ();
			copy.name = source.name + "(Clone)";
			copy.components = new List<Component> ();
			var map = new Dictionary<Object, Object> { { source, copy } };
			foreach (Component c in source.components) {
				Component k = (Component)c.Copy ();
				k.gameObject = copy;
				copy.components.Add (k);
				map[c] = k;
			}
			// Fields that named a part of the original name the clone's part
			foreach (Component k in copy.components)
				for (Type t = k.GetType (); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object v = f.GetValue (k) as Object;
						if ((object)v != null && map.ContainsKey (v))
							f.SetValue (k, map[v]);
					}
			copy.transform.parent = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			EngineHost.scene.Add (copy);
			return map[original];
		}

		// A GameObject leaves the scene at the end of the frame; a component leaves its object now
		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			Component c = obj as Component;
			if (c != null)
				c.gameObject.components.Remove (c);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			EngineHost.scene.Add (this);
		}

		public Transform transform { get { return GetComponent (typeof(Transform)) as Transform; } }

		// The first component of the type, or that implements it
		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c))
					return c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		// Calls the method of that name on each script, without the argument where it takes none
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					EngineHost.Call ((MonoBehaviour)c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent (typeof(AudioSource)) as AudioSource; } }
		public Rigidbody rigidbody { get { return GetComponent (typeof(Rigidbody)) as Rigidbody; } }
		public Collider collider { get { return GetComponent (typeof(Collider)) as Collider; } }
		public Renderer renderer { get { return GetComponent (typeof(Renderer)) as Renderer; } }
		public Camera camera { get { return GetComponent (typeof(Camera)) as Camera; } }

		internal override bool Alive { get { return !destroyed && gameObject.Alive; } }

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs at once up to the first yield; the host resumes it in later frames
		public void StartCoroutine (IEnumerator routine)
		{
			EngineHost.Run (this, routine);
		}

		// By the name of a method of this script, private ones too
		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)EngineHost.Call (this, methodName, null));
		}

		internal override Object Copy ()
		{
			MonoBehaviour m = (MonoBehaviour)base.Copy ();
			m.started = false;
			return m;
		}
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		// A child keeps its offset from its parent and moves and turns with it
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		// With no target it does nothing
		public void LookAt (Transform target)
		{
			if (target)
				rotation = Quaternion.LookRotation (target.position - position);
		}
	}
}
