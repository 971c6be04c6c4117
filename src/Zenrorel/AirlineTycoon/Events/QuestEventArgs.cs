/*
 * Carries the PlayerQuestVO an event concerns, held by reference and fixed at construction.
 */
using Zendenor.Events;
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Events
{
	public class QuestEventArgs : EventsManagerArgs
	{
		public QuestEventArgs(PlayerQuestVO quest) {
			Quest = quest;
		}

		public PlayerQuestVO Quest { get; private set; }
	}
}
