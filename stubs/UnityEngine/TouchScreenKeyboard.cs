// Stand-in for the Unity engine (UnityEngine.TouchScreenKeyboard): the on-screen keyboard; nobody types on
// it, so it stays open (active) with its text and never reports done.
namespace UnityEngine
{
	public sealed class TouchScreenKeyboard
	{
		TouchScreenKeyboard(string text)
		{
			this.text = text;
		}

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
		{
			return new TouchScreenKeyboard(text);
		}

		public string text { get; set; }

		public bool active
		{
			get { return true; }
		}

		public bool done
		{
			get { return false; }
		}
	}
}
