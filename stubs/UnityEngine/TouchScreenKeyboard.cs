// Stand-in for the Unity engine (UnityEngine.TouchScreenKeyboard): the on-screen keyboard; nobody types on
// it, so it stays open (active) with its text until it is closed (active = false), which reports done.
namespace UnityEngine
{
	public sealed class TouchScreenKeyboard
	{
		TouchScreenKeyboard(string text)
		{
			this.text = text;
			active = true;
		}

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
		{
			return new TouchScreenKeyboard(text);
		}

		public string text { get; set; }

		public bool active { get; set; }

		public bool done
		{
			get { return !active; }
		}
	}
}
