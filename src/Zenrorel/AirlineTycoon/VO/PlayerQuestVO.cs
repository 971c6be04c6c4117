/*
 * Holds one quest the player has: its template, target value, destination city, progress and the
 * reward list given at creation. Only Progression, IsCompleted and IsClaimed can be set later.
 * QuestItem formats Value and the city's name into the template's description.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerQuestVO {

		public PlayerQuestVO(QuestTemplateVO questTemplateVO, int value, CityInfosVO destinationCity, int progression, bool isCompleted, bool isClaimed, IList<int> reward) {
			QuestTemplateVO = questTemplateVO;
			Value = value;
			DestinationCity = destinationCity;
			Progression = progression;
			IsCompleted = isCompleted;
			IsClaimed = isClaimed;
			Reward = reward;
		}

		// One quest per template: quests are looked up by template id.
		public string Id { get { return QuestTemplateVO.Id; } }

		public QuestTemplateVO QuestTemplateVO { get; private set; }

		public int Value { get; private set; }

		public CityInfosVO DestinationCity { get; private set; }

		public int Progression { get; set; }

		public bool IsCompleted { get; set; }

		public bool IsClaimed { get; set; }

		public IList<int> Reward { get; private set; }
	}
}
