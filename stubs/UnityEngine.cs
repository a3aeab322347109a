// Stand-in of the Unity 4 engine, not the engine: only the members the scripts in src/ call, and for
// the host in example/ the level's live objects, GameObject's constructor and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A copy of the object at its position, added to the level.
		public static Object Instantiate (Object original) {
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.transform.position = ((GameObject) original).transform.position;
			return copy;
		}

		// Takes the object out of the level: no more messages, Find no longer finds it.
		public static void Destroy (Object obj) {
			GameObject.level.Remove (obj as GameObject);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider> (); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer> (); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class GameObject : Object {
		// The live objects of the loaded level, in the order they were created.
		public static List<GameObject> level = new List<GameObject> ();
		List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name, params Type[] componentTypes) {
			this.name = name;
			transform = new Transform ();
			components.Add (transform);
			foreach (Type type in componentTypes) {
				components.Add ((Component) Activator.CreateInstance (type));
			}
			foreach (Component component in components) {
				component.gameObject = this;
			}
			level.Add (this);
		}

		public static GameObject Find (string name) {
			return level.Find (delegate (GameObject found) { return found.name == name; });
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T) component;
				}
			}
			return null;
		}

		// Calls the scripts' message method, with the value only when the method takes one.
		public void SendMessage (string methodName, object value) {
			foreach (Component component in components) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (component is MonoBehaviour && method != null && level.Contains (this)) {
					method.Invoke (component, method.GetParameters ().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		// Moves at most maxDistanceDelta; lands on the target itself once the rest is within it.
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 rest = new Vector3 (target.x - current.x, target.y - current.y, target.z - current.z);
			float distance = (float) Math.Sqrt (rest.x * rest.x + rest.y * rest.y + rest.z * rest.z);
			if (distance <= maxDistanceDelta) {
				return target;
			}
			float step = maxDistanceDelta / distance;
			return new Vector3 (current.x + rest.x * step, current.y + rest.y * step, current.z + rest.z * step);
		}

		public static bool operator == (Vector3 a, Vector3 b) {
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Vector3 && this == (Vector3) other;
		}

		public override int GetHashCode () {
			return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode ();
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		string colorName;

		Color (string colorName) {
			this.colorName = colorName;
		}

		public static Color white = new Color ("white");
		public static Color black = new Color ("black");
		public static Color red = new Color ("red");
		public static Color green = new Color ("green");
		public static Color blue = new Color ("blue");
		public static Color yellow = new Color ("yellow");

		public override string ToString () {
			return colorName;
		}
	}

	// Records what OnGUI draws in a frame instead of painting it.
	public static class GUI {
		public static Color color = Color.white;
		public static List<string> drawn = new List<string> ();
		// The start of the clicked button's text; the first button it fits takes the click.
		public static string click;

		// One line for each thing drawn; the lines of its text are joined with " / ".
		static void record (string kind, string text) {
			drawn.Add (kind + " " + text.Trim ('\n').Replace ("\n", " / "));
		}

		public static void Box (Rect position, string text) {
			record ("[box]", text);
		}

		public static void Label (Rect position, string text) {
			record ("[label " + color + "]", text);
		}

		public static bool Button (Rect position, string text) {
			record ("[button]", text);
			if (click == null || !text.StartsWith (click)) {
				return false;
			}
			click = null;
			return true;
		}
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Time {
		public static float deltaTime = 0.02F;
	}

	public static class Application {
		public static string loadedLevelName;
		public static int loadedLevel;
		// The level asked for by LoadLevel, loaded after this frame; -1 when none.
		public static int levelToLoad = -1;

		public static void LoadLevel (int index) {
			levelToLoad = index;
		}

		// There is no browser here: the address is printed.
		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}
	}
}
