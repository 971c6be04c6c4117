/*
 * Lists the player's referral friends in an EnhancedScroller. It shows the share code when the
 * player has a unique id and an offline label when it does not. Activate and the
 * REFERRAL_FRIEND_CHANGED event rebuild the list from the player model, and the panel acts as the
 * scroller's delegate, giving each cell its FriendVO. Tapping a cell does one of three things: it
 * reports an already claimed reward, claims a pending one through the player model, or opens the
 * share flow. A claimed cell is remembered so that currency particles can start from it when the
 * change event arrives.
 */
using System.Collections.Generic;
using Zendenor.Events;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	using Zenrorel.AirlineTycoon.Views.Components;
	using Zenrorel.AirlineTycoon.Views.HUD;
	using global::AirlineTycoon;
	using Zendenor.Services;
	
	/// <summary>
	/// Friend panel.
	/// </summary>
	public class FriendsPanel : BasePanel, IEnhancedScrollerDelegate
	{
		[Inject]
		DiContainer container;

		[Inject]
		PlayerModel playerModel;
		
		[Inject]
		EventsManager eventsManager;
		
        [Inject]
        public ISocialGameManager socialManager;

        [Inject]
        public AnalyticsManager analyticsManager;
        
        [Inject]
        public HUDMediator hud;
        
        private bool isInitialized;
        
        [Inject]
        private FriendListItem.Factory FriendListItemFactory;
        
		public Text friendCodeLabel;
		public EnhancedScroller scroller;
		public EnhancedScrollerCellView cellViewPrefab;
		public GameObject OnlineContent;
		public GameObject OfflineLabel;
		
		private SmallList<FriendVO> _data;
		
		private FriendListItem fliClicked;
		
		/// <summary>
		/// Runs after Zenject injection and creates the data list and hands the DI container to the
		/// scroller, both needed before the first FillContent.
		/// </summary>
		[PostInject]
		public void OnPostInject()
		{
			_data = new SmallList<FriendVO>();
			scroller.container = container;

			eventsManager.AddListener(EventList.REFERRAL_FRIEND_CHANGED, OnFriendChanged);
		}

		public override void Activate()
		{
			base.Activate();

			string id = playerModel.UniqId;

			// The friend code shown is the player's UniqId; without one the online content is
			// hidden, but the list is still filled.
			if (id != null && id != string.Empty)
			{
				OnlineContent.SetActive(true);
				OfflineLabel.SetActive(false);
				friendCodeLabel.text = string.Format("ATM_GENERAL_PANEL_149".ToLocalizedString(), id);
			}
			else
			{
				OnlineContent.SetActive(false);
				OfflineLabel.SetActive(true);
			}

			FillContent();
		}
		
		/// <summary>
		/// Replaces the entry with the same Id and refreshes while keeping the scroll position. If
		/// a cell was clicked for a claim, particles start from it: hard currency when its first
		/// CurrencyReward entry is positive, otherwise soft currency.
		/// </summary>
		private void OnFriendChanged(object arg1, EventsManagerArgs arg2)
		{
			FriendVO referral = ((ReferralFriendEventsManagerArgs)arg2).Friend;
			
			if (referral != null)
			{
				for(int i = 0; i < _data.Count; i++)
				{
					if (_data[i].Id == referral.Id)
					{
						_data[i] = referral;
						break;
					}
				}
				
				if (fliClicked != null)
				{
					if (fliClicked.data.Referral.CurrencyReward[0] > 0)
					{
						hud.PlayHardCurrencyParticleEffect(fliClicked.transform.position);
					}
					else
					{
						hud.SetSoftCurrencyParticlePosition(fliClicked.transform.position);
					}

					fliClicked = null;
				}
				
				FillContent(true);
			}
		}

		public void OnShareCode()
		{
			analyticsManager.LogReferralShare();

			// The share text combines the player's UniqId with the Google Play store URL.
			string shareText = string.Format("ATM_REFERRAL_1".ToLocalizedString(), playerModel.UniqId, AirlineTycoonManager.storeUrlGooglePlay);

			AndroidSocialGate.StartShareIntent("ATM_REFERRAL_0".ToLocalizedString(), //Referral
													shareText,
													string.Empty);
		}
		
		public void OnAddFriend()
		{
			eventsManager.Broacast(EventList.SHOW_POPUP, this, new PopupEventArgs(PopupContentList.ADD_FRIEND, "ATM_GENERAL_PANEL_152".ToLocalizedString(), true));
		}

		/// <summary>
		/// Clears and refills _data from the model's referral list in its order, and scrolls to the
		/// top unless onKeepPosition is set. If the model returns null, the list stays empty and
		/// the scroller is not reloaded.
		/// </summary>
		private void FillContent(bool onKeepPosition = false)
		{
			_data.Clear();
			
			if(!onKeepPosition)
				scroller.ScrollPosition = 0;
			
			scroller.Delegate = this;

			IList<FriendVO> friends = playerModel.GetReferralFriendsList();

			if (friends != null)
			{
				List<string> profilesToGet = new List<string>();

				for (int i = 0; i < friends.Count; i++)
				{
					// Only friends with a SocialId on the same platform as the running app are
					// gathered for GetPictures.
					if (friends[i].SocialId != null && friends[i].OS == Application.platform)
					{
						profilesToGet.Add(friends[i].SocialId);
					}

					_data.Add(friends[i]);
				}

				GetPictures(profilesToGet);

				scroller.ReloadData(onKeepPosition);
				isInitialized = true;
			}
		}
		
		private void GetPictures(List<string> profilesToGet)
		{
		}
		
		/// <summary>
		/// Copies each loaded picture onto every FriendVO whose SocialId matches the social
		/// friend's Id.
		/// </summary>
		private void OnProfilesLoaded(IList<SocialFriend> list)
		{
			foreach(SocialFriend fvo in list)
			{
				for(int i = 0; i < _data.Count; i++)
				{
					FriendVO friend = _data[i];

					if (friend.SocialId == fvo.Id)
					{
						friend.Picture = fvo.Picture;
					}
				}
			}
		}
		
		private void OnItemSelected(FriendListItem item)
		{
			if (item.data.Status == FriendStatus.Claimed)
			{
				eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE,
				                       this,
				                       new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_22".ToLocalizedString(), // You've already claimed this reward
				                                                  SystemMessageEventArgs.MessageType.Negative));
			}
			else if (item.data.Status == FriendStatus.Pending)
			{
				// Stored before ClaimReferral so OnFriendChanged can anchor the particle effect on
				// this cell.
				fliClicked = item;

				analyticsManager.LogReferralClaim();

				playerModel.ClaimReferral(item.data.Id);
			}
			else
			{
				OnShareCode();
			}
		}
		
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            if (_data == null)
            {
                return 1;
            }

            return _data.Count; 
         }
 
        /// <summary>
        /// Every cell has the same fixed size of 200 units.
        /// </summary>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            return 200;
        }
 
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
        	FriendListItem cellView = scroller.GetCellView(cellViewPrefab) as FriendListItem;
        	
        	cellView.transform.localPosition = Vector3.zero;
        	cellView.name = "Cell " + dataIndex.ToString(); 
			// Removing the handler before adding it keeps a recycled cell view from calling
			// OnItemSelected more than once per click.
			cellView.Click -= OnItemSelected;
			cellView.Click += OnItemSelected;
			cellView.SetData(_data[dataIndex]);
			
			return cellView;        	
        }
	}
}
