/*
 * Maps event ids to task types: on a mapped event it builds the task through the container with
 * the stored arguments, runs it, and when the task reports completion invokes the mapping's
 * callback once. eventMap holds one mapping per id; tasksCallBacks tracks running tasks that still
 * owe a callback.
 */
using System;
using System.Collections.Generic;
using Zendenor.Events;
using Zendenor.Logs;
using Zendenor.Tasks;
using Zenrorel.AirlineTycoon.Configs;
using Zenject;
using IInitializable = Zenject.IInitializable;

namespace Zenrorel.AirlineTycoon.Managers {
	public class TaskMapperObject {
		public TaskMapperObject(Type type, Action callback, params object[] args) {
			this.Type = type;
			this.Args = args;
			this.Callback = callback;
		}

		public Type Type { get; private set; }
		public Action Callback { get; private set; }
		public object[] Args { get; private set; }
	}

	public class AirlineTycoonFrontController : IInitializable {
		[Inject]
		public LogManager log;

		[Inject]
		public EventsManager eventsManager;

		[Inject]
		private DiContainer _container = null;

		private IDictionary<int, TaskMapperObject> eventMap;
		private IDictionary<ITask, TaskMapperObject> tasksCallBacks;

		public AirlineTycoonFrontController() {
			tasksCallBacks = new Dictionary<ITask, TaskMapperObject>();
			eventMap = new Dictionary<int, TaskMapperObject>();
		}

		#region IInitializable implementation

		public void Initialize() {
			this.Map<PauseTask>(EventList.LOAD_SCREEN, this.CallbackActionTest, 2f);
		}

		#endregion

		public void Map<T>(int eventId, Action callBack, params object[] args) where T : ITask {
			TaskMapperObject obj = new TaskMapperObject(typeof (T), callBack, args);
			// Add throws if the id is already mapped, so each event id can start only one task
			// type.
			this.eventMap.Add(eventId, obj);
			this.eventsManager.AddListener(eventId, OnEvent);
		}

		public void Map<T>(int eventId) where T : ITask {
			this.Map<T>(eventId, null);
		}

		private void CallbackActionTest() {
			this.log.Info("CallbackActionTest");
		}

		private void OnTaskComplete(object source, EventArgs evtArgs) {
			ITask task = source as ITask;
			// Unsubscribing first means a repeated completion event never reaches this handler, so
			// the callback fires once.
			task.TaskComplete -= OnTaskComplete;
			this.log.Info("Task completed " + task);
			if (this.tasksCallBacks.ContainsKey(task)) {
				this.tasksCallBacks[task].Callback.Invoke();
				this.tasksCallBacks.Remove(task);
			}
		}

		private void OnEvent(object source, EventsManagerArgs eventArgs) {
			TaskMapperObject obj = this.eventMap[eventArgs.Id];
			// The stored Args go to the container as extra arguments for the task's dependencies,
			// such as the 2f from Initialize.
			ITask task = this._container.Instantiate(obj.Type, obj.Args) as ITask;
			// Subscribing and recording the callback before Run means a task that completes inside
			// Run still triggers OnTaskComplete and finds its callback.
			task.TaskComplete += OnTaskComplete;
			if (obj.Callback != null) {
				tasksCallBacks.Add(task, obj);
			}
			task.Run();
		}
	}
}
