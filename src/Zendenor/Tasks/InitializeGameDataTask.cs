/*
 * Run on GAME_LOADED: fills every model from its Google2u table, then loads the player's save
 * (the default save when nothing is saved) into PlayerModel, and completes.
 */
using Google2u;
using Zenject;
using Zenrorel.AirlineTycoon.Data;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;

namespace Zendenor.Tasks
{
	public class InitializeGameDataTask : SimpleTask
	{
		/// <summary>
		/// This field and the models below arrive by Zenject field injection; Run fills these
		/// instances in place rather than creating new ones.
		/// </summary>
		[Inject] private GameConfigVO gameConfig;
		[Inject] private AirplaneModel airplaneModel;
		[Inject] private CityModel cityModel;
		[Inject] private PartModel partModel;
		[Inject] private ItemModel itemModel;
		[Inject] private StaffModel staffModel;
		[Inject] private ServiceModel serviceModel;
		[Inject] private FacilityModel facilityModel;
		[Inject] private QuestModel questModel;
		[Inject] private EventModel eventModel;
		[Inject] private CalendarModel calendarModel;
		[Inject] private ReferralModel referralModel;
		[Inject] private AdRewardModel adRewardModel;
		[Inject] private AchievementModel achievementModel;
		[Inject] private PlayerModel playerModel;

		/// <summary>
		/// Every table is loaded before Run starts the save load. TaskComplete is raised only from
		/// the save's callback, which may come after Run returns.
		/// </summary>
		public override void Run()
		{
			// Only the first row of the GameConfig table is read, and it is written into the
			// injected gameConfig rather than into a new object.
			GameConfigVOFactory.Load(gameConfig, GameConfig.Instance.Rows[0]);
			// Each list table adds one value object per row to its model, in the table's row
			// order.
			foreach (AirplanesListRow row in AirplanesList.Instance.Rows)
				airplaneModel.Add(AirplaneVOFactory.Create(row));
			foreach (CityListRow row in CityList.Instance.Rows)
				cityModel.Add(CityVOFactory.Create(row));
			foreach (PartListRow row in PartList.Instance.Rows)
				partModel.Add(PartVOFactory.Create(row));
			foreach (ItemListRow row in ItemList.Instance.Rows)
				itemModel.Add(ItemVOFactory.Create(row));
			foreach (StaffListRow row in StaffList.Instance.Rows)
				staffModel.Add(StaffVOFactory.Create(row));
			foreach (ServicesListRow row in ServicesList.Instance.Rows)
				serviceModel.Add(ServiceVOFactory.Create(row));
			foreach (FacilityListRow row in FacilityList.Instance.Rows)
				facilityModel.Add(FacilityVOFactory.Create(row));
			foreach (QuestTemplateListRow row in QuestTemplateList.Instance.Rows)
				questModel.Add(QuestTemplateVOFactory.Create(row));
			foreach (EventListRow row in EventList.Instance.Rows)
				eventModel.Add(EventVOFactory.Create(row));
			foreach (CalendarListRow row in CalendarList.Instance.Rows)
				calendarModel.Add(CalendarVOFactory.Create(row));
			// Calendar contents also go into calendarModel, after the calendars themselves,
			// through a separate method.
			foreach (CalendarContentListRow row in CalendarContentList.Instance.Rows)
				calendarModel.AddCalendarContent(CalendarContentVOFactory.Create(row));
			foreach (ReferralListRow row in ReferralList.Instance.Rows)
				referralModel.Add(ReferralVOFactory.Create(row));
			foreach (AdRewardListRow row in AdRewardList.Instance.Rows)
				adRewardModel.Add(AdRewardVOFactory.Create(row));
			foreach (AchievementListRow row in AchievementList.Instance.Rows)
				achievementModel.Add(AchievementVOFactory.Create(row));

			// PlayerSaveGame.Load falls back to LoadDefaultData by itself when nothing is saved.
			PlayerSaveGame saveGame = new PlayerSaveGame();
			// Starts only after every model is filled, so the player's data is loaded once every
			// table is in its model.
			saveGame.Load(delegate(bool result)
			{
				playerModel.Load(saveGame);
				// The load's result is passed on unchanged: a failed load still loads PlayerModel
				// from the save object and still completes the task.
				OnTaskComplete(new TaskEventArgs(result));
			});
		}
	}
}
