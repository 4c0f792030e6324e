// Stand-in for the Unity player: runs the frame loop and reads typed commands (click, press, drag, release, key, hit, focus, wait, show, quit) from a text input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class Player
	{
		// Loads the scene, then runs one command a line until quit, Application.Quit or the end of the input.
		public static void Run(string scene, TextReader input)
		{
			Engine.LoadScene(scene);
			string line;
			while (!Engine.quit && (line = input.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				try { Execute(line); }
				catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) { Console.WriteLine("> " + line + ": " + e.Message); }
			}
		}

		static void Frames(int n) { for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame(); }

		static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static void Execute(string line)
		{
			string[] w = line.Split(new[] { ' ' }, 2);
			string arg = w.Length > 1 ? w[1].Trim() : "";
			switch (w[0])
			{
				case "wait": Frames((int)Math.Round(Num(arg) / Engine.FrameTime)); break;
				case "show": Show(); break;
				case "quit": Engine.quit = true; break;
				case "click": Click(arg); Frames(1); break;
				case "key": Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); Frames(1); break;
				case "press":
				case "drag":
					string[] xy = arg.Split(' ');
					Input.mousePosition = new Vector3(Num(xy[0]), Num(xy[1]), 0);
					if (w[0] == "press") { int button = xy.Length > 2 ? int.Parse(xy[2]) : 0; Input.down[button] = true; Input.held[button] = true; }
					Frames(1);
					break;
				case "release": for (int i = 0; i < 3; i++) if (Input.held[i]) { Input.held[i] = false; Input.up[i] = true; } Frames(1); break;
				case "focus":
					bool focus = arg == "in";
					Engine.SendToAll("OnApplicationFocus", focus);
					Engine.SendToAll("OnApplicationPause", !focus);
					Frames(1);
					break;
				case "hit":
					string[] ab = SplitPaths(arg);
					GameObject a = Find(ab[0]), b = Find(ab[1]);
					if (a != null && b != null) { Hit(a, b); Frames(1); }
					break;
				default: Console.WriteLine("> unknown command: " + line); break;
			}
		}

		static string[] SplitPaths(string arg)
		{
			string[] p = arg.Split(' ');
			if (p.Length != 2) throw new FormatException("hit takes two paths");
			return p;
		}

		internal static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

		// PATH matches the end of an object's hierarchy path; a trailing #N picks one of several.
		static GameObject Find(string path)
		{
			int pick = -1;
			int hash = path.LastIndexOf('#');
			if (hash > 0) { pick = int.Parse(path.Substring(hash + 1)); path = path.Substring(0, hash); }
			List<GameObject> all = Engine.objects.Where(g => !g.destroyed && ("/" + PathOf(g.transform)).EndsWith("/" + path)).ToList();
			List<GameObject> found = all.Where(g => g.activeInHierarchy).ToList();
			if (found.Count == 0) found = all.Where(g => !InPrefab(g)).ToList();
			if (found.Count == 0) { Console.WriteLine("> no object matches " + path); return null; }
			if (pick >= 0) return pick < found.Count ? found[pick] : null;
			if (found.Count == 1) return found[0];
			Console.WriteLine("> " + found.Count + " objects match " + path + ":");
			for (int i = 0; i < found.Count; i++) Console.WriteLine(">   #" + i + " " + PathOf(found[i].transform));
			return null;
		}

		// Prefabs are kept under an inactive root holder, so they never run and are never a target.
		static bool InPrefab(GameObject g) { return !g.transform.root.gameObject.activeSelf; }

		static string Blocked(GameObject g)
		{
			if (!g.activeInHierarchy) return "inactive";
			for (Transform t = g.transform; t != null; t = t.parent)
				foreach (CanvasGroup cg in t.GetComponents<CanvasGroup>())
					if (cg.enabled && (!cg.interactable || !cg.blocksRaycasts)) return "blocked by " + PathOf(t);
			UI.Button button = g.GetComponentInParent<UI.Button>();
			if (button != null && (!button.interactable || !button.enabled)) return "not interactable";
			return null;
		}

		static void Click(string path)
		{
			if (GUI.drawn.Contains(path)) { GUI.clicked = path; return; }
			GameObject g = Find(path);
			if (g == null) return;
			string why = Blocked(g);
			if (why != null) { Console.WriteLine("> click " + path + " refused: " + why); return; }
			for (Transform t = g.transform; t != null; t = t.parent)
			{
				IPointerClickHandler[] handlers = t.GetComponents<IPointerClickHandler>();
				if (handlers.Length == 0) continue;
				PointerEventData e = new PointerEventData { position = Input.mousePosition, pointerPress = t.gameObject };
				foreach (IPointerClickHandler h in handlers)
					try { h.OnPointerClick(e); } catch (Exception ex) { Debug.LogException(ex); }
				return;
			}
			bool any = false;
			foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>())
				if (mb.enabled && Engine.Has(mb, "OnMouseDown")) { any = true; Engine.Send(mb, "OnMouseDown"); }
			if (!any) Console.WriteLine("> nothing to click on " + path);
		}

		static void Hit(GameObject a, GameObject b)
		{
			Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
			if ((ca != null && ca.isTrigger) || (cb != null && cb.isTrigger))
			{
				foreach (MonoBehaviour mb in a.GetComponents<MonoBehaviour>()) Engine.Send(mb, "OnTriggerEnter2D", cb);
				foreach (MonoBehaviour mb in b.GetComponents<MonoBehaviour>()) Engine.Send(mb, "OnTriggerEnter2D", ca);
				return;
			}
			Vector2 point = (a.transform.position + b.transform.position) / 2f;
			Rigidbody2D ra = a.GetComponent<Rigidbody2D>(), rb = b.GetComponent<Rigidbody2D>();
			Vector2 va = ra != null ? ra.velocity : Vector2.zero, vb = rb != null ? rb.velocity : Vector2.zero;
			foreach (MonoBehaviour mb in a.GetComponents<MonoBehaviour>()) Engine.Send(mb, "OnCollisionEnter2D", Contact(b, cb, ca, point, vb - va));
			foreach (MonoBehaviour mb in b.GetComponents<MonoBehaviour>()) Engine.Send(mb, "OnCollisionEnter2D", Contact(a, ca, cb, point, va - vb));
		}

		static Collision2D Contact(GameObject other, Collider2D otherCollider, Collider2D own, Vector2 point, Vector2 relative)
		{
			return new Collision2D { gameObject = other, collider = otherCollider, otherCollider = own, relativeVelocity = relative, contacts = new[] { new ContactPoint2D { point = point } } };
		}

		// The renderer's stand-in: every visible text, and the IMGUI labels drawn last frame.
		static void Show()
		{
			foreach (GameObject g in Engine.objects.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy || !Visible(g)) continue;
				foreach (Component c in g.components)
				{
					string text = c is TMPro.TMP_Text t && t.enabled ? t.text : c is UI.Text u && u.enabled ? u.text : c is TextMesh m ? m.text : null;
					if (text != null) Console.WriteLine(PathOf(g.transform) + " = " + text);
				}
			}
			foreach (string label in GUI.drawn) Console.WriteLine("GUI = " + label);
			Console.Out.Flush();
		}

		static bool Visible(GameObject g)
		{
			for (Transform t = g.transform; t != null; t = t.parent)
				foreach (CanvasGroup cg in t.GetComponents<CanvasGroup>())
					if (cg.alpha <= 0f) return false;
			return true;
		}
	}
}
