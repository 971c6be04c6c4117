/*
 * Holds the eight quest templates as one table, built once and shared through Instance, with Rows
 * in the order below. The bracket cells nest two separators. The '|' character splits the groups,
 * which QuestTemplateListRow keeps as strings, and a ',' inside a group stays inside that string.
 * So "50,100|80,150" becomes the two strings "50,100" and "80,150". Each non-empty bracket here
 * has ten groups.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class QuestTemplateList : IGoogle2uDB
	{
		public static QuestTemplateList Instance
		{
			get { return NestedQuestTemplateList.instance; }
		}

		public List<QuestTemplateListRow> Rows = new List<QuestTemplateListRow>();

		private class NestedQuestTemplateList
		{
			internal static readonly QuestTemplateList instance = new QuestTemplateList();
		}

		/// <summary>
		/// Each template fills exactly one of SCRewardBracket and HCRewardBracket and leaves the
		/// other empty, which gives an empty list. A ValuesBracket group may be a single number
		/// such as "2" or a pair such as "2,4".
		/// </summary>
		private QuestTemplateList()
		{
			// The ids are the ones PlayerModel.UpdateQuest reports; the brackets are indexed by player level.
			// ID, Id, Description, ValuesBracket, Behaviour, Operator, ValueType, SCRewardBracket, HCRewardBracket
			Rows.Add(new QuestTemplateListRow("S1", "1", "ATM_GENERAL_QUEST_1", "1|1|1|2|2|2|2|2|2|2", "2", "2", "0", "50,100|50,100|80,150|100,200|150,250|150,250|150,250|150,250|150,250|150,250", ""));
			Rows.Add(new QuestTemplateListRow("S2", "2", "ATM_GENERAL_QUEST_2", "2,4|2,4|2,4|3,5|3,6|3,6|3,6|3,6|3,6|3,6", "1", "2", "0", "80,150|80,150|100,200|150,250|200,300|200,300|200,300|200,300|200,300|200,300", ""));
			Rows.Add(new QuestTemplateListRow("S3", "3", "ATM_GENERAL_QUEST_3", "100,200|100,200|150,300|200,400|300,500|300,500|300,500|300,500|300,500|300,500", "1", "2", "0", "", "1,3|1,3|2,4|2,4|3,5|3,5|3,5|3,5|3,5|3,5"));
			Rows.Add(new QuestTemplateListRow("S4", "4", "ATM_GENERAL_QUEST_4", "1,3|1,3|1,3|2,4|2,4|2,4|2,4|2,4|2,4|2,4", "1", "2", "0", "", "1,3|1,3|2,4|2,4|3,5|3,5|3,5|3,5|3,5|3,5"));
			Rows.Add(new QuestTemplateListRow("S5", "5", "ATM_GENERAL_QUEST_5", "2|2|2|3|3|3|3|3|3|3", "2", "2", "0", "80,150|80,150|100,200|150,250|200,300|200,300|200,300|200,300|200,300|200,300", ""));
			Rows.Add(new QuestTemplateListRow("S6", "6", "ATM_GENERAL_QUEST_6", "1|1|2|3|3|3|3|3|3|3", "2", "1", "2", "100,200|100,200|150,250|200,300|250,350|250,350|250,350|250,350|250,350|250,350", ""));
			Rows.Add(new QuestTemplateListRow("S7", "7", "ATM_GENERAL_QUEST_7", "1|2|2|3|4|4|4|4|4|4", "2", "1", "3", "", "1,3|1,3|2,4|2,4|3,5|3,5|3,5|3,5|3,5|3,5"));
			Rows.Add(new QuestTemplateListRow("S8", "8", "ATM_GENERAL_QUEST_8", "1,3|1,3|1,3|2,4|2,4|2,4|2,4|2,4|2,4|2,4", "1", "2", "0", "50,100|50,100|80,150|100,200|150,250|150,250|150,250|150,250|150,250|150,250", ""));
		}
	}
}
