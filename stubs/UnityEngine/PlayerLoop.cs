// Stand-in for Unity's player loop (Awake/Start/Update/coroutines/OnGUI), plus the host API that drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal long lastFrame;      // frame in which it last ran
		internal double resumeAt;     // game time a WaitForSeconds waits for
		internal Coroutine waitFor;   // `yield return StartCoroutine(...)`
	}

	// GuiItem (what OnGUI drew, for PlayerLoop.Drawn) is defined with GUI in GUI.cs.

	public static class PlayerLoop
	{
		public static readonly List<string> Lines = new List<string>();
		public static bool Echo = true;
		public static float DeltaTime = 0.02f;
		public static List<GuiItem> Drawn = new List<GuiItem>();
		public static List<GameObject> Objects = new List<GameObject>();

		internal static double clock;    // game time in seconds
		static long frame;
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();    // creation order
		static List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static bool removed;

		public static void Print(string line)
		{
			Lines.Add(line);
			if (Echo) Console.Out.WriteLine(line);
		}

		public static void Reset(string dataPath)
		{
			foreach (GameObject go in Objects.ToArray())
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			Objects.Clear();
			behaviours.Clear();
			pendingAwake.Clear();
			pendingStart.Clear();
			coroutines.Clear();
			loading = false;
			clock = 0;
			frame = 0;
			Input.Reset();
			GUI.Reset();
			Resources.Reset();
			Drawn.Clear();
			Lines.Clear();
			Screen.width = 768;
			Screen.height = 1024;
			dataPath = Path.GetFullPath(dataPath);
			Directory.CreateDirectory(dataPath);
			Application.persistentDataPath = dataPath;
			// Application.dataPath here is just the parent folder of persistentDataPath, unlike
			// Unity, where the engine sets each of the two paths for the platform.
			Application.dataPath = Path.GetDirectoryName(dataPath.TrimEnd(Path.DirectorySeparatorChar)) ?? dataPath;
			PlayerPrefs.Load(dataPath);
		}

		static bool loading;
		// While true, AddComponent does not call Awake; turning it off calls the pending Awakes in creation order.
		public static bool Loading
		{
			set
			{
				loading = value;
				if (value) return;
				List<MonoBehaviour> list = pendingAwake;
				pendingAwake = new List<MonoBehaviour>();
				foreach (MonoBehaviour mb in list)
					if (!mb.destroyed) Awake(mb);
			}
		}

		public static void Frame()
		{
			// Start, for components not yet started (those added during this frame wait for the next).
			if (pendingStart.Count > 0)
			{
				List<MonoBehaviour> list = pendingStart, keep = new List<MonoBehaviour>();
				pendingStart = new List<MonoBehaviour>();
				foreach (MonoBehaviour mb in list)
				{
					if (mb.destroyed) continue;
					if (!mb.awoken) { keep.Add(mb); continue; }
					mb.started = true;
					Run(mb, HooksOf(mb.GetType()).Start);
				}
				keep.AddRange(pendingStart);
				pendingStart = keep;
			}
			int n = behaviours.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour mb = behaviours[i];
				// FixedUpdate runs exactly once per Frame here, before Update, whatever DeltaTime
				// is; Unity instead runs it on its own fixed timestep, so it may run several times
				// or not at all in one rendered frame.
				if (mb.fixedUpdate != null && mb.started && !mb.destroyed) Run(mb.fixedUpdate);
			}
			n = behaviours.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour mb = behaviours[i];
				if (mb.update != null && mb.started && !mb.destroyed) Run(mb.update);
			}
			n = coroutines.Count;
			for (int i = 0; i < n; i++)
			{
				Coroutine co = coroutines[i];
				if (co.done) continue;
				if (co.owner.destroyed) { co.done = true; continue; }
				if (co.lastFrame == frame || (co.waitFor != null && !co.waitFor.done) || clock + 1e-4 < co.resumeAt) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done);
			GUI.BeginFrame();
			n = behaviours.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour mb = behaviours[i];
				if (mb.onGUI == null || !mb.started || mb.destroyed) continue;
				GUI.BeginComponent(mb);
				Run(mb.onGUI);
			}
			GUI.EndFrame();
			clock += DeltaTime;
			frame++;
			Input.EndFrame();
			if (removed) { behaviours.RemoveAll(b => b.destroyed); removed = false; }
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static void Wait(float seconds) { Frames((int)Math.Ceiling(seconds / DeltaTime - 1e-4)); }

		public static void MouseDown(float guiX, float guiY) { Input.Press(guiX, guiY); }
		public static void MouseMove(float guiX, float guiY) { Input.Move(guiX, guiY); }
		public static void MouseUp(float guiX, float guiY) { Input.Release(guiX, guiY); }
		public static void KeyUp(KeyCode key) { Input.Key(key); }

		public static void Broadcast(string method, object arg)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed) Call(mb, method, true, arg);
		}

		// ---- engine side ----

		internal static void Added(MonoBehaviour mb)
		{
			Hooks h = HooksOf(mb.GetType());
			mb.update = Bind(mb, h.Update);
			mb.fixedUpdate = Bind(mb, h.FixedUpdate);
			mb.onGUI = Bind(mb, h.OnGUI);
			behaviours.Add(mb);
			pendingStart.Add(mb);
			if (loading) pendingAwake.Add(mb);
			else Awake(mb);
		}
		internal static void Removed() { removed = true; }

		static void Awake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Run(mb, HooksOf(mb.GetType()).Awake);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);    // runs at once up to its first yield, as in Unity
			return co;
		}

		static void Step(Coroutine co)
		{
			co.lastFrame = frame;
			co.waitFor = null;
			co.resumeAt = 0;
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e) { Report(e); co.done = true; return; }
			object current = co.routine.Current;
			if (current is WaitForSeconds w) co.resumeAt = clock + w.seconds;
			else if (current is Coroutine c) co.waitFor = c;
			// null or anything else: the next frame
		}

		// SendMessage / Broadcast: calls the named method if the component has one; false when it has none.
		internal static bool Call(MonoBehaviour mb, string method, bool hasArg, object arg)
		{
			MethodInfo m = Find(mb.GetType(), method, hasArg ? 1 : 0);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				if (i == 0 && hasArg) args[i] = arg;
				else if (ps[i].IsOptional) args[i] = Type.Missing;
				else args[i] = ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
			}
			try
			{
				object result = m.Invoke(mb, args);
				if (result is IEnumerator routine) StartCoroutine(mb, routine);
			}
			catch (Exception e) { Report(e); }
			return true;
		}

		// Method lookup by name, public or private, walking up to MonoBehaviour; cached per type.
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static MethodInfo Find(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Declared))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					if (m.GetParameters().Length == argCount) { found = m; break; }
					if (found == null) found = m;
				}
			methods[key] = found;
			return found;
		}

		sealed class Hooks { public MethodInfo Awake, Start, Update, FixedUpdate, OnGUI; }
		static readonly Dictionary<Type, Hooks> hooks = new Dictionary<Type, Hooks>();
		static Hooks HooksOf(Type type)
		{
			if (hooks.TryGetValue(type, out Hooks h)) return h;
			h = new Hooks { Awake = Hook(type, "Awake"), Start = Hook(type, "Start"), Update = Hook(type, "Update"),
				FixedUpdate = Hook(type, "FixedUpdate"), OnGUI = Hook(type, "OnGUI") };
			hooks[type] = h;
			return h;
		}
		static MethodInfo Hook(Type type, string name)
		{
			MethodInfo m = Find(type, name, 0);
			return m != null && m.GetParameters().Length == 0 ? m : null;
		}
		static Action Bind(MonoBehaviour mb, MethodInfo m)
		{
			if (m == null) return null;
			if (m.ReturnType == typeof(void)) return (Action)m.CreateDelegate(typeof(Action), mb);
			return () => { if (m.Invoke(mb, null) is IEnumerator r) StartCoroutine(mb, r); };
		}

		// Awake and Start run rarely: plain reflection; an IEnumerator Start becomes a coroutine.
		static void Run(MonoBehaviour mb, MethodInfo m)
		{
			if (m == null) return;
			try
			{
				if (m.Invoke(mb, null) is IEnumerator r) StartCoroutine(mb, r);
			}
			catch (Exception e) { Report(e); }
		}
		static void Run(Action a)
		{
			try { a(); }
			catch (Exception e) { Report(e); }
		}

		// Like Unity, an exception in a game method is logged and the loop goes on.
		internal static void Report(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Print("[log] EXCEPTION " + e.GetType().Name + ": " + e.Message);
			string[] stack = (e.StackTrace ?? "").Split('\n');
			// At most three stack lines are printed, stopping at the first blank line or loop or
			// reflection frame, unlike Unity's log, which keeps the whole stack trace.
			for (int i = 0; i < stack.Length && i < 3; i++)
			{
				string line = stack[i].Trim();
				if (line.Length == 0 || line.Contains("UnityEngine.PlayerLoop.") || line.Contains("System.Reflection.")) break;    // the loop's own frames
				Print("[log]   " + line);
			}
		}
	}
}
