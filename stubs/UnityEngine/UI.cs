// Stand-in for Unity's UI module: the state of the controls that the game reads and sets.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class InputField : Component {
		public string text = "";
	}

	public class Toggle : Component {
		public bool isOn;
	}

	public class Slider : Component {
		public float value;
	}

	public class Button : Component {
		public bool interactable = true;
	}
}
