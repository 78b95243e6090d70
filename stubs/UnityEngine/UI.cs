// Stand-in for the Unity engine: the UI components that the scripts set, and buttons that the host presses.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Outline : Behaviour
	{
	}

	public class Slider : Behaviour
	{
		float m_value, m_maxValue = 1f;

		public float maxValue
		{
			get { return m_maxValue; }
			set { m_maxValue = value; this.value = m_value; }
		}

		public float value
		{
			get { return m_value; }
			// The lower bound is always 0 in this stub, unlike Unity's Slider, whose minValue can
			// be set.
			set { m_value = Mathf.Max(0f, Mathf.Min(m_maxValue, value)); }
		}
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			List<Action> m_calls = new List<Action>();

			public void AddListener(Action call) { m_calls.Add(call); }

			public void Invoke()
			{
				foreach (Action call in m_calls) call();
			}
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
