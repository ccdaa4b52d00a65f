// Stand-in for the Unity engine's player loop: the host registers a builder per scene and runs the
// frames; here Awake, Start, the frame messages and coroutines are called on the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
		internal static string activeScene = "", pendingScene;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;

		/// <summary>
		/// Every object of the scene, active or not.
		/// </summary>
		public static IReadOnlyList<GameObject> Objects => objects;

		public static IReadOnlyDictionary<string, object> Prefs => prefs;

		public static void Register(string scene, Action build) => builders[scene] = build;

		/// <summary>
		/// Drops the scene's objects and coroutines and builds the named scene; then Awake and Start
		/// run for what is active.
		/// </summary>
		public static void Load(string scene)
		{
			pendingScene = null;
			if (!builders.TryGetValue(scene, out Action build))
			{
				Debug.Log("Scene '" + scene + "' couldn't be loaded: no scene of that name.");
				return;
			}
			objects.Clear();
			routines.Clear();
			activeScene = scene;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject o in objects.ToList())
			{
				Awaken(o);
			}
			StartPending();
		}

		/// <summary>
		/// One frame: FixedUpdate, Update, coroutines, LateUpdate, OnAnimatorIK; a scene asked for
		/// is loaded at its end.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			StartPending();
			List<MonoBehaviour> live = Live();
			Send(live, "FixedUpdate");
			Send(live, "Update");
			foreach (Routine r in routines.ToList())
			{
				if (!r.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(r);
					continue;
				}
				r.wait -= Time.deltaTime;
				if (r.wait <= 0)
				{
					Step(r);
				}
			}
			Send(live, "LateUpdate");
			Send(live.Where(b => b.GetComponent<Animator>() != null).ToList(), "OnAnimatorIK");
			EndOfFrame();
		}

		public static void EndOfFrame()
		{
			if (pendingScene != null)
			{
				Load(pendingScene);
			}
		}

		/// <summary>
		/// Prints a script's exception, as the console would; the frame goes on.
		/// </summary>
		public static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
			{
				e = e.InnerException;
			}
			string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
			Console.WriteLine(e.GetType().Name + ": " + e.Message + (where == null ? "" : "\n  " + where));
		}

		/// <summary>
		/// Calls the method on each component of the object that has it; false when none has.
		/// </summary>
		public static bool Send(GameObject target, string method, object value)
		{
			bool received = false;
			foreach (Component c in target.components.ToList())
			{
				received |= Call(c, method, value);
			}
			return received;
		}

		internal static void Awaken(GameObject o)
		{
			if (building || !o.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in o.components.ToList().Where(c => c is MonoBehaviour && !c.awoken))
			{
				c.awoken = true;
				Call(c, "Awake", null);
			}
			foreach (Transform child in o.transform)
			{
				Awaken(child.gameObject);
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (more)
			{
				r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
			}
			else
			{
				routines.Remove(r);
			}
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void StartPending()
		{
			List<MonoBehaviour> waiting;
			while ((waiting = Live().Where(b => b.enabled && !b.started).ToList()).Count > 0)
			{
				foreach (MonoBehaviour b in waiting)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
		}

		static void Send(List<MonoBehaviour> behaviours, string method)
		{
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.enabled && b.gameObject.activeInHierarchy)
				{
					Call(b, method, null);
				}
			}
		}

		static bool Call(Component c, string name, object value)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				methods[(type, name)] = method;
			}
			if (method == null)
			{
				return false;
			}
			ParameterInfo[] parameters = method.GetParameters();
			try
			{
				method.Invoke(c, parameters.Length == 0 ? null : new[] { Convert(value, parameters[0].ParameterType) });
			}
			catch (Exception e)
			{
				Report(e);
			}
			return true;
		}

		static object Convert(object value, Type type)
		{
			return value == null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
