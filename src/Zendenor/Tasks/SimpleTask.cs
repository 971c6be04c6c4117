/*
 * Gives background jobs a base: subclasses implement Run and call OnTaskComplete, which raises
 * TaskComplete with a success flag only when someone has subscribed.
 */
using System;

namespace Zendenor.Tasks
{
	public class TaskEventArgs : System.EventArgs
	{
		public bool Success {get; private set;}
		public TaskEventArgs(bool success)
		{
			Success = success;
		}
	}
	public abstract class SimpleTask : ITask
	{
		public event EventHandler<TaskEventArgs> TaskComplete;
		public abstract void Run();
		protected virtual void OnTaskComplete(TaskEventArgs e)
		{
			if (TaskComplete != null)
					TaskComplete(this, e);
		}
	}
}
