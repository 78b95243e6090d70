// Stand-in for the Unity engine: GameObject, its components, activation and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static List<GameObject> s_all = new List<GameObject>();
		internal List<Component> m_components = new List<Component>();
		bool m_active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy { get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			m_components.Add(transform);
			s_all.Add(this);
			foreach (Type t in components)
				if (t != typeof(RectTransform)) AddComponent(t);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in m_components)
				if (c is T t) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			m_components.Add(c);
			if (c is MonoBehaviour mb)
			{
				MonoBehaviour.s_all.Add(mb);
				if (activeInHierarchy && !Engine.s_loading) mb.Activate();
			}
			return c;
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public void SetActive(bool value)
		{
			if (m_active == value) return;
			bool was = activeInHierarchy;
			m_active = value;
			if (was != activeInHierarchy && !Engine.s_loading) Changed(value);
		}

		// OnEnable / OnDisable down the hierarchy, stopping where a call changed the activation again.
		void Changed(bool on)
		{
			foreach (Component c in m_components.ToArray())
			{
				if (activeInHierarchy != on) return;
				if (c is MonoBehaviour mb)
				{
					if (on) mb.Activate();
					else mb.Deactivate();
				}
			}
			foreach (Transform child in transform.m_children.ToArray())
				if (child.gameObject.m_active) child.gameObject.Changed(on);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour mb) mb.Call(methodName, value);
		}

		public static GameObject FindWithTag(string tag)
		{
			return s_all.Find(g => g.activeInHierarchy && g.tag == tag);
		}
	}
}
