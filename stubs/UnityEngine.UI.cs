// Stand-in for Unity's UI kit (UnityEngine.UI): the members that the game's scripts call.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Button : Behaviour { }

	public class Image : Behaviour {
		public float fillAmount;
	}
}
