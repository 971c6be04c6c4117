/*
 * Drives the main game HUD: it keeps the currency labels, the player level bar, the facility
 * upgrade timers and the badge icons in step with playerModel, and it turns button presses into
 * panel, popup and message events. OnPostInject creates the particle instances after injection.
 * Init must then be called to subscribe to the game events, hook the per-second tick and draw the
 * first view. Tab and menu buttons check the player level and then broadcast SHOW_PANEL or
 * DISPLAY_SYSTEM_MESSAGE through eventsManager. selectedButton and isSettingsVisible are the only
 * state that persists between calls, and most visual changes run as DOTween tweens or coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using Zendenor.Core;
using Zendenor.Events;
using Zendenor.Logs;
using Zendenor.Services;
using DG.Tweening;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using AirlineTycoon;
using Zenrorel.AirlineTycoon.Views.Components;

namespace Zenrorel.AirlineTycoon.Views.HUD
{
	public class HUDMediator : ZendenorBaseMonoBehaviour
	{
		[Inject] AnalyticsManager analyticsManager;

		[Inject] AudioManager audioManager;
		[Inject] TimeManager timeManager;

		[Inject] LogManager log;

		[Inject] EventsManager eventsManager;

		[Inject] AirlineTycoonConfig config;

		[Inject] PlayerModel playerModel;

		[Inject] public PopupAndPanelsManager popupAndPanelManager;

		[Inject] public ISocialGameManager socialGameManager;

		/// <summary>
		/// Tint for locked elements. Unlocked elements are set to plain white instead.
		/// </summary>
		public Color disabledColor;
		/// <summary>
		/// Recolored by UpdateDisabledElements: this array needs level 2, and the next two arrays
		/// need levels 3 and 4.
		/// </summary>
		public Graphic[] elementsUnlockAtLevel2;
		public Graphic[] elementsUnlockAtLevel3;
		public Graphic[] elementsUnlockAtLevel4;

		public Image officeButtonImage;
		public Image mapButtonImage;
		public Image hangarButtonImage;
		/// <summary>
		/// The tab image currently showing its "on" sprite, or null when no tab is selected.
		/// ToggleButtons sets it and OnClosePanel clears it.
		/// </summary>
		Image selectedButton;
		public Sprite officeSpriteOn;
		public Sprite mapSpriteOn;
		public Sprite hangarSpriteOn;
		public Sprite officeSpriteOff;
		public Sprite mapSpriteOff;
		public Sprite hangarSpriteOff;

		public Text softCurrencyLabel;
		public Text hardcurrencyLabel;

		/// <summary>
		/// Each slider is shown only while its facility has upgrade time remaining, and it is
		/// refreshed every second by OnSecondElapsed.
		/// </summary>
		public ProgressTimerComponent officeSlider;
		public ProgressTimerComponent mapSlider;
		public ProgressTimerComponent hangarSlider;

		public Text officeLevelLabel;
		public Text mapLevelLabel;
		public Text hangarLevelLabel;

		public RectTransform settingsGroup;

		public Toggle notificationToggle;

		public Toggle soundToggle;

		public Toggle musicToggle;

		public Text playerLevelLabel;
		public Slider playerLevelPercentSlider;

		/// <summary>
		/// These prefabs are instantiated once in OnPostInject, and the copies in the fields below
		/// are the ones that play.
		/// </summary>
		public ParticleAttractor softCurrencyParticlePrefab;
		public ParticleAttractor hardCurrencyParticlePrefab;
		public ParticleSystem victoryParticlesPrefab;
		public ParticleSystem genericParticlesPrefab;

		public Image questIcon;

		public Image hangarIcon;
		public Image friendsIcon;

		public Color levelSliderColor;

		public GameObject GplayButton;
		public GameObject GameCenterButton;
		public GameObject couponButton;

		/// <summary>
		/// The part and item images are single shared objects, reused and repositioned for every
		/// fly animation.
		/// </summary>
		public RectTransform partTargetPosition;
		public Image part;

		public RectTransform itemTargetPosition;
		public Image item;

		public FTUECharacterAnimation character;

		/// <summary>
		/// Becomes true only when the show tween finishes and false only when the hide tween
		/// finishes. It stays at its old value while the panel is sliding.
		/// </summary>
		bool isSettingsVisible;

		ParticleAttractor softCurrencyParticle;
		ParticleAttractor hardCurrencyParticle;
		ParticleSystem victoryParticles;
		ParticleSystem genericParticles;

		/// <summary>
		/// Runs after injection so that config is filled in. The attractor targets are read once
		/// from the anchor positions as they stand at this moment.
		/// </summary>
		[PostInject]
		void OnPostInject()
		{
			softCurrencyParticle = Instantiate(softCurrencyParticlePrefab);
			softCurrencyParticle.target = config.softCurrencyParticlesAnchor.position;

			hardCurrencyParticle = Instantiate(hardCurrencyParticlePrefab);
			hardCurrencyParticle.target = config.hardCurrencyParticlesAnchor.position;

			victoryParticles = Instantiate(victoryParticlesPrefab);
			genericParticles = Instantiate(genericParticlesPrefab);

			GameCenterButton.SetActive(false);
		}

		public void HideCharacter()
		{
			character.gameObject.SetActive(false);
		}

		public void ShowCouponPopup()
		{
			eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.COUPON, "ATM_GENERAL_PANEL_161".ToLocalizedString(), true));
		}

		public void ShowAchivementsUI()
		{
			socialGameManager.ShowAchievementsUI();
		}

		/// <summary>
		/// Flies the shared item image from the given point to itemTargetPosition. The move runs
		/// from 0.1s to 1.6s, and the joined shrink runs from 1.5s to 1.8s, so the shrink starts
		/// just before arrival. Scale is reset to one first because the previous run left it at
		/// zero.
		/// </summary>
		public void PlayItemAnim(Vector3 from, Sprite image)
		{
			item.sprite = image;
			item.SetNativeSize();

			item.transform.localScale = Vector3.one;
			item.transform.position = from;

			var sequence = DOTween.Sequence();

			sequence.Append(item.transform.DOMove(itemTargetPosition.transform.position, 1.5f).SetEase(Ease.InQuad).SetDelay(0.1f));
			sequence.Join(item.transform.DOScale(0, 0.3f).SetDelay(1.5f));
		}

		/// <summary>
		/// Same timing as PlayItemAnim, using the shared part image and partTargetPosition.
		/// </summary>
		public void PlayPartAnim(Vector3 from, Sprite image)
		{
			part.sprite = image;
			part.SetNativeSize();

			part.transform.localScale = Vector3.one;
			part.transform.position = from;

			var sequence = DOTween.Sequence();

			sequence.Append(part.transform.DOMove(partTargetPosition.transform.position, 1.5f).SetEase(Ease.InQuad).SetDelay(0.1f));
			sequence.Join(part.transform.DOScale(0, 0.3f).SetDelay(1.5f));
		}

		/// <summary>
		/// Only one generic emitter exists, so a new call moves the emitter that any earlier burst
		/// is still using.
		/// </summary>
		public void PlayGenericParticles(Vector3 position)
		{
			genericParticles.transform.position = position;
			genericParticles.Play();
		}

		public void ShowVictoryParticles(bool play)
		{
			if (play)
			{
				victoryParticles.Play();
			}
			else
			{
				victoryParticles.Stop();
			}
		}

		/// <summary>
		/// Plays at the given point, and the attractor pulls the particles toward the hard currency
		/// anchor set in OnPostInject.
		/// </summary>
		public void PlayHardCurrencyParticleEffect(Vector3 position)
		{
			hardCurrencyParticle.transform.position = position;
			hardCurrencyParticle.Play();
		}

		/// <summary>
		/// Moves the emitter and also starts it.
		/// </summary>
		public void SetSoftCurrencyParticlePosition(Vector3 position)
		{
			softCurrencyParticle.transform.position = position;
			softCurrencyParticle.Play();
		}

		public void OnShopPressed()
		{
			// Passing null always leaves no tab selected, whatever was selected before.
			ToggleButtons(null);
			analyticsManager.LogOpenShop();
			eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.SHOP, "ATM_GENERAL_PANEL_10"));
		}

		public void OnStorePressed()
		{
			// When the player is below the required level, a negative message shows the required
			// level and no panel opens.
			if (playerModel.Level < PlayerModel.MIN_LEVEL_TO_ACTIVATE_QUESTS_AND_STORE)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(string.Format("ATM_ALERT_NEGATIVE_32".ToLocalizedString(), PlayerModel.MIN_LEVEL_TO_ACTIVATE_QUESTS_AND_STORE), SystemMessageEventArgs.MessageType.Negative));
			}
			else
			{
				ToggleButtons(null);
				analyticsManager.LogOpenStore();
				eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.STORE, "ATM_GENERAL_PANEL_50"));
			}
		}

		public void OnQuestPressed()
		{
			if (playerModel.Level < PlayerModel.MIN_LEVEL_TO_ACTIVATE_QUESTS_AND_STORE)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(string.Format("ATM_ALERT_NEGATIVE_32".ToLocalizedString(), PlayerModel.MIN_LEVEL_TO_ACTIVATE_QUESTS_AND_STORE), SystemMessageEventArgs.MessageType.Negative));
			}
			else
			{
				ToggleButtons(null);
				eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.QUEST, "ATM_GENERAL_PANEL_113"));
			}
		}

		public void OnRankPressed()
		{
			socialGameManager.ShowLeaderboard(LeaderboardList.REWARD_LEADERBOARD);
		}

		/// <summary>
		/// Animates the XP bar after a level change: a white flash, then one full fill per gained
		/// level, then a fill to the new percent, then the normal color. For example, with Level 7
		/// and Levels 2, currentLevel starts at 5; each full fill resets the bar to 0 and moves the
		/// label to 6 and then 7, and then the bar fills to LevelPercent.
		/// </summary>
		void OnPlayerLevelProgress(object obj, EventsManagerArgs eventArgs)
		{
			var levels = ((PlayerLevelProgressEventArgs)eventArgs).Levels;
			var currentLevel = playerModel.Level - levels;

			var sequence = DOTween.Sequence();
			sequence.Append(playerLevelPercentSlider.fillRect.GetComponent<Image>().DOColor(Color.white, 0.5f).SetEase(Ease.Linear));

			for (int i = levels; i > 0; i--)
			{
				sequence.Append(playerLevelPercentSlider.DOValue(1, 0.6f).SetDelay(0.1f).SetEase(Ease.Linear).OnComplete(() =>
				{
					playerLevelPercentSlider.value = 0;
					currentLevel++;
					playerLevelLabel.text = currentLevel.ToString();
				}));
			}

			// OnComplete belongs to the whole sequence, so the level-up panel opens only after the
			// appends below have also played.
			if (levels > 0)
			{
				sequence.OnComplete(() =>
				{
					eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.LEVEL_UP, "ATM_GENERAL_PANEL_85", true));
				});

				// Lock tints are recomputed only while the new level is below 5.
				if (playerModel.Level < 5)
					UpdateDisabledElements();

				analyticsManager.Log_Player_Level_Up(playerModel.Level);
			}

			// When Levels is zero, only the flash, this fill and the color restore run.
			sequence.Append(playerLevelPercentSlider.DOValue(playerModel.LevelPercent, 0.6f));
			sequence.Append(playerLevelPercentSlider.fillRect.GetComponent<Image>().DOColor(levelSliderColor, 0.5f).SetEase(Ease.Linear));
		}

		/// <summary>
		/// For example, at level 3 the level-2 and level-3 arrays turn white and the level-4 array
		/// gets disabledColor.
		/// </summary>
		void UpdateDisabledElements()
		{
			var hasLevel = playerModel.Level >= 2;
			var color = hasLevel ? Color.white : disabledColor;
			UpdateElements(elementsUnlockAtLevel2, color);

			hasLevel = playerModel.Level >= 3;
			color = hasLevel ? Color.white : disabledColor;
			UpdateElements(elementsUnlockAtLevel3, color);

			hasLevel = playerModel.Level >= 4;
			color = hasLevel ? Color.white : disabledColor;
			UpdateElements(elementsUnlockAtLevel4, color);
		}

		void UpdateElements(Graphic[] elements, Color c)
		{
			for (int i = 0; i < elements.Length; i++)
			{
				var element = elements[i];
				element.color = c;
			}
		}

		/// <summary>
		/// Subscribes the HUD to game events and draws the initial state. Timers are set without
		/// tweening, and RefreshView(true) also writes the level label and the XP bar.
		/// </summary>
		public void Init()
		{
			eventsManager.AddListener(EventList.RESOURCES_UPDATED, OnResourcesUpdated);
			eventsManager.AddListener(EventList.FACILITY_LEVEL_UP, OnFacilityLevelUp);
			eventsManager.AddListener(EventList.QUEST_COMPLETED, OnQuestCompleted);
			eventsManager.AddListener(EventList.AIRPLANE_LEVEL_UP, OnAirplaneCompleted);
			// Both airplane events lead to the same hangar badge refresh.
			eventsManager.AddListener(EventList.AIRPLANE_CLAIMED, OnAirplaneCompleted);
			eventsManager.AddListener(EventList.QUEST_CLAIMED, OnQuestClaimed);
			eventsManager.AddListener(EventList.PLAYER_LEVEL_PROGRESS, OnPlayerLevelProgress);
			eventsManager.AddListener(EventList.CLOSE_PANEL, OnClosePanel);
			eventsManager.AddListener(EventList.FTUE_COMPLETE, OnFTUEComplete);
			eventsManager.AddListener(EventList.REFERRAL_FRIEND_CHANGED, OnFriendsChange);
			RefreshSliders(false);
			timeManager.SecondElapsed += OnSecondElapsed;
			RefreshView(true);
			UpdateQuestIcon();
			UpdateFriendsIcon();
			UpdateHangarIcon();

			if (playerModel.Level < 5)
				UpdateDisabledElements();
		}

		void OnFTUEComplete(object arg1, EventsManagerArgs arg2)
		{
			UpdateQuestIcon();
		}

		/// <summary>
		/// Shows the quest badge only when FTUE is off and at least one quest is completed but not
		/// yet claimed. Otherwise the badge is hidden.
		/// </summary>
		void UpdateQuestIcon()
		{
			//Check if playe has any quests he can claim
			if (playerModel.FTUEEnabled == false)
			{
				var hasCompleted = false;
				var quests = playerModel.GetQuests();

				for (int i = 0; i < quests.Count; i++)
				{
					var questVO = quests[i];
					if (questVO.IsCompleted && !questVO.IsClaimed)
					{
						hasCompleted = true;
						break;
					}
				}

				questIcon.gameObject.SetActive(hasCompleted);

				if (hasCompleted)
				{
					// The fade tween targets the Image and the scale tween targets its transform,
					// so both must be killed before the loops restart. Without this, repeated
					// calls would stack pulses. Color and scale are then reset because a killed
					// tween leaves them mid-animation.
					DOTween.Kill(questIcon);
					DOTween.Kill(questIcon.transform);
					questIcon.color = Color.white;
					questIcon.transform.localScale = Vector3.one;
					// Infinite yoyo loops pulse the badge between scale 1 and 0.8 and between
					// alpha 1 and 0.2, taking one second each way.
					questIcon.transform.DOScale(0.8f, 1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
					questIcon.DOFade(0.2f, 1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
				}
			}
			else
			{
				questIcon.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Same badge logic as the quest icon, triggered by any friend with Pending status. A null
		/// referral list counts as none.
		/// </summary>
		void UpdateFriendsIcon()
		{
			if (playerModel.FTUEEnabled == false)
			{
				var hasReferral = false;
				var referrals = playerModel.GetReferralFriendsList();

				if (referrals != null)
				{
					for (int i = 0; i < referrals.Count; i++)
					{
						var referralVO = referrals[i];
						if (referralVO.Status == FriendStatus.Pending)
						{
							hasReferral = true;
							break;
						}
					}
				}

				friendsIcon.gameObject.SetActive(hasReferral);

				if (hasReferral)
				{
					DOTween.Kill(friendsIcon);
					DOTween.Kill(friendsIcon.transform);
					friendsIcon.color = Color.white;
					friendsIcon.transform.localScale = Vector3.one;
					friendsIcon.transform.DOScale(0.8f, 1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
					friendsIcon.DOFade(0.2f, 1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
				}
			}
			else
			{
				friendsIcon.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Unlike the other badges this ignores FTUE. It lights up when an owned airplane has zero
		/// upgrade time remaining, and entries without a PlayerAirplane are skipped.
		/// </summary>
		void UpdateHangarIcon()
		{
			var hasComplete = false;
			var craftableAirplanes = playerModel.GetCraftableAirplanes();

			for (int i = 0; i < craftableAirplanes.Count; i++)
			{
				var craftableAirplaneVO = craftableAirplanes[i];

				if (craftableAirplaneVO.PlayerAirplane != null && craftableAirplaneVO.PlayerAirplane.UpgradeRemainingTime == 0)
				{
					hasComplete = true;
					break;
				}
			}

			hangarIcon.gameObject.SetActive(hasComplete);

			if (hasComplete)
			{
				DOTween.Kill(hangarIcon);
				DOTween.Kill(hangarIcon.transform);
				hangarIcon.color = Color.white;
				hangarIcon.transform.localScale = Vector3.one;
				hangarIcon.transform.DOScale(0.8f, 1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
				hangarIcon.DOFade(0.2f, 1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
			}
			else
			{
				hangarIcon.gameObject.SetActive(false);
			}
		}

		void OnAirplaneCompleted(object arg1, EventsManagerArgs arg2)
		{
			UpdateHangarIcon();
		}

		void OnFriendsChange(object arg1, EventsManagerArgs arg2)
		{
			UpdateFriendsIcon();
		}

		void OnQuestCompleted(object arg1, EventsManagerArgs arg2)
		{
			UpdateQuestIcon();
			// The burst is placed at the quest badge's position.
			PlayGenericParticles(questIcon.transform.position);
		}

		void OnQuestClaimed(object arg1, EventsManagerArgs arg2)
		{
			UpdateQuestIcon();
		}

		void OnFacilityLevelUp(object arg1, EventsManagerArgs arg2)
		{
			audioManager.PlaySound("ATM_SFX_FACILITY_UPGRADE");
		}

		void OnSecondElapsed()
		{
			RefreshSliders(true);
		}

		/// <summary>
		/// For each facility, writes the level label and either hides and zeroes the slider when no
		/// time remains, or shows it with the remaining time and the total duration. For example,
		/// with a start of 100 and an end of 160, the total is 60, so 15 remaining shows the bar
		/// three quarters through.
		/// </summary>
		void RefreshSliders(bool doTween)
		{
			var officeInfos = playerModel.GetPlayerFacilityInfos(FacilityType.Office);
			var mapInfos = playerModel.GetPlayerFacilityInfos(FacilityType.Map);
			var hangarInfos = playerModel.GetPlayerFacilityInfos(FacilityType.Hangar);

			officeLevelLabel.text = string.Format(Language.Get("ATM_GENERAL_PANEL_68"), officeInfos.Level);
			mapLevelLabel.text = string.Format(Language.Get("ATM_GENERAL_PANEL_68"), mapInfos.Level);
			hangarLevelLabel.text = string.Format(Language.Get("ATM_GENERAL_PANEL_68"), hangarInfos.Level);

			if (officeInfos.UpgradeRemainingTime <= 0)
			{
				officeSlider.gameObject.SetActive(false);
				officeSlider.slider.value = 0;
			}
			else
			{
				officeSlider.gameObject.SetActive(true);
				officeSlider.RefreshTimer(officeInfos.UpgradeRemainingTime, officeInfos.UpgradeEndTime - officeInfos.UpgradeStartTime, doTween);
			}

			if (mapInfos.UpgradeRemainingTime <= 0)
			{
				mapSlider.gameObject.SetActive(false);
				mapSlider.slider.value = 0;
			}
			else
			{
				mapSlider.gameObject.SetActive(true);
				mapSlider.RefreshTimer(mapInfos.UpgradeRemainingTime, mapInfos.UpgradeEndTime - mapInfos.UpgradeStartTime, doTween);
			}

			if (hangarInfos.UpgradeRemainingTime <= 0)
			{
				hangarSlider.gameObject.SetActive(false);
				hangarSlider.slider.value = 0;
			}
			else
			{
				hangarSlider.gameObject.SetActive(true);
				hangarSlider.RefreshTimer(hangarInfos.UpgradeRemainingTime, hangarInfos.UpgradeEndTime - hangarInfos.UpgradeStartTime, doTween);
			}
		}

		/// <summary>
		/// Coroutine that counts a label from targetValue minus increment toward targetValue in
		/// short steps of 0.025s, after the given delay. Callers in OnResourcesUpdated pass only
		/// non-zero increments.
		/// </summary>
		public IEnumerator PlayCurrencyIncrement(int targetValue, int increment, Text field, float delay)
		{
			yield return new WaitForSeconds(delay);

			// Amounts up to 10 move one unit per step; larger ones use 35 steps. For example, 500
			// gives 35 steps of 14 (integer division), which reaches 490, and the final
			// RefreshView writes the exact total.
			var numberOfSteps = Mathf.Abs(increment) <= 10 ? Mathf.Abs(increment) : 35;
			var stepDuration = 0.025f;
			var incrementValue = increment / numberOfSteps;

			// Between 11 and 34, the division gives 0, so the step is forced to 1. For example, 20
			// gives 0 and then 1.
			incrementValue = incrementValue == 0 ? 1 : incrementValue;

			var currentValue = targetValue - increment;

			// When spending down to exactly zero, the counting is skipped and the label jumps to
			// the model value at the end.
			var shouldIterate = !(targetValue == 0 && increment < 0);

			if (shouldIterate)
			{
				for (int i = 0; i < numberOfSteps; i++)
				{
					// Alternating between 1.1 and 1 on every step makes the label pulse as it
					// counts.
					if (i % 2 == 0)
					{
						field.transform.localScale = Vector3.one * 1.1f;
					}
					else
					{
						field.transform.localScale = Vector3.one;
					}

					currentValue += incrementValue;

					// Zero or negative intermediate values are not written, so the label keeps its
					// previous text for those steps.
					if (currentValue > 0)
						field.text = currentValue.ToFormattedPrice();

					yield return new WaitForSeconds(stepDuration);
				}
			}

			field.transform.localScale = Vector3.one;

			// Writes the model's exact currency totals, which corrects any shortfall or overshoot
			// from the integer steps. The XP display is left untouched.
			RefreshView(false);
		}

		/// <summary>
		/// Index 0 of AddedResources is hard currency and index 1 is soft currency, and other
		/// indices are ignored. Gains play the earn sound, log and count up after a one-second
		/// delay. Every other non-zero entry takes the spend path: no delay, and the amount is
		/// negated before counting.
		/// </summary>
		void OnResourcesUpdated(object obj, EventsManagerArgs eventArgs)
		{
			var isPositive = ((ResourcesEventArgs)eventArgs).IsPositive;
			IList<int> addedResources = ((ResourcesEventArgs)eventArgs).AddedResources;
			var origin = ((ResourcesEventArgs)eventArgs).Origin;
			var numAddedResources = addedResources.Count;

			for (int i = 0; i < numAddedResources; i++)
			{
				if (isPositive && addedResources[i] != 0)
				{
					if (i == 1)
					{
						audioManager.PlaySound(SoundList.ATM_SFX_EARN_SOFT);
						analyticsManager.LogSCReceived(addedResources[i], origin);
						analyticsManager.Log_SC_Level(playerModel.GetResources(ResourceType.SoftCurrency));
						StartCoroutine(PlayCurrencyIncrement(playerModel.GetResources(ResourceType.SoftCurrency), addedResources[i], softCurrencyLabel, 1));

						//If this is a reward, we need to send the new score as well
						if (origin == "CLAIM_REWARD")
						{
							socialGameManager.SubmitScore(LeaderboardList.REWARD_LEADERBOARD, playerModel.RewardLeaderboard);
						}
					}
					else if (i == 0)
					{
						audioManager.PlaySound(SoundList.ATM_SFX_EARN_HARD);
						analyticsManager.LogHCReceived(addedResources[i], origin);
						analyticsManager.Log_HC_Level(playerModel.GetResources(ResourceType.HardCurrency));
						StartCoroutine(PlayCurrencyIncrement(playerModel.GetResources(ResourceType.HardCurrency), addedResources[i], hardcurrencyLabel, 1));
					}
				}
				else
				{
					if (addedResources[i] != 0)
					{
						if (i == 1)
						{
							audioManager.PlaySound(SoundList.ATM_SFX_SPEND_SOFT);
							analyticsManager.LogSCSpent(addedResources[i], origin);
							analyticsManager.Log_SC_Level(playerModel.GetResources(ResourceType.SoftCurrency));

							StartCoroutine(PlayCurrencyIncrement(playerModel.GetResources(ResourceType.SoftCurrency), -addedResources[i], softCurrencyLabel, 0));
						}
						else if (i == 0)
						{
							audioManager.PlaySound(SoundList.ATM_SFX_SPEND_HARD);
							analyticsManager.LogHCSpent(addedResources[i], origin);
							analyticsManager.Log_HC_Level(playerModel.GetResources(ResourceType.HardCurrency));
							StartCoroutine(PlayCurrencyIncrement(playerModel.GetResources(ResourceType.HardCurrency), -addedResources[i], hardcurrencyLabel, 0));
						}
					}
				}
			}
		}

		void RefreshView(bool updateXP)
		{
			softCurrencyLabel.text = playerModel.GetResources(ResourceType.SoftCurrency).ToFormattedPrice();
			hardcurrencyLabel.text = playerModel.GetResources(ResourceType.HardCurrency).ToFormattedPrice();

			if (updateXP)
			{
				playerLevelLabel.text = playerModel.Level.ToString();
				playerLevelPercentSlider.value = playerModel.LevelPercent;
			}
		}

		/// <summary>
		/// Any panel closing deselects all three tabs.
		/// </summary>
		void OnClosePanel(object arg1, EventsManagerArgs arg2)
		{
			selectedButton = null;
			officeButtonImage.sprite = officeSpriteOff;
			mapButtonImage.sprite = mapSpriteOff;
			hangarButtonImage.sprite = hangarSpriteOff;
		}

		/// <summary>
		/// Pressing the tab that is already selected clears the selection. All sprites are reset to
		/// off first, so at most one tab ever shows "on".
		/// </summary>
		void ToggleButtons(Image img)
		{
			if (selectedButton == img)
			{
				selectedButton = null;
			}
			else
			{
				selectedButton = img;
			}

			officeButtonImage.sprite = officeSpriteOff;
			mapButtonImage.sprite = mapSpriteOff;
			hangarButtonImage.sprite = hangarSpriteOff;

			if (selectedButton == officeButtonImage)
			{
				officeButtonImage.sprite = officeSpriteOn;
			}
			else if (selectedButton == mapButtonImage)
			{
				mapButtonImage.sprite = mapSpriteOn;
			}
			else if (selectedButton == hangarButtonImage)
			{
				hangarButtonImage.sprite = hangarSpriteOn;
			}
		}

		public void ShowFriends()
		{
			eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.FRIENDS, "ATM_GENERAL_PANEL_148"));
		}

		public void LoadHangar()
		{
			// The unlock levels for hangar, map and office (4, 3 and 2) are written here as
			// literals, separately from the elementsUnlockAtLevel arrays.
			if (playerModel.Level < 4)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(string.Format("ATM_ALERT_NEGATIVE_32".ToLocalizedString(), 4), SystemMessageEventArgs.MessageType.Negative));
			}
			else
			{
				ToggleButtons(hangarButtonImage);
				eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.HANGAR, "ATM_GENERAL_PANEL_22"));
			}
		
		}

		public void LoadMap()
		{
			if (playerModel.Level < 3)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(string.Format("ATM_ALERT_NEGATIVE_32".ToLocalizedString(), 3), SystemMessageEventArgs.MessageType.Negative));
			}
			else
			{
				ToggleButtons(mapButtonImage);
				eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.MAP, "ATM_GENERAL_PANEL_31"));
			}
		}

		public void LoadOffice()
		{
			if (playerModel.Level < 2)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs(string.Format("ATM_ALERT_NEGATIVE_32".ToLocalizedString(), 2), SystemMessageEventArgs.MessageType.Negative));
			}
			else
			{
				ToggleButtons(officeButtonImage);
				eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.OFFICE, "ATM_GENERAL_PANEL_13"));
			}
		}

		/// <summary>
		/// Copies the current audio and notification states into the toggles only while the panel
		/// is closed. The toggle handlers act only when isSettingsVisible is true, and it is still
		/// false at this point, so this sync does not flip any setting.
		/// </summary>
		public void OnSettingsButtonPressed()
		{
			if (!isSettingsVisible)
			{
				musicToggle.isOn = audioManager.IsMusicEnabled;
				soundToggle.isOn = audioManager.IsSoundEnabled;
				notificationToggle.isOn = playerModel.ActivateNotification;
			}

			ToggleSettings();
		}

		/// <summary>
		/// ToggleSettings flips the panel, so pressing this while settings are open slides them
		/// closed before the credits panel is shown.
		/// </summary>
		public void OnCreditsButtonPressed()
		{
			ToggleButtons(null);
			ToggleSettings();
			eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.CREDITS, "ATM_GENERAL_PANEL_62"));
		}

		public void OnLanguagesButtonPressed()
		{
			ToggleButtons(null);
			ToggleSettings();
			eventsManager.Broacast(EventList.SHOW_PANEL, this, new PanelEventArgs(PanelContentList.LANGUAGE_SETTINGS, "ATM_GENERAL_PANEL_11"));
		}

		/// <summary>
		/// This ignores presses while the settings panel is closed or still sliding.
		/// </summary>
		public void OnToggleSoundButtonPressed()
		{
			if (isSettingsVisible)
				audioManager.ToggleSFX();
		}

		public void OnToggleMusicsButtonPressed()
		{
			if (isSettingsVisible)
				audioManager.ToggleMusic();
		}

		public void OnToggleNotificationPressed()
		{
			if (isSettingsVisible)
				playerModel.ActivateNotification = !playerModel.ActivateNotification;
		}


		/// <summary>
		/// Slides the settings group to y 250 to hide it or to y -83 to show it, over 0.3s. The
		/// flag flips only when the tween completes. Opening first broadcasts close events for any
		/// panel or popup that is displayed, so settings never open on top of one.
		/// </summary>
		void ToggleSettings()
		{
			if (isSettingsVisible)
			{
				settingsGroup.DOAnchorPos(new Vector2(0, 250), 0.3f).OnComplete(HideSettingsComplete);
			}
			else
			{
				if (popupAndPanelManager.PanelIsDisplayed || popupAndPanelManager.PopupIsDisplayed)
				{
					if (popupAndPanelManager.PanelIsDisplayed)
					{
						eventsManager.Broacast(EventList.CLOSE_PANEL, this);
					}

					if (popupAndPanelManager.PopupIsDisplayed)
					{
						eventsManager.Broacast(EventList.CLOSE_POPUP, this);
					}
				}

				settingsGroup.DOAnchorPos(new Vector2(0, -83), 0.3f).OnComplete(ShowSettingsComplete);
			}
		}

		void ShowSettingsComplete()
		{
			isSettingsVisible = true;
		}

		void HideSettingsComplete()
		{
			isSettingsVisible = false;
		}
	}
}
