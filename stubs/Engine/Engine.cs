// Stand-in for the Unity engine's runtime: object registry, message calls by name, Instantiate, the frame loop and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly HashSet<GameObject> keep = new HashSet<GameObject>();
		static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Action pendingLoad;
		internal static bool building, quit;
		static float fixedSteps;

		internal static void Register(GameObject g) { objects.Add(g); }

		static IEnumerable<GameObject> Subtree(GameObject g)
		{
			yield return g;
			foreach (Transform c in g.transform.children.ToArray())
				foreach (GameObject d in Subtree(c.gameObject)) yield return d;
		}

		// Called after a change that may switch activeInHierarchy for g's subtree.
		internal static void ActivationChanged(GameObject g, bool wasActive)
		{
			if (building || g.destroyed) return;
			bool now = g.activeInHierarchy;
			if (now == wasActive) return;
			if (now) Activate(g);
			else foreach (GameObject d in Subtree(g).Where(d => d.active).ToList()) Deactivate(d);
		}

		static void Activate(GameObject root)
		{
			foreach (GameObject g in Subtree(root).ToList())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray()) Awaken(c);
			}
		}

		static void Awaken(Component c)
		{
			// A particle system plays when its object starts (play on awake).
			if (c is ParticleSystem ps && !ps.destroyed && ps.gameObject.activeInHierarchy && !ps.isPlaying) ps.Play();
			if (!(c is MonoBehaviour mb) || mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
			if (mb.enabled && !mb.onEnabled && mb.gameObject.activeInHierarchy) { mb.onEnabled = true; Send(mb, "OnEnable"); }
		}

		static void Deactivate(GameObject g)
		{
			StopCoroutines(g);
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour mb && mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
		}

		internal static void ComponentAdded(Component c) { if (!building) Awaken(c); }

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (building || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabled) Awaken(mb);
			else if (mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
		}

		internal static void StopCoroutines(object owner)
		{
			foreach (Coroutine c in coroutines)
				if ((object)c.owner == owner || (object)c.owner.gameObject == owner) c.done = true;
		}

		// ---- messages by name: the most derived declaration, whatever its access ----
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Find(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
			for (Type k = t; m == null && k != null && k != typeof(MonoBehaviour) && k != typeof(ScriptableObject); k = k.BaseType)
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[(t, name)] = m;
		}

		internal static bool Has(object target, string name) { return Find(target.GetType(), name) != null; }

		internal static void Send(object target, string name, params object[] args)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		internal static void Call(MonoBehaviour mb, string name) { Send(mb, name); }

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed && mb.enabled && mb.awoken && g.activeInHierarchy) yield return mb;
			}
		}

		internal static void SendToAll(string name, params object[] args)
		{
			foreach (MonoBehaviour mb in Running().ToList()) Send(mb, name, args);
		}

		internal static IEnumerable<Object> FindActive(Type t)
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				if (t.IsInstanceOfType(g)) yield return g;
				foreach (Component c in g.components)
					if (!c.destroyed && t.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) yield return c;
			}
		}

		// ---- destroy, at the end of the frame ----
		internal static void Destroy(Object o) { if (!ReferenceEquals(o, null) && !o.destroyed && !toDestroy.Contains(o)) toDestroy.Add(o); }

		internal static void FlushDestroys()
		{
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (o.destroyed) continue;
				if (o is GameObject g) DestroyObject(g);
				else if (o is Component c) DestroyComponent(c);
				else o.destroyed = true;
			}
		}

		static void DestroyObject(GameObject g)
		{
			if (g.activeInHierarchy) foreach (GameObject d in Subtree(g).ToList()) if (d.activeInHierarchy) Deactivate(d);
			foreach (GameObject d in Subtree(g).ToList())
			{
				foreach (Component c in d.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, "OnDestroy");
				foreach (Component c in d.components) c.destroyed = true;
				d.destroyed = true;
				objects.Remove(d);
				keep.Remove(d);
			}
			if (g.transform.parentTransform != null) g.transform.parentTransform.children.Remove(g.transform);
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				StopCoroutines(mb);
				if (mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
				if (mb.awoken) Send(mb, "OnDestroy");
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		internal static void DontDestroy(Object o)
		{
			GameObject g = o is Component c ? c.gameObject : o as GameObject;
			if (g != null) keep.Add(g.transform.root.gameObject);
		}

		internal static void Schedule(float delay, Action a) { timers.Add(new KeyValuePair<float, Action>(Time.time + delay, a)); }

		// ---- Instantiate: clone the hierarchy, remapping references inside it ----
		internal static Object Clone(Object original)
		{
			if (original is ScriptableObject so)
			{
				ScriptableObject copy = (ScriptableObject)Activator.CreateInstance(so.GetType());
				CopyFields(so, copy, new Dictionary<Object, Object>());
				copy.name = so.name + "(Clone)";
				return copy;
			}
			GameObject root = original is Component oc ? oc.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject clone = CloneTree(root, null, map);
			foreach (KeyValuePair<Object, Object> p in map.ToList())
				if (p.Key is Component src) CopyFields(src, (Component)p.Value, map);
			clone.name = root.name + "(Clone)";
			building = wasBuilding;
			if (!building && clone.activeInHierarchy) Activate(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name);
			g.active = src.active;
			map[src] = g;
			map[src.transform] = g.transform;
			if (parent != null) g.transform.SetParent(parent, false);
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				g.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static bool Serialized(FieldInfo f, bool engineType)
		{
			if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) return false;
			if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			return engineType || f.IsPublic || f.IsDefined(typeof(SerializeField));
		}

		static readonly Assembly engineAssembly = typeof(Engine).Assembly;

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
			for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, t.Assembly == engineAssembly))
						f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) list.Add(CopyValue(e, map));
				return list;
			}
			if (t.IsValueType && t.Assembly == engineAssembly) return v;
			if (!t.IsDefined(typeof(SerializableAttribute), false) || t.GetConstructor(Type.EmptyTypes) == null) return t.IsValueType ? v : null;
			object obj = Activator.CreateInstance(t);
			for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, false)) f.SetValue(obj, CopyValue(f.GetValue(v), map));
			return obj;
		}

		// ---- scenes ----
		internal static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action builder)) throw new ArgumentException("Scene '" + name + "' couldn't be loaded: it is not registered.");
			foreach (GameObject g in objects.ToList())
				if (g.transform.parent == null && !keep.Contains(g) && !g.destroyed) Destroy(g);
			FlushDestroys();
			int first = objects.Count;
			building = true;
			try { builder(); }
			finally { building = false; }
			foreach (GameObject g in objects.Skip(first).ToList())
				if (!g.destroyed && g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Awaken(c);
			int index = scenes.Keys.ToList().IndexOf(name);
			SendToAll("OnLevelWasLoaded", index);
		}

		// ---- the frame loop ----
		internal const float FrameTime = 0.02f;
		// The DOTween stand-in's step, run once a frame after the coroutines.
		static readonly MethodInfo tweens = typeof(Engine).Assembly.GetType("DG.Tweening.DOTween")?.GetMethod("ManualUpdate");

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in Running().Where(m => !m.started).OrderBy(m => m.GetType().GetCustomAttribute<DefaultExecutionOrder>()?.order ?? 0).ToList())
				if (!mb.started && mb.isActiveAndEnabled) { mb.started = true; Send(mb, "Start"); }
		}

		static void StepCoroutines(Coroutine.Phase phase)
		{
			foreach (Coroutine c in coroutines.ToArray()) c.Step(phase);
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Frame()
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = FrameTime;
			Time.unscaledTime += FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			fixedSteps += Time.timeScale;
			while (fixedSteps >= 0.999f)
			{
				fixedSteps -= 1f;
				float dt = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Running().ToList()) Send(mb, "FixedUpdate");
				foreach (Rigidbody2D rb in FindActive(typeof(Rigidbody2D)).Cast<Rigidbody2D>().ToList()) rb.Step(Time.fixedDeltaTime);
				StepCoroutines(Coroutine.Phase.Fixed);
				Time.deltaTime = dt;
			}
			RunStarts();
			foreach (MonoBehaviour mb in Running().ToList()) Send(mb, "Update");
			StepCoroutines(Coroutine.Phase.Update);
			foreach (KeyValuePair<float, Action> t in timers.Where(t => Time.time >= t.Key - 1e-4f).ToList())
			{
				timers.Remove(t);
				try { t.Value(); } catch (Exception e) { Debug.LogException(e); }
			}
			try { tweens?.Invoke(null, new object[] { Time.deltaTime, Time.unscaledDeltaTime }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in Running().ToList()) Send(mb, "OnGUI");
			GUI.EndFrame();
			foreach (MonoBehaviour mb in Running().Where(m => m.GetComponent<Camera>() != null).ToList())
				if (Has(mb, "OnRenderImage")) Send(mb, "OnRenderImage", new RenderTexture(Screen.width, Screen.height), null);
			StepCoroutines(Coroutine.Phase.EndOfFrame);
			FlushDestroys();
			if (pendingLoad != null)
			{
				Action load = pendingLoad;
				pendingLoad = null;
				load();
			}
			Input.EndFrame();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The host registers each scene's builder, which creates the scene's objects as the scene file would.
		public static void Register(string name, Action builder) { Engine.scenes[name] = builder; }
		public static AsyncOperation LoadSceneAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			op.StartLoading(name);
			return op;
		}
	}
}

namespace UnityEngine
{
	public class AsyncOperation : CustomYieldInstruction
	{
		public bool allowSceneActivation = true;
		public float progress { get; private set; }
		public bool isDone { get; private set; }
		public override bool keepWaiting { get { return !isDone; } }

		internal void StartLoading(string scene)
		{
			if (!Engine.scenes.ContainsKey(scene)) throw new ArgumentException("Scene '" + scene + "' couldn't be loaded: it is not registered.");
			Engine.Schedule(0f, () => Advance(scene));
		}

		void Advance(string scene)
		{
			if (progress < 0.9f) progress = Mathf.Min(0.9f, progress + 0.3f);
			else if (allowSceneActivation)
			{
				Engine.pendingLoad = () => { Engine.LoadScene(scene); progress = 1f; Engine.Schedule(0f, () => isDone = true); };
				return;
			}
			Engine.Schedule(0f, () => Advance(scene));
		}
	}
}
