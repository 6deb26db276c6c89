// Stand-in for the UI's selectables: Button, Toggle, ToggleGroup and Slider hold their values;
// Button.onClick.Invoke() is how a test taps, Toggle.isOn is how it switches.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		[System.Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		[System.Serializable]
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		bool on;

		/// <summary>
		/// Setting group does not register the toggle with it here, unlike Unity, where the group
		/// setter calls RegisterToggle.
		/// </summary>
		public ToggleGroup group;
		public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

		/// <summary>Switching on turns the group's other toggles off.</summary>
		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value || !value && group != null && !group.allowSwitchOff && group.IsOnlyOn(this))
					return;
				on = value;
				if (value && group != null)
					group.NotifyToggleOn(this);
				onValueChanged.Invoke(value);
			}
		}
	}

	public class ToggleGroup : MonoBehaviour
	{
		readonly System.Collections.Generic.List<Toggle> toggles = new System.Collections.Generic.List<Toggle>();

		public bool allowSwitchOff { get; set; }

		public void RegisterToggle(Toggle toggle)
		{
			if (!toggles.Contains(toggle))
				toggles.Add(toggle);
		}

		internal bool IsOnlyOn(Toggle toggle)
		{
			return toggles.TrueForAll(t => t == toggle || !t.isOn);
		}

		public void NotifyToggleOn(Toggle toggle)
		{
			foreach (Toggle other in toggles.ToArray())
			{
				if (other != toggle && other.isOn)
				{
					bool allow = allowSwitchOff;
					allowSwitchOff = true;
					other.isOn = false;
					allowSwitchOff = allow;
				}
			}
		}
	}

	public class Slider : Selectable
	{
		/// <summary>
		/// Changing the bounds leaves value unclamped here; Unity's Slider clamps value again.
		/// </summary>
		public float minValue { get; set; }
		public float maxValue { get; set; } = 1f;

		float current;

		/// <summary>Kept between minValue and maxValue.</summary>
		public float value
		{
			get { return current; }
			set { current = Mathf.Clamp(value, minValue, maxValue); }
		}
	}

	public class ContentSizeFitter : MonoBehaviour
	{
	}

}
