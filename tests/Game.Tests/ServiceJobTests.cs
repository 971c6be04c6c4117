/*
 * Tests the service features. Each test boots a game with Boot.Game, drives its panels, popups and
 * HUD handlers, and checks PlayerModel, labels and Boot.Messages. Some tests also check the static
 * hooks of EngineLoop, AndroidInAppPurchaseManager, AndroidNotificationManager and MasterAudio.
 * Boot.Game(false) starts again from the saved player, and a device argument boots a second
 * player, used by the friend and referral tests. Shown tells whether a content is open by checking
 * whether it is parented under the panel or popup anchor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DarkTonic.MasterAudio;
using GameSparks.Cloud;
using Google2u;
using UnityEngine;
using Xunit;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.GameAssets;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.HUD;
using Zenrorel.AirlineTycoon.Views.Panels;
using Zenrorel.AirlineTycoon.Views.Popups;
using Zenrorel.AirlineTycoon.Views.Screens;

namespace Game.Tests
{
	// The service jobs (daily reward, ads, shop, friends, referrals, promo codes, language, settings, rating,
	// quitting, notifications) and the rules they rest on.
	public class ServiceJobTests
	{
		// Whether the panel or popup content is in the box that shows it.
		static bool Shown(DiContainer game, Component content)
		{
			// A closed content has been moved elsewhere, so neither anchor is its parent.
			return content.transform.parent == game.Resolve<PanelBox>().anchor || content.transform.parent == game.Resolve<PopupBox>().contentAnchor;
		}

		[Fact]
		public void TheDailyRewardIsOfferedFromTheSecondStartAndClaimedOnceADay()
		{
			DiContainer game = Boot.Game(level: 4);
			PlayerModel player = game.Resolve<PlayerModel>();
			DailyRewardPanel panel = game.Resolve<DailyRewardPanel>();
			CalendarIcon calendar = Assert.Single(game.Resolve<HUDMediator>().GetComponentsInChildren<CalendarIcon>());
			// The daily reward panel is shown right after this boot.
			Assert.True(Shown(game, panel));
			panel.OnBackButton();
			Assert.False(Shown(game, panel));
			// Once the panel is closed, the calendar icon's gift button opens it again.
			calendar.OnGift();
			Assert.True(Shown(game, panel));
			panel.ClaimReward();
			// Ninety frames let the HUD label catch up with the reward.
			EngineLoop.Frames(90);

			Assert.Equal(1200, player.GetResources(ResourceType.SoftCurrency));
			Assert.Equal("1,200", game.Resolve<HUDMediator>().softCurrencyLabel.text);
			// Claiming moves the calendar on to day 2.
			Assert.Equal(2, player.GetCalendar().CurrentDay);
			Assert.False(Shown(game, panel));
			// After the claim the calendar shows its deactivated button, and a further tap is
			// refused with a message.
			Assert.True(calendar.deactivatedButton.activeSelf);
			calendar.OnGift();
			Assert.Equal(Language.Get("ATM_ALERT_NEGATIVE_31"), Boot.Messages(game).Last());
			player.ForceSave();
			// Saved and booted again, the game doesn't open the panel that was claimed today.
			Assert.False(Boot.Game(false).Resolve<PopupAndPanelsManager>().PanelIsDisplayed);
		}

		[Fact]
		public void AnAdWatchedForTheGiftGivesAPartThenTheGiftWaits()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			VideoGiftIcon gift = Assert.Single(game.Resolve<WelcomeScreen>().GetComponentsInChildren<VideoGiftIcon>());
			// Thirty-one frames pass before the video gift turns active.
			EngineLoop.Frames(31);
			Assert.True(gift.activatedButton.activeSelf);
			// Total of all parts, so any part type the ad gives counts.
			int parts = player.GetPlayerParts().Sum(p => p.Quantity);

			gift.OnVideoGift();
			ConfirmAdsPopupContent popup = game.Resolve<ConfirmAdsPopupContent>();
			Assert.True(Shown(game, popup));
			// Opening plays the ad; two frames later the popup shows the part won.
			popup.OnOpenButtonPressed();
			EngineLoop.Frames(2);
			Assert.True(popup.partIcon.gameObject.activeSelf);
			// Banking adds the part and closes the popup.
			popup.OneBankButtonPressed();

			Assert.Equal(parts + 1, player.GetPlayerParts().Sum(p => p.Quantity));
			Assert.False(Shown(game, popup));
			EngineLoop.Frames(31);
			// After banking, the gift shows its deactivated button and refuses another tap.
			Assert.True(gift.deactivatedButton.activeSelf);
			gift.OnVideoGift();
			Assert.Equal(Language.Get("ATM_ALERT_NEGATIVE_31"), Boot.Messages(game).Last());
		}

		[Fact]
		public void AnAdWatchedForAFlyingBalloonGivesItsCurrency()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			BalloonManager balloons = game.Resolve<WelcomeScreen>().balloonManager;
			CurrencyBalloonItem[] flying = new CurrencyBalloonItem[0];
			// Frames up to 1900 times until the balloon manager has a currency balloon in flight.
			for (int i = 0; i < 1900 && flying.Length == 0; i++)
			{
				EngineLoop.Frame();
				flying = balloons.GetComponentsInChildren<CurrencyBalloonItem>();
			}
			CurrencyBalloonItem balloon = Assert.Single(flying);
			int before = player.GetResources(ResourceType.HardCurrency) + player.GetResources(ResourceType.SoftCurrency);

			balloon.OnClick();
			ConfirmAdsPopupContent popup = game.Resolve<ConfirmAdsPopupContent>();
			Assert.True(Shown(game, popup));
			popup.OnOpenButtonPressed();
			EngineLoop.Frames(2);
			Assert.True(popup.bankButton.activeSelf);
			// The reward is read from the popup's bank label after the ad.
			int reward = int.Parse(popup.bankLabel.PriceLabel.text);
			popup.OneBankButtonPressed();

			// Both currencies are summed so the check holds whichever one the balloon pays.
			Assert.Equal(before + reward, player.GetResources(ResourceType.HardCurrency) + player.GetResources(ResourceType.SoftCurrency));
			Assert.False(Shown(game, popup));
			// The banked balloon is hidden.
			Assert.False(balloon.gameObject.activeSelf);
		}

		[Fact]
		public void AnInAppPackUnpaidOrPaidWithAReceiptTheServerRefusesAddsNothing()
		{
			DiContainer game = Boot.Game();
			game.Resolve<HUDMediator>().OnShopPressed();
			ShopItem[] packs = game.Resolve<ShopPanel>().grid.GetComponentsInChildren<ShopItem>();
			// One shop item for each IAPList row.
			Assert.Equal(IAPList.Instance.Rows.Count, packs.Length);
			Assert.Equal(IAPList.Instance.Rows[0]._Amount[0].ToString(), packs[0].amountLabel.text);

			// By default the purchase hook reports no payment, which gives a single refusal
			// message.
			packs[0].OnClick();
			Assert.Equal(Language.Get("ATM_ALERT_NEGATIVE_16"), Assert.Single(Boot.Messages(game)));
			// A billing success with a receipt, which the server then refuses.
			AndroidInAppPurchaseManager.PurchaseResult = sku => new BillingResult(0, "OK", new GooglePurchaseTemplate { SKU = sku, signature = "signature", originalJson = "{}" });
			try
			{
				packs[0].OnClick();
				EngineLoop.Frames(3);
			}
			finally
			{
				// Puts back the unpaid hook so later tests don't see this purchase result.
				AndroidInAppPurchaseManager.PurchaseResult = AndroidInAppPurchaseManager.Unpaid;
			}

			// The refused receipt adds no message, nothing to the starting 20 hard currency, and
			// no popup.
			Assert.Single(Boot.Messages(game));
			Assert.Equal(20, game.Resolve<PlayerModel>().GetResources(ResourceType.HardCurrency));
			Assert.False(game.Resolve<PopupAndPanelsManager>().PopupIsDisplayed);
		}

		[Fact]
		public void AFriendIsAddedByTheIdTheServerKnowsAndAnUnknownOrOwnIdRefused()
		{
			// A second device boots and saves a player, so the server knows its id.
			string friend = Boot.Game(true, "device-2").Resolve<PlayerModel>().UniqId;
			// Starts the first player again from the save.
			DiContainer game = Boot.Game(false);
			game.Resolve<HUDMediator>().ShowFriends();
			AddFriendPopupContent popup = game.Resolve<AddFriendPopupContent>();
			// Each entry pairs an id typed into the popup with the localization key of the
			// expected message. The last entry is the player's own id.
			string[][] entries = { new[] { friend, "ATM_ALERT_POSITIVE_2" }, new[] { "0000ffff", "SERVER_UNKNOWN_PLAYER" },
				new[] { game.Resolve<PlayerModel>().UniqId, "ATM_ALERT_NEGATIVE_24" } };
			foreach (string[] entry in entries)
			{
				game.Resolve<FriendsPanel>().OnAddFriend();
				Assert.True(Shown(game, popup));
				popup.input.text = entry[0];
				popup.OnButtonPressed();
				// Three frames let the server answer before the popup and message are checked.
				EngineLoop.Frames(3);
				Assert.False(Shown(game, popup));
				Assert.Equal(Language.Get(entry[1]), Boot.Messages(game).Last());
			}
		}

		[Fact]
		public void AReferralIsClaimedOnceFromTheFriendsList()
		{
			// The recruiter is created on a second device.
			string recruiter = Boot.Game(true, "device-2").Resolve<PlayerModel>().UniqId;
			PlayerModel recruited = Boot.Game(false).Resolve<PlayerModel>();
			// The recruited player adds the recruiter as a friend, which makes a referral.
			recruited.AddFriend(recruiter);
			EngineLoop.Frames(3);
			// Boots the recruiter again, whose friends list now holds the recruited player.
			DiContainer game = Boot.Game(false, "device-2");
			PlayerModel player = game.Resolve<PlayerModel>();
			game.Resolve<HUDMediator>().ShowFriends();
			FriendsPanel panel = game.Resolve<FriendsPanel>();
			// The recruited player's cell is the first in the list and shows a claim button.
			FriendListItem cell = panel.scroller.GetComponentsInChildren<FriendListItem>()[0];
			Assert.Equal(recruited.UniqId, cell.data.Id);
			Assert.True(cell.claimButton.activeSelf);

			cell.OnClick();
			EngineLoop.Frames(3);
			// The cell is looked up again after the list refreshes.
			cell = panel.scroller.GetComponentsInChildren<FriendListItem>()[0];
			// The referral pays the first ReferralList row's reward on top of the starting 20 hard
			// currency.
			Assert.Equal(20 + ReferralList.Instance.Rows[0]._CurrencyReward[0], player.GetResources(ResourceType.HardCurrency));
			Assert.True(cell.claimedLabel.activeSelf);
			// A second claim is refused.
			cell.OnClick();
			Assert.Equal(Language.Get("ATM_ALERT_NEGATIVE_22"), Boot.Messages(game).Last());
		}

		[Fact]
		public void APromoCodeIsClaimedOnceAndAnUnknownOneRefused()
		{
			DiContainer game = Boot.Game();
			// A code file of one line: "WELCOME" paying 5 hard and 100 soft currency.
			File.WriteAllText(Path.Combine(CloudStore.Folder, "promocodes.txt"), "WELCOME=5,100\n");
			CouponPopupContent popup = game.Resolve<CouponPopupContent>();
			// "Welcome" is accepted though the file says "WELCOME", so codes match regardless of
			// case. The lower-case repeat is then refused as already claimed, and an unknown code
			// gets the server's own message.
			string[][] entries = { new[] { "Welcome", "ATM_ALERT_POSITIVE_11" }, new[] { "welcome", "ATM_ALERT_NEGATIVE_22" }, new[] { "nothing", "SERVER_UNKNOWN_CODE" } };
			foreach (string[] entry in entries)
			{
				game.Resolve<HUDMediator>().ShowCouponPopup();
				Assert.True(Shown(game, popup));
				popup.input.text = entry[0];
				popup.OnButtonPressed();
				EngineLoop.Frames(3);
				Assert.False(Shown(game, popup));
				Assert.Equal(Language.Get(entry[1]), Boot.Messages(game).Last());
			}
			Assert.Equal(25, game.Resolve<PlayerModel>().GetResources(ResourceType.HardCurrency));
			// Only the first entry paid: 20 + 5 hard and 1000 + 100 soft.
			Assert.Equal(1100, game.Resolve<PlayerModel>().GetResources(ResourceType.SoftCurrency));
		}

		[Fact]
		public void ALanguageChosenChangesTheLabels()
		{
			DiContainer game = Boot.Game();
			// A label of a screen since destroyed keeps its text.
			NorsfelUIText label = new GameObject("Label").AddComponent<NorsfelUIText>();
			label.LocalizationKey = "ATM_GENERAL_UI_1";
			// One frame lets the new label apply its key and create its Text.
			EngineLoop.Frame();
			UnityEngine.UI.Text gone = label.GetComponent<UnityEngine.UI.Text>();
			// The Text reference stays readable after its object is destroyed.
			UnityEngine.Object.Destroy(label.gameObject);
			game.Resolve<HUDMediator>().OnLanguagesButtonPressed();
			LanguagePanel panel = game.Resolve<LanguagePanel>();
			Assert.True(Shown(game, panel));
			LanguageItem[] languages = panel.GetComponentsInChildren<LanguageItem>();
			// Eight languages are listed, in this order.
			Assert.Equal(new[] { "DE", "EN", "ES", "FR", "IT", "PL", "PT", "RU" }, languages.Select(item => item.id));
			Assert.Single(languages, item => item.id == "FR").OnClick();
			Assert.Equal("À Paris", game.Resolve<WelcomeScreen>().toCityNameLabel.text);
			// The destroyed label keeps its English text and doesn't follow the change.
			Assert.Equal("In {0}", gone.text);
			Assert.Equal("FR", game.Resolve<PlayerModel>().Locale);
			Assert.False(Shown(game, panel));

			// The chosen language survives a new start from the save.
			Assert.Equal("À Paris", Boot.Game(false).Resolve<WelcomeScreen>().toCityNameLabel.text);
		}

		[Fact]
		public void SoundMusicAndNotificationsSwitchOnlyFromTheOpenSettings()
		{
			DiContainer game = Boot.Game();
			HUDMediator hud = game.Resolve<HUDMediator>();
			// A toggle while the settings are closed mutes nothing.
			hud.OnToggleSoundButtonPressed();
			Assert.Empty(MasterAudio.MutedBuses);
			hud.OnSettingsButtonPressed();
			// Fifteen frames let the settings open.
			EngineLoop.Frames(15);

			hud.OnToggleSoundButtonPressed();
			hud.OnToggleMusicsButtonPressed();
			hud.OnToggleNotificationPressed();
			Assert.Contains("SFX", MasterAudio.MutedBuses);
			Assert.True(MasterAudio.PlaylistsMuted);
			// Both switches are stored as 0 in PlayerPrefs.
			Assert.Equal(0, PlayerPrefs.GetInt("sound") + PlayerPrefs.GetInt("music"));
			Assert.False(game.Resolve<PlayerModel>().ActivateNotification);
			// Toggling again unmutes both the SFX bus and the playlists.
			hud.OnToggleSoundButtonPressed();
			hud.OnToggleMusicsButtonPressed();
			Assert.Empty(MasterAudio.MutedBuses);
			Assert.False(MasterAudio.PlaylistsMuted);
		}

		[Fact]
		public void RatingTheGameOpensTheStoreAndTheRequestStops()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			RateUsPopupContent rate = game.Resolve<RateUsPopupContent>();
			// Requests the rate-us popup, which is shown on the first request.
			player.ShowRateUsPopup();
			Assert.True(Shown(game, rate));

			rate.OnButtonPressed();
			Assert.True(player.GameIsRated);
			// Rating opens the Google Play store page and marks the game as rated.
			Assert.Equal(AirlineTycoonManager.storeUrlGooglePlay, EngineLoop.LastOpenedURL);
			Assert.False(Shown(game, rate));
			// Once the game is rated, the request shows nothing.
			player.ShowRateUsPopup();
			Assert.False(Shown(game, rate));
		}

		[Fact]
		public void TheBackKeyClosesTheOpenPanelThenAsksToQuit()
		{
			DiContainer game = Boot.Game();
			game.Resolve<HUDMediator>().ShowFriends();
			QuitGamePopupContent quit = game.Resolve<QuitGamePopupContent>();
			// The first back key closes the friends panel without asking to quit.
			EngineLoop.PressKey(KeyCode.Escape);
			EngineLoop.Frame();
			Assert.False(Shown(game, game.Resolve<FriendsPanel>()));
			Assert.False(Shown(game, quit));

			// With nothing open, the back key shows the quit popup, whose button asks the engine
			// to quit.
			EngineLoop.PressKey(KeyCode.Escape);
			EngineLoop.Frame();
			Assert.True(Shown(game, quit));
			quit.OnButtonPressed();
			Assert.True(EngineLoop.QuitRequested);
		}

		[Fact]
		public void DuringTheTutorialTheBackKeyDoesNothingAndQuittingSavesNothing()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			// Restarting the tutorial puts the game back in its tutorial state.
			player.RestartTuto();
			// Five hard currency is added, which the quit below must not save.
			player.AddResources(new List<int> { 5 }, "TEST");
			EngineLoop.PressKey(KeyCode.Escape);
			EngineLoop.Frame();
			// During the tutorial the back key opens no quit popup.
			Assert.False(game.Resolve<PopupAndPanelsManager>().PopupIsDisplayed);

			Application.Quit();
			// The next start still finds the 20 hard currency saved before, not 25.
			Assert.Equal(20, Boot.Game(false).Resolve<PlayerModel>().GetResources(ResourceType.HardCurrency));
		}

		[Fact]
		public void NotificationsAreScheduledOnPauseOnlyWhenSwitchedOn()
		{
			DiContainer game = Boot.Game();
			PlayerModel player = game.Resolve<PlayerModel>();
			Boot.FlyToLondon(player);
			// The manager's scheduled list is read again after each pause and resume.
			List<LocalNotificationTemplate> scheduled = AndroidNotificationManager.Instance.Scheduled;

			// Pausing schedules the landing notification of the flight in progress, along with a
			// second notification.
			EngineLoop.SendApplicationPause(true);
			LocalNotificationTemplate landing = Assert.Single(scheduled, n => n.Message == Language.Get("ATM_LOCAL_NOTIFICATION_9"));
			// The landing fires 15 to 20 seconds ahead, the time left on the flight.
			Assert.InRange((landing.FireDate - DateTime.Now).TotalSeconds, 15, 20);
			Assert.Single(scheduled, n => n.Message == Language.Get("ATM_LOCAL_NOTIFICATION_6"));
			// Resuming clears everything scheduled.
			EngineLoop.SendApplicationPause(false);
			Assert.Empty(scheduled);
			// With notifications switched off, a pause schedules nothing.
			player.ActivateNotification = false;
			EngineLoop.SendApplicationPause(true);
			Assert.Empty(scheduled);
		}
	}
}
