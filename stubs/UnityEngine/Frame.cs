// A stand-in for the Unity engine, not the engine: input, time, the immediate-mode GUI, the
// screen and levels, as the game's scripts read them during a frame that EngineHost steps.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { W }

	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string> ();
		// Down and up hold for the one frame after the change
		internal static HashSet<string> down = new HashSet<string> (), up = new HashSet<string> ();
		internal static HashSet<string> nextDown = new HashSet<string> (), nextUp = new HashSet<string> ();

		public static bool GetKey (string name) { return held.Contains (name); }
		public static bool GetKey (KeyCode key) { return GetKey (key.ToString ().ToLower ()); }
		public static bool GetKeyDown (string name) { return down.Contains (name); }
		public static bool GetKeyUp (string name) { return up.Contains (name); }
		public static bool GetButtonDown (string buttonName) { return down.Contains (buttonName); }
	}

	public static class Time
	{
		internal static double now;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)now; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }

		// The host builds the level once it sees loadedLevel change
		public static void LoadLevel (int index)
		{
			loadedLevel = index;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	// Each draw is recorded in EngineHost.drawn with its screen rectangle, clipped by the open group
	public static class GUI
	{
		static List<Rect> groups = new List<Rect> ();

		public static void Box (Rect position, string text)
		{
			Draw (position, text, null);
		}

		// True in the frame in which the host clicked inside it
		public static bool Button (Rect position, string text)
		{
			Rect r = Draw (position, text, null);
			return EngineHost.click.HasValue && r.Contains (EngineHost.click.Value.x, EngineHost.click.Value.y);
		}

		public static void DrawTexture (Rect position, Texture2D image)
		{
			Draw (position, null, image);
		}

		public static void BeginGroup (Rect position)
		{
			groups.Add (Place (position));
		}

		public static void EndGroup ()
		{
			groups.RemoveAt (groups.Count - 1);
		}

		static Rect Draw (Rect position, string label, Texture2D texture)
		{
			Rect r = Place (position);
			EngineHost.drawn.Add ((r, label, texture));
			return r;
		}

		// The rectangle on the screen: inside the open group, from its corner and clipped by it
		static Rect Place (Rect r)
		{
			if (groups.Count == 0)
				return r;
			Rect g = groups[groups.Count - 1];
			float left = Math.Max (g.x, g.x + r.x), top = Math.Max (g.y, g.y + r.y);
			float right = Math.Min (g.x + g.width, g.x + r.x + r.width), bottom = Math.Min (g.y + g.height, g.y + r.y + r.height);
			return new Rect (left, top, Math.Max (0, right - left), Math.Max (0, bottom - top));
		}
	}
}
