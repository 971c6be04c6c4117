/*
 * Turns a QuestTemplateListRow into a QuestTemplateVO, as a new object via Create or onto an
 * existing one via Load. Both copy the same eight fields, among them a value bracket, behaviour
 * and operator codes, a value type and two reward brackets; nothing is validated here, so bracket
 * contents and codes reach the VO exactly as read.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class QuestTemplateVOFactory {	
		
		// contructor

		public QuestTemplateVOFactory () {}
		
		// methods

		public static QuestTemplateVO Create (QuestTemplateListRow g2URow) {
			QuestTemplateVO questTemplateVO = new QuestTemplateVO();
			questTemplateVO.Id =  g2URow._Id;
			questTemplateVO.Description =  g2URow._Description;
			questTemplateVO.ValuesBracket =  g2URow._ValuesBracket;
			questTemplateVO.Behaviour =  g2URow._Behaviour;
			questTemplateVO.Operator =  g2URow._Operator;
			questTemplateVO.ValueType =  g2URow._ValueType;
			questTemplateVO.SCRewardBracket =  g2URow._SCRewardBracket;
			questTemplateVO.HCRewardBracket =  g2URow._HCRewardBracket;
			return questTemplateVO;
		}	
	
		public static void Load(QuestTemplateVO vo, QuestTemplateListRow g2URow) {
			vo.Id =  g2URow._Id;
			vo.Description =  g2URow._Description;
			vo.ValuesBracket =  g2URow._ValuesBracket;
			vo.Behaviour =  g2URow._Behaviour;
			vo.Operator =  g2URow._Operator;
			vo.ValueType =  g2URow._ValueType;
			vo.SCRewardBracket =  g2URow._SCRewardBracket;
			vo.HCRewardBracket =  g2URow._HCRewardBracket;
		}


	}
}
