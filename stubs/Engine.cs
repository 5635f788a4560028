// Stand-in for Unity's player loop: the running scene, its frame and the loading of scenes, whose builders example/ hands in.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// The scene builders, by scene number
		public static List<Action> scenes = new List<Action>();
		// The running scene's objects, in the order they were made
		public static List<GameObject> scene = new List<GameObject>();
		// The screen that the last frame drew
		public static string screen = "";
		internal static HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static int pending = -1;
		internal static bool quit;
		static HashSet<Component> started = new HashSet<Component>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Every object of the scene goes and scene index is built
		public static void Load (int index)
		{
			pending = -1;
			scene.Clear();
			started.Clear();
			touching.Clear();
			destroyed.Clear();
			scenes[index]();
		}

		// The screen is drawn where it is asked for: in the last frame of a wait
		public static void Frame (bool draw)
		{
			// Every new script wakes before any of them starts
			List<GameObject> objects = new List<GameObject>(scene);
			List<Component> starting = new List<Component>();
			foreach (GameObject gameObject in objects)
				foreach (Component component in gameObject.components.ToArray())
					if (component is MonoBehaviour && started.Add(component)) {
						Send(component, "Awake");
						starting.Add(component);
					}
			foreach (Component component in starting) {
				Send(component, "Main");
				Send(component, "Start");
			}

			// Pairs of colliders whose boxes began to overlap
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject gameObject in scene) {
				Collider collider = (Collider) gameObject.GetComponent(typeof(Collider));
				if (collider != null)
					colliders.Add(collider);
			}
			HashSet<(Collider, Collider)> touchingNow = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].Touches(colliders[j]) && touchingNow.Add((colliders[i], colliders[j])) && !touching.Contains((colliders[i], colliders[j]))) {
						Send(colliders[i].gameObject, "OnTriggerEnter", colliders[j]);
						Send(colliders[j].gameObject, "OnTriggerEnter", colliders[i]);
					}
			touching = touchingNow;

			foreach (GameObject gameObject in objects)
				Send(gameObject, "Update");

			Camera camera = Camera.main;
			foreach (GameObject gameObject in objects)
				if (gameObject.renderer != null && !InView(camera.WorldToScreenPoint(gameObject.transform.position)))
					Send(gameObject, "OnBecameInvisible");

			GUI.drawn.Clear();
			foreach (GameObject gameObject in objects)
				Send(gameObject, "OnGUI");
			if (draw)
				screen = ConsolePlayer.Draw();

			foreach (GameObject gameObject in destroyed)
				scene.Remove(gameObject);
			destroyed.Clear();
			Input.pressed.Clear();
			GUI.clicked = null;
			GUI.typed = null;
			if (pending >= 0)
				Load(pending);
		}

		internal static bool InView (Vector3 point)
		{
			return point.x >= 0 && point.x <= 800 && point.y >= 0 && point.y <= 600 && point.z > 0;
		}

		static void Send (GameObject gameObject, string message, params object[] arguments)
		{
			foreach (Component component in gameObject.components.ToArray())
				Send(component, message, arguments);
		}

		// Messages are found by name, public or not
		static void Send (Component component, string message, params object[] arguments)
		{
			MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null && method.GetParameters().Length == arguments.Length)
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}
}
