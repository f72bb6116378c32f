// Stand-in for the Unity engine (UnityEngine): no renderer, physics, audio or device. Only the
// members the game's scripts call, run as Unity runs them: messages found by name, activation,
// coroutines and a frame loop that the host (example/) drives through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a GameObject can be copied here: any other Object fails the cast, and the rotation
		/// argument is ignored. Unity also accepts a component, cloning its whole GameObject, and
		/// applies the rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone((GameObject)original);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.SetActive(((GameObject)original).activeSelf);
			return copy;
		}

		/// <summary>
		/// The object leaves the scene at once and a component passed here is ignored, while Unity
		/// also destroys components and removes objects at the end of the frame; here at most
		/// OnDisable is sent, never OnDestroy.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
				Engine.Remove(go);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.Activation(this, value);
		}

		internal T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = Attach(new T());
			if (activeInHierarchy && component is MonoBehaviour mb)
				Engine.Wake(mb);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T[] GetComponentsInChildren<T>() =>
			Engine.Tree(this).Where(go => go == this || go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();

		/// <summary>
		/// A message that no script on the object has is dropped silently, where Unity by default
		/// logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
				Engine.Send(mb, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		/// <summary>
		/// Fields are copied shallowly, so a reference to another object inside the original still
		/// points into the original, where Unity points it at the matching copy.
		/// </summary>
		internal virtual Component CloneTo(GameObject go) => go.Attach((Component)MemberwiseClone());
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		internal override Component CloneTo(GameObject go)
		{
			MonoBehaviour mb = (MonoBehaviour)base.CloneTo(go);
			mb.awake = mb.started = false;
			return mb;
		}

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Send(this, methodName));

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Advance(c);
			return c;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Engine.Send(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal double until;
		internal bool endOfFrame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	/// <summary>
	/// Positions and turns about the vertical axis, relative to the parent.
	/// </summary>
	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal float localYaw;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				float yaw = Yaw;
				SetParent(value);
				position = world;
				localYaw = yaw - (value?.Yaw ?? 0);
			}
		}

		/// <summary>Links the parent and keeps the local position and turn.</summary>
		internal void SetParent(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}

		float Yaw => (parentTransform?.Yaw ?? 0) + localYaw;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + Turn(parentTransform.Yaw, localPosition);
			set => localPosition = parentTransform == null ? value : Turn(-parentTransform.Yaw, value - parentTransform.position);
		}

		public Vector3 eulerAngles => new Vector3(0, ((Yaw % 360) + 360) % 360, 0);

		public Vector3 up => Vector3.up;

		public void Translate(Vector3 translation) => position = position + Turn(Yaw, translation);

		/// <summary>
		/// Only the y angle is applied; Unity also turns about x and z.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) => localYaw += yAngle;

		/// <summary>
		/// The axis is ignored and the turn is always about the vertical, unlike Unity.
		/// </summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			position = point + Turn(angle, position - point);
			localYaw += angle;
		}

		static Vector3 Turn(float degrees, Vector3 v)
		{
			double r = degrees * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(r) + v.z * Math.Sin(r)), v.y, (float)(-v.x * Math.Sin(r) + v.z * Math.Cos(r)));
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed) => random = new System.Random(seed);

		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);

		/// <summary>Both ends are included.</summary>
		public static float Range(float min, float max) => min + (max - min) * random.Next(int.MaxValue) / (float)(int.MaxValue - 1);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public enum KeyCode { Space }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size, where Unity reports the actual screen or window.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public static class Application
	{
		/// <summary>PERSISTENT_DATA_PATH points it elsewhere.</summary>
		public static string persistentDataPath =>
			Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in");

		public static void LoadLevel(string name) => Engine.levelToLoad = name;

		public static void OpenURL(string url) => Console.WriteLine("open url: " + url);

		public static void Quit() => Engine.quit = true;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		internal override Component CloneTo(GameObject go)
		{
			Animator copy = (Animator)base.CloneTo(go);
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

		public override string ToString() => string.Join(" ", bools.Where(b => b.Value).Select(b => b.Key));
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public bool playOnAwake = true;
		public AudioClip clip;
		public float volume = 1;
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		/// <summary>
		/// Empty: the texture's pixels are never filled, where Unity copies them from the screen.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	/// <summary>
	/// The host's side: the scene's objects, the frame loop and key presses.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;
		static double time;

		/// <summary>The scene's name that Application.LoadLevel asked for, until the host loads it.</summary>
		public static string levelToLoad;
		public static bool quit;

		public static IEnumerable<GameObject> Objects => objects;

		public static GameObject Find(string name) => objects.FirstOrDefault(go => go.name == name);

		public static void PressKey(KeyCode key) => keysPressed.Add(key);

		/// <summary>Unloads every object, as a scene change does.</summary>
		public static void Clear()
		{
			foreach (GameObject go in objects.Where(go => go.transform.parent == null).ToList())
				Remove(go);
			objects.Clear();
			coroutines.Clear();
		}

		/// <summary>
		/// No FixedUpdate, physics step or OnGUI runs in a frame, unlike Unity; contacts arise only
		/// when the host sends them.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			frame++;
			time += deltaTime;
			Time.deltaTime = deltaTime;
			keysDown = keysPressed;
			keysPressed = new HashSet<KeyCode>();
			List<MonoBehaviour> live = Live().ToList();
			foreach (MonoBehaviour mb in live.Where(mb => !mb.started && Running(mb)))
			{
				mb.started = true;
				Send(mb, "Start");
			}
			foreach (MonoBehaviour mb in live.Where(Running))
				Send(mb, "Update");
			Step(false);
			foreach (MonoBehaviour mb in live.Where(Running))
				Send(mb, "LateUpdate");
			Step(true);
		}

		static IEnumerable<MonoBehaviour> Live() => objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>());

		static bool Running(MonoBehaviour mb) => mb.enabled && mb.gameObject.activeInHierarchy && objects.Contains(mb.gameObject);

		static void Step(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.Where(c => c.endOfFrame == endOfFrame && (endOfFrame || c.frame < frame) && time >= c.until).ToList())
				if (coroutines.Contains(c))
					Advance(c);
		}

		internal static void Advance(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				coroutines.Remove(c);
				return;
			}
			c.frame = frame;
			c.endOfFrame = c.routine.Current is WaitForEndOfFrame;
			c.until = c.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
		}

		internal static IEnumerable<GameObject> Tree(GameObject go) =>
			new[] { go }.Concat(go.transform.children.ToList().SelectMany(child => Tree(child.gameObject)));

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awake)
			{
				mb.awake = true;
				Send(mb, "Awake");
			}
			Send(mb, "OnEnable");
		}

		/// <summary>Runs Awake/OnEnable or OnDisable down the part of the tree that changed.</summary>
		internal static void Activation(GameObject go, bool on)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (on)
					Wake(mb);
				else
				{
					Send(mb, "OnDisable");
					coroutines.RemoveAll(c => c.owner == mb);
				}
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.active)
					Activation(child.gameObject, on);
		}

		internal static GameObject Clone(GameObject original)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = false };
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localYaw = original.transform.localYaw;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
				c.CloneTo(copy);
			foreach (Transform child in original.transform.children)
			{
				GameObject childCopy = Clone(child.gameObject);
				childCopy.transform.SetParent(copy.transform);
				childCopy.active = child.gameObject.active;
			}
			return copy;
		}

		internal static void Remove(GameObject go)
		{
			if (go.activeInHierarchy)
				Activation(go, false);
			go.transform.parent = null;
			foreach (GameObject part in Tree(go).ToList())
				objects.Remove(part);
		}

		/// <summary>Calls a message by name, private or public, when the script has it.</summary>
		public static object Send(MonoBehaviour mb, string methodName, params object[] args)
		{
			Type type = mb.GetType();
			if (!methods.TryGetValue((type, methodName), out MethodInfo method))
				methods[(type, methodName)] = method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			return method.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
		}
	}
}
