// Stand-in for Unity's UI (namespace UnityEngine.UI): the texts, sliders and buttons that src/ and the
// start use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}
	public class Button : Component { }
	public class Slider : Component {
		float current;
		public readonly SliderEvent onValueChanged = new SliderEvent();
		// Setting a different value calls the listeners.
		public float value {
			get => current;
			set {
				if (value != current) {
					current = value;
					onValueChanged.Invoke(value);
				}
			}
		}
	}
	public class SliderEvent {
		readonly List<Action<float>> listeners = new List<Action<float>>();
		public void AddListener(Action<float> listener) {
			listeners.Add(listener);
		}
		internal void Invoke(float value) {
			listeners.ForEach(l => l(value));
		}
	}
}
