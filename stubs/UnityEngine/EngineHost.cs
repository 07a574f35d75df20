// A stand-in for the Unity engine, not the engine: this class is the stand-in's own, not an engine
// name. It is what a host program calls to build a scene and step its frames, sending the
// messages that the engine would: Start, Update, coroutines, physics, OnGUI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		// The objects in the scene; a prefab is kept out of it
		public static readonly List<GameObject> scene = new List<GameObject> ();
		// What OnGUI drew in the last frame
		public static readonly List<(Rect rect, string label, Texture2D texture)> drawn = new List<(Rect rect, string label, Texture2D texture)> ();
		internal static (float x, float y)? click;

		class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal double resumeAt;
			internal int frame;
		}

		static List<Routine> routines = new List<Routine> ();
		// Pairs of touching colliders, by their ids, and whether the pair is a trigger
		static Dictionary<(int, int), (Collider a, Collider b, bool trigger)> contacts = new Dictionary<(int, int), (Collider a, Collider b, bool trigger)> ();
		static int frame;

		// One frame: Start for scripts not started yet, then Update, due coroutines, physics, OnGUI,
		// then the destroyed objects leave the scene
		public static void Step (float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			Input.down = Input.nextDown;
			Input.up = Input.nextUp;
			Input.nextDown = new HashSet<string> ();
			Input.nextUp = new HashSet<string> ();
			foreach (MonoBehaviour b in Scripts ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start", null);
				}
			foreach (MonoBehaviour b in Scripts ())
				Call (b, "Update", null);
			foreach (Routine r in routines.ToArray ())
				if (r.frame < frame && Time.now + 1e-5 >= r.resumeAt)
					Advance (r);
			Physics ();
			drawn.Clear ();
			foreach (MonoBehaviour b in Scripts ())
				Call (b, "OnGUI", null);
			click = null;
			scene.RemoveAll (o => o.destroyed);
		}

		public static void Clear ()
		{
			scene.Clear ();
			drawn.Clear ();
			routines.Clear ();
			contacts.Clear ();
			Input.held.Clear ();
			Input.nextDown.Clear ();
			Input.nextUp.Clear ();
			Time.now = 0;
			click = null;
		}

		// Takes the object out of the scene: it runs nothing and meets nothing, and Instantiate
		// puts clones of it into the scene
		public static GameObject MakePrefab (GameObject o)
		{
			scene.Remove (o);
			return o;
		}

		// A key by its name ("a", "w") or a button by its name ("Fire1")
		public static void Press (string name)
		{
			Input.held.Add (name);
			Input.nextDown.Add (name);
		}

		public static void Release (string name)
		{
			Input.held.Remove (name);
			Input.nextUp.Add (name);
		}

		// A click at a screen point, seen by GUI.Button in the next frame
		public static void Click (float x, float y)
		{
			click = (x, y);
		}

		static List<MonoBehaviour> Scripts ()
		{
			return scene.Where (o => o).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		// Calls a method of the script by its name, public or not, with the argument if it takes one
		internal static object Call (MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !b)
				return null;
			object[] args = m.GetParameters ().Length == 0 ? null : new object[] { arg };
			return m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add (r);
			Advance (r);
		}

		// Runs a coroutine up to its next yield; it stops when its script or object is destroyed
		static void Advance (Routine r)
		{
			if (!r.owner || !r.steps.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.resumeAt = Time.now + (wait != null ? wait.seconds : 0);
			r.frame = frame;
		}

		// Bodies move by their velocity; then each pair of enabled colliders on different objects
		// that overlap gets trigger messages where either is a trigger, else OnCollisionEnter once
		// where either has a Rigidbody
		static void Physics ()
		{
			foreach (GameObject o in scene.ToArray ()) {
				Rigidbody body = o.GetComponent (typeof(Rigidbody)) as Rigidbody;
				if (o && body)
					o.transform.position = o.transform.position + body.velocity * Time.deltaTime;
			}
			List<Collider> colliders = scene.SelectMany (o => o.components.OfType<Collider> ()).ToList ();
			var touching = new Dictionary<(int, int), (Collider a, Collider b, bool trigger)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.id > b.id) {
						a = colliders[j];
						b = colliders[i];
					}
					if (a.gameObject == b.gameObject || !a || !b || !a.enabled || !b.enabled
						|| Vector3.Distance (a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !a.rigidbody && !b.rigidbody)
						continue;
					bool known = contacts.ContainsKey ((a.id, b.id));
					touching[(a.id, b.id)] = (a, b, trigger);
					if (trigger)
						Tell (a, b, known ? "OnTriggerStay" : "OnTriggerEnter", false);
					else if (!known)
						Tell (a, b, "OnCollisionEnter", true);
				}
			foreach (var pair in contacts)
				if (pair.Value.trigger && !touching.ContainsKey (pair.Key))
					Tell (pair.Value.a, pair.Value.b, "OnTriggerExit", false);
			contacts = touching;
		}

		// Sent to both objects, each with the other's collider
		static void Tell (Collider a, Collider b, string message, bool collision)
		{
			a.gameObject.SendMessage (message, collision ? new Collision (b.gameObject) : (object)b);
			b.gameObject.SendMessage (message, collision ? new Collision (a.gameObject) : (object)a);
		}
	}
}
