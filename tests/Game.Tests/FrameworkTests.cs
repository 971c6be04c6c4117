/*
 * Checks three framework parts on their own, without booting the game. These are the event
 * manager's listener order and removal, the front controller's mapping of an event id to a task
 * and callback, and the time manager's scheduling against the real clock.
 */
using System.Collections.Generic;
using System.Threading;
using Xunit;
using Zendenor.Events;
using Zendenor.Logs;
using Zendenor.Tasks;
using Zenject;
using Zenrorel.AirlineTycoon.Managers;

namespace Game.Tests
{
	// The event bus, the event-to-task mapping and the clock of scheduled tasks.
	public class FrameworkTests
	{
		/// <summary>
		/// Shared by RecordingTask and the test. It is static because the front controller creates
		/// the task, so the test clears it first.
		/// </summary>
		static List<string> calls = new List<string>();

		public class RecordingTask : SimpleTask
		{
			public override void Run()
			{
				calls.Add("task");
				OnTaskComplete(new TaskEventArgs(true));
			}
		}

		[Fact]
		public void EventsManagerDeliversIdInOrderAndNotToRemoved()
		{
			EventsManager events = new EventsManager();
			List<string> got = new List<string>();
			System.Action<object, EventsManagerArgs> first = (s, a) => got.Add("first " + a.Id);
			System.Action<object, EventsManagerArgs> second = (s, a) => got.Add("second " + a.Id + " " + s);
			events.AddListener(7, first);
			events.AddListener(7, second);
			// No args are passed, yet the listeners still see Id 7, so the manager sets the id
			// itself.
			events.Broacast(7, "me");
			events.RemoveListener(7, first);
			events.Broacast(7, "me", new EventsManagerArgs());
			events.Broacast(8, "me");
			Assert.Equal(new[] { "first 7", "second 7 me", "second 7 me" }, got);
		}

		[Fact]
		public void FrontControllerRunsMappedTaskThenCallback()
		{
			DiContainer container = new DiContainer();
			container.Bind<LogManager>().ToSingle();
			container.Bind<EventsManager>().ToSingle();
			AirlineTycoonFrontController front = (AirlineTycoonFrontController)container.Instantiate(typeof(AirlineTycoonFrontController));
			calls.Clear();
			front.Map<RecordingTask>(42, () => calls.Add("callback"));
			front.eventsManager.Broacast(42, this);
			// The broadcast runs the task and then its callback, both before it returns.
			Assert.Equal(new[] { "task", "callback" }, calls);
		}

		[Fact]
		public void TimeManagerFiresPastTaskAtOnceAndLaterOneOnItsSecond()
		{
			TimeManager time = new TimeManager();
			List<string> fired = new List<string>();
			time.ScheduleTask("past", 0, "a", (d) => fired.Add((string)d));
			time.ScheduleTask("later", 1, "b", (d) => fired.Add((string)d));
			// A zero delay fires inside ScheduleTask itself, before any tick.
			Assert.Equal(new[] { "a" }, fired);
			for (int i = 0; i < 60; i++)
				time.FixedTick();
			Assert.Equal(new[] { "a" }, fired);
			// Sixty ticks were not enough, because the one-second task waits for real time to
			// pass.
			Thread.Sleep(1100);
			for (int i = 0; i < 60; i++)
				time.FixedTick();
			Assert.Equal(new[] { "a", "b" }, fired);
		}
	}
}
