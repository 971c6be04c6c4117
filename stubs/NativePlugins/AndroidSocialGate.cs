// Stand-in for Stan's Assets' Android Native plug-in (AndroidSocialGate): sharing is logged.
using UnityEngine;

public class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, string subject, string filters = "")
	{
		Debug.Log("Share \"" + caption + "\": " + message);
	}
}
