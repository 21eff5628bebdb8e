// A plain stand-in for Unity's UI module: only what the game's scripts call; the host clicks with onClick.Invoke.
using System;

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Text : Behaviour {
		public string text;
		public Color color = Color.white;
	}

	public class Button : Behaviour {
		public class ButtonClickedEvent {
			event Action listeners;
			public void AddListener(Action call) => listeners += call;
			public void Invoke() => listeners?.Invoke();
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public Image image;

		/// <summary>
		/// The button's graphic is the Image on its object, added when there is none.
		/// </summary>
		void Awake () {
			image = GetComponent<Image>() ?? gameObject.AddComponent<Image>();
		}
	}
}
