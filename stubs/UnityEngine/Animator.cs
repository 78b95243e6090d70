// Stand-in for the Unity engine: Animator parameters and state, with no clips played. The host registers the
// event that an animation clip raises for a trigger; SetTrigger sends it to the animator's object.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int shortNameHash { get; internal set; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
		List<(string trigger, string method, int arg)> m_events = new List<(string, string, int)>();
		int m_state;

		public bool applyRootMotion;

		public void AddEvent(string trigger, string method, int arg) { m_events.Add((trigger, method, arg)); }

		public void SetTrigger(string name)
		{
			if (!enabled || !gameObject.activeInHierarchy) return;
			m_state = name.GetHashCode();
			foreach (var e in m_events.ToArray())
				if (e.trigger == name) gameObject.SendMessage(e.method, e.arg);
		}

		// A trigger is taken as soon as it is set, so there is none left to reset.
		public void ResetTrigger(string name)
		{
		}

		public void SetBool(string name, bool value) { m_bools[name] = value; }

		public bool GetBool(string name) { return m_bools.TryGetValue(name, out bool value) && value; }

		public void Play(int stateNameHash, int layer, float normalizedTime) { m_state = stateNameHash; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { shortNameHash = m_state }; }
	}
}
