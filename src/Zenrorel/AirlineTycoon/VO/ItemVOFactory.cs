/*
 * Maps an ItemListRow onto an ItemVO, creating a new one in Create or overwriting a given one in
 * Load. Both copy the same thirteen fields, including several bracket values and an Enabled flag,
 * exactly as the sheet holds them.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class ItemVOFactory {	
		
		// contructor

		public ItemVOFactory () {}
		
		// methods

		public static ItemVO Create (ItemListRow g2URow) {
			ItemVO itemVO = new ItemVO();
			itemVO.Id =  g2URow._Id;
			itemVO.Name =  g2URow._Name;
			itemVO.Description =  g2URow._Description;
			itemVO.Cost =  g2URow._Cost;
			itemVO.Targets =  g2URow._Targets;
			itemVO.QualityBracket =  g2URow._QualityBracket;
			itemVO.TimerBonus =  g2URow._TimerBonus;
			itemVO.UnlockAfterLevel =  g2URow._UnlockAfterLevel;
			itemVO.XPBracket =  g2URow._XPBracket;
			itemVO.EnergyBracket =  g2URow._EnergyBracket;
			// Enabled is copied like any other field; the factory does not skip or filter disabled
			// items, so callers must check it themselves.
			itemVO.Enabled =  g2URow._Enabled;
			itemVO.StoreCategory =  g2URow._StoreCategory;
			itemVO.PopularityBonus =  g2URow._PopularityBonus;
			return itemVO;
		}	
	
		public static void Load(ItemVO vo, ItemListRow g2URow) {
			vo.Id =  g2URow._Id;
			vo.Name =  g2URow._Name;
			vo.Description =  g2URow._Description;
			vo.Cost =  g2URow._Cost;
			vo.Targets =  g2URow._Targets;
			vo.QualityBracket =  g2URow._QualityBracket;
			vo.TimerBonus =  g2URow._TimerBonus;
			vo.UnlockAfterLevel =  g2URow._UnlockAfterLevel;
			vo.XPBracket =  g2URow._XPBracket;
			vo.EnergyBracket =  g2URow._EnergyBracket;
			vo.Enabled =  g2URow._Enabled;
			vo.StoreCategory =  g2URow._StoreCategory;
			vo.PopularityBonus =  g2URow._PopularityBonus;
		}


	}
}
