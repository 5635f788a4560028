// Stand-in for Unity's objects and components: only what the scripts and example/ use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's objects and components: each GameObject keeps a list of components and
	/// joins Engine.scene when made, and Instantiate copies a whole object's components.
	/// </summary>
	public class Object
	{
		/// <summary>
		/// Copies the original's object with all its components into the running scene and returns
		/// the copy's component of the original's type.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The original is cast to Component, so passing a GameObject throws here, unlike
			// Unity, which also copies GameObjects.
			GameObject source = ((Component) original).gameObject;
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (Component component in source.components)
				copy.Add((Component) component.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy.GetComponent(original.GetType());
		}

		// The object leaves the scene at the end of the frame
		public static void Destroy (GameObject gameObject)
		{
			Engine.destroyed.Add(gameObject);
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		// A new object joins the running scene
		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform { get { return (Transform) GetComponent(typeof(Transform)); } }
		public Renderer renderer { get { return (Renderer) GetComponent(typeof(Renderer)); } }

		public Component GetComponent (Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T) Add(new T());
		}

		internal Component Add (Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.scene.Find(gameObject => gameObject.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return (GUIText) gameObject.GetComponent(typeof(GUIText)); } }
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Transform parent;

		// Along the world axes: nothing here rotates
		public void Translate (Vector3 translation)
		{
			position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	public class Rigidbody : Component {}

	// A box the size of localScale around the position
	public class Collider : Component
	{
		internal bool Touches (Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector3 sa = transform.localScale, sb = other.transform.localScale;
			return Math.Abs(a.x - b.x) < (sa.x + sb.x) / 2 && Math.Abs(a.y - b.y) < (sa.y + sb.y) / 2 && Math.Abs(a.z - b.z) < (sa.z + sb.z) / 2;
		}
	}

	public class Renderer : Component
	{
		public Material material;
		/// <summary>
		/// Here material and sharedMaterial are one object, unlike Unity, where renderer.material
		/// gives the renderer its own copy.
		/// </summary>
		public Material sharedMaterial { get { return material; } }
	}

	public class Material
	{
		public string name;
		public Color color;

		public Material (string name)
		{
			this.name = name;
		}

		public override string ToString ()
		{
			return name + " (UnityEngine.Material)";
		}
	}

	public class GUIText : Component
	{
		public string text;
		public Material material = new Material("Font Material");
	}

	public class GUISkin {}

	// An orthographic camera on an 800 x 600 screen, screen y counted from the bottom
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			// With no object tagged MainCamera this throws, unlike Unity, which gives null.
			get { return (Camera) GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(Camera)); }
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 centre = transform.position;
			float pixels = 300 / orthographicSize;
			return new Vector3(400 + (position.x - centre.x) * pixels, 300 + (position.y - centre.y) * pixels, position.z - centre.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 centre = transform.position;
			float units = orthographicSize / 300;
			return new Vector3(centre.x + (position.x - 400) * units, centre.y + (position.y - 300) * units, centre.z + position.z);
		}
	}
}
