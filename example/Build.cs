// Helpers for the scene builders: objects, prefabs under an inactive holder, blank art, and the filling of unset component fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Build
{
	static Sprite blank;
	// Art is not part of the project: every sprite is the same blank placeholder.
	public static Sprite Blank { get { return blank ?? (blank = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f))); } }

	public static GameObject Child(Component parent, string name) { return Child(parent.transform, name); }
	public static GameObject Child(Transform parent, string name)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent, false);
		return g;
	}

	// A new object (under parent, if any) holding T, with T's unset fields filled.
	public static T Add<T>(Transform parent, string name) where T : Component { return Fill(Child(parent, name).AddComponent<T>()); }
	public static T Add<T>(Component parent, string name) where T : Component { return Add<T>(parent != null ? parent.transform : null, name); }

	static readonly Dictionary<Type, Component> shared = new Dictionary<Type, Component>();
	// A scene-wide object: Fill points fields of its type at it instead of making a child.
	public static T Share<T>(T c) where T : Component { shared[typeof(T)] = c; return c; }
	public static void Begin() { shared.Clear(); prefabs = null; }

	static Transform prefabs;
	// Prefabs live under an inactive holder, so they never run; their clones are active.
	public static GameObject Prefab(string name)
	{
		if (prefabs == null || !prefabs) { prefabs = new GameObject("Prefabs").transform; prefabs.gameObject.SetActive(false); }
		return Child(prefabs, name);
	}
	public static GameObject Prefab<T>(string name, Action<T> set = null) where T : Component
	{
		GameObject g = Prefab(name);
		T c = Fill(g.AddComponent<T>());
		if (set != null) set(c);
		return g;
	}

	public static T Asset<T>(string name, Action<T> set = null) where T : ScriptableObject
	{
		T a = ScriptableObject.CreateInstance<T>();
		a.name = name;
		if (set != null) set(a);
		return a;
	}

	// Fills each unset serialized field of a component: a component type gets a child object named after
	// the field (filled in turn), a GameObject field gets a child, and art gets the blank placeholder.
	// Prefabs, arrays, data and references to other objects of the scene are set by the builders.
	public static T Fill<T>(T c) where T : Component
	{
		for (Type t = c.GetType(); t != null && t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
				object v = f.GetValue(c);
				if (v is UnityEngine.Object o && o) continue;
				Type ft = f.FieldType;
				if (shared.TryGetValue(ft, out Component s)) f.SetValue(c, s);
				else if (ft == typeof(Sprite)) f.SetValue(c, Blank);
				else if (ft == typeof(Material)) f.SetValue(c, new Material(Shader.Find("Sprites/Default")));
				else if (ft == typeof(Texture) || ft == typeof(Texture2D)) f.SetValue(c, Blank.texture);
				else if (ft == typeof(GameObject) && !f.Name.ToLower().Contains("prefab")) f.SetValue(c, Child(c, f.Name));
				else if (typeof(Transform).IsAssignableFrom(ft)) f.SetValue(c, Child(c, f.Name).transform);
				else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract)
				{
					Component child = Child(c, f.Name).AddComponent(ft);
					f.SetValue(c, child.GetType().Assembly == typeof(MonoBehaviour).Assembly ? child : Fill(child));
				}
			}
		return c;
	}

	public static T[] All<T>(Component root) where T : Component { return root.GetComponentsInChildren<T>(true); }
	public static T Named<T>(Component root, string name) where T : Component { return All<T>(root).First(c => c.name == name); }
}
