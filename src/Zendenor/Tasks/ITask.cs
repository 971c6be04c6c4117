using System;

namespace Zendenor.Tasks
{
	/// <summary>
	/// A job that runs and then raises TaskComplete.
	/// </summary>
	public interface ITask
	{
		event EventHandler<TaskEventArgs> TaskComplete;
		void Run();
	}
}
