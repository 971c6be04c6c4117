/*
 * Settings that a PlayerQuestVO refers to; the value and reward brackets are kept as strings, and
 * Behaviour, Operator and ValueType as plain ints.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class QuestTemplateVO: IIdentifiableItemVO {

		public QuestTemplateVO() {}

		public string Id { get; set; }

		public string Description { get; set; }

		public IList<string> ValuesBracket { get; set; }

		public int Behaviour { get; set; }

		public int Operator { get; set; }

		public int ValueType { get; set; }

		public IList<string> SCRewardBracket { get; set; }

		public IList<string> HCRewardBracket { get; set; }
	}
}
