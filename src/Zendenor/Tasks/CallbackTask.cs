namespace Zendenor.Tasks
{
	/// <summary>
	/// A task type that the save game keeps a field of; nothing runs one.
	/// </summary>
	public class CallbackTask
	{
	}
}
