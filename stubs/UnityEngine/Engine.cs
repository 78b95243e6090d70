// Stand-in for the Unity engine: the host's side of it. The host registers a builder for each scene,
// loads the first one and steps the frames; Application.Quit ends its loop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		static Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		internal static string s_active, s_pending;
		internal static bool s_loading;

		public static int frame { get; private set; }
		public static bool quit { get; internal set; }

		public static void RegisterScene(string name, Action build) { s_scenes[name] = build; }

		// Unloads the scene (OnDestroy for every object that woke), builds the named one, then Awake and OnEnable.
		public static void Load(string name)
		{
			foreach (MonoBehaviour mb in MonoBehaviour.s_all.ToArray())
				if (mb.m_awoken) mb.Call("OnDestroy");
			foreach (GameObject g in GameObject.s_all)
			{
				g.m_destroyed = true;
				foreach (Component c in g.m_components) c.m_destroyed = true;
			}
			GameObject.s_all.Clear();
			MonoBehaviour.s_all.Clear();
			Physics.s_touching.Clear();
			s_pending = null;
			quit = false;
			s_active = name;
			s_loading = true;
			try { s_scenes[name](); }
			finally { s_loading = false; }
			foreach (MonoBehaviour mb in MonoBehaviour.s_all.ToArray())
				if (mb.gameObject.activeInHierarchy) mb.Activate();
		}

		static bool Live(MonoBehaviour mb) { return mb && mb.enabled && mb.m_awoken && mb.gameObject.activeInHierarchy; }

		// One frame: Start for new components, Update, coroutines, physics, then a pending scene load.
		public static void Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			MonoBehaviour[] all = MonoBehaviour.s_all.ToArray();
			foreach (MonoBehaviour mb in all)
				if (Live(mb) && !mb.m_started)
				{
					mb.m_started = true;
					mb.Call("Start");
				}
			foreach (MonoBehaviour mb in all)
				if (Live(mb) && mb.m_started) mb.Call("Update");
			foreach (MonoBehaviour mb in all)
			{
				if (!mb || !mb.gameObject.activeInHierarchy) continue;
				foreach (Coroutine c in mb.m_coroutines.ToArray())
				{
					if (c.m_done || c.m_frame == frame) continue;
					c.m_wait -= c.m_realtime ? seconds : Time.deltaTime;
					if (c.m_wait <= 0.0001f) mb.Resume(c);
				}
				mb.m_coroutines.RemoveAll(c => c.m_done);
			}
			Physics.Step();
			Input.EndFrame();
			if (s_pending != null) Load(s_pending);
		}
	}
}
