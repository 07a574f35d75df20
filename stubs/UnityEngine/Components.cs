// A stand-in for the Unity engine, not the engine: the built-in components and assets that the
// game's scripts call, doing their work in plain code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A sphere of the radius around its transform's position
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class CharacterController : Collider
	{
		// Whether the last Move touched the ground
		public bool isGrounded;

		// The ground is the plane y = 0, which stops a move
		public void Move (Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}
	}

	// A body of mass 1 that moves by its velocity each frame, with no gravity
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// As one physics step of 0.02 s would
		public void AddForce (Vector3 force)
		{
			velocity = velocity + force * 0.02f;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }

		internal Collision (GameObject other)
		{
			gameObject = other;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public class Texture2D : Object
	{
		public Texture2D (string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1;

		// Each clip played with its volume scale: what would be heard
		public List<(AudioClip clip, float volumeScale)> played = new List<(AudioClip clip, float volumeScale)> ();

		public void PlayOneShot (AudioClip clip)
		{
			PlayOneShot (clip, 1);
		}

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			played.Add ((clip, volumeScale));
		}

		// Plays the clip from a new object at the position, so that it outlives its caller; the
		// stand-in has no clip lengths, so the object stays
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			GameObject o = new GameObject ("One shot audio");
			o.transform.position = position;
			o.AddComponent<AudioSource> ().PlayOneShot (clip);
		}

		internal override Object Copy ()
		{
			AudioSource a = (AudioSource)base.Copy ();
			a.played = new List<(AudioClip clip, float volumeScale)> ();
			return a;
		}
	}

	public class Animator : Component
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			bools.TryGetValue (name, out value);
			return value;
		}

		internal override Object Copy ()
		{
			Animator a = (Animator)base.Copy ();
			a.bools = new Dictionary<string, bool> (bools);
			return a;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	// A perspective camera looking along its forward
	public class Camera : Component
	{
		public float fieldOfView = 60;

		// Half the height of the view at the given depth, and the width over the height
		float HalfHeight (float depth) { return depth * (float)Math.Tan (fieldOfView * Math.PI / 360); }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint (Vector3 position)
		{
			Vector3 p = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float h = HalfHeight (p.z);
			return new Vector3 (p.x / (h * aspect) / 2 + 0.5f, p.y / h / 2 + 0.5f, p.z);
		}

		public Vector3 ViewportToWorldPoint (Vector3 position)
		{
			float h = HalfHeight (position.z);
			Vector3 p = new Vector3 ((position.x - 0.5f) * 2 * h * aspect, (position.y - 0.5f) * 2 * h, position.z);
			return transform.position + transform.rotation * p;
		}
	}
}
