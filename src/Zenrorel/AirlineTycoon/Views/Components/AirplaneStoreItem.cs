/*
 * A scroller cell that shows one airplane in one of two modes. In the craftable mode it shows
 * price, owned count, required parts and crafting progress. In the owned mode it shows the parts
 * the airplane salvages into. Both Init overloads drop the TimeManager tick subscription first,
 * then set the labels, buttons and part slots they use, so a recycled cell does not carry its
 * previous airplane. An airplane under construction subscribes to the per-second tick, which
 * drives UpdateCraftingInfo until the next Init or destruction. The button handlers pass the cell
 * or player airplane to the Click, Claim and ApplyItems callbacks set by the owner.
 */
using UnityEngine;
using UnityEngine.UI;                               
using System;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;
using EnhancedUI.EnhancedScroller;
using Zenrorel.AirlineTycoon.Views.Panels;
using Zenject;
using DG;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Managers;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	public class AirplaneStoreItem : EnhancedScrollerCellView
	{
        public class Factory : GameObjectFactory<AirplaneStoreItem>
        {
        }

        [Inject]
        public AirlineTycoonConfig config;

        /// <summary>
        /// UpdateCraftingInfo colours the in-progress label with entry 0 and the finished label
        /// with entry 1, so the array needs at least two entries.
        /// </summary>
        public Color[] contstructionColors;

		public Text planeNameLabel;
		public Text qualityLabel;
		public Text rangeLabel;
		public Text speedLabel;

        public PriceComponent priceComponent;

        public Transform content;
        public GameObject confirmButton;
        public GameObject buttonImage;
        public GameObject claimButton;
        public GameObject itemsButton;
        public GameObject dismantleLabel;
        public GameObject lockedButton;

        public CanvasGroup canvasGroup;

        public Image planeImage;

        public Text countLabel;

        public Text lockLabel;

        public Text PartsLabel;

        public CanvasGroup disableGroup;

        /// <summary>
        /// Pre-made part slots that UpdateParts fills in order. Slots are reused, never created
        /// here, so the list needs one slot for each part that gets matched.
        /// </summary>
        public List<CraftPartItem> partList;

        public GameObject constructionInfoLabel;

        public ProgressTimerComponent timer;

        /// <summary>
        /// Gates OnClick: while false, a click only reveals the confirm button; once true, a click
        /// goes straight to Click.
        /// </summary>
        private bool confirmDisplayed = false;

        public VO.AirplaneVO airplane { get; private set; }

        public string airplaneId { get; private set; }

        public Action<AirplaneStoreItem> Click;

        [Inject]
        public Zenrorel.AirlineTycoon.Models.PlayerModel playerModel;

        [Inject]
        public CraftPartItem.Factory partItemFactory;

        [Inject]
        public TimeManager timeManager;


        /// <summary>
        /// Set only by the craftable Init. It is null when the airplane is not being built, and
        /// that decides whether the crafting timer runs.
        /// </summary>
        VO.PlayerAirplaneVO playerAirplane;
        public Action<VO.PlayerAirplaneVO> Claim;
        public Action<VO.PlayerAirplaneVO> ApplyItems;
      
        public void OnInUseClick()
        {
            if (Click != null)
            {
                Click(this);
            }
        }

        /// <summary>
        /// Two-step purchase: the first click swaps the main button for the confirm button, and the
        /// next click reports the choice through Click.
        /// </summary>
        public void OnClick()
        {
            if (!confirmDisplayed)
            {
                DisplayConfirm();
            }
            else
            {
                if (Click != null)
                {
                    Click(this);
                }
            }
        }

        public void OnApplyItems()
        {
            if (ApplyItems != null)
            {
                ApplyItems(playerAirplane);
            }
        }

        public void OnClaim()
        {
            if (Claim != null)
            {
                Claim(this.playerAirplane);
            }
        }

        private void DisplayConfirm()
		{
            // Set before the tweens start, so a click during the two 0.2 s animations already
            // counts as confirmation.
            confirmDisplayed = true;

			// Starting at zero scale lets the sequence grow the confirm button after the main
			// button has shrunk away.
			confirmButton.transform.localScale = Vector3.zero;
            confirmButton.gameObject.SetActive(true);
            DOTween.Sequence().Append(buttonImage.transform.DOScale(0, 0.2f)).Append(confirmButton.transform.DOScale(1, 0.2f)).OnComplete(()=>confirmDisplayed = true);    
        }

        public void Hide()
        {
            canvasGroup.DOFade(0, 0.3f).OnComplete(()=>gameObject.SetActive(false));
        }

        /// <summary>
        /// Compares owned quantities against RequiredPartsDictionary, so it suits a cell filled by
        /// the craftable Init.
        /// </summary>
        public void Refresh(IList<VO.PlayerPartVO> parts)
        {
            UpdateParts(parts, airplane.RequiredPartsDictionary);
        }

		public void Init(VO.CraftableAirplaneVO craftableAirplane, IList<VO.PlayerPartVO> parts, int count)
        {
            // Dropping any earlier subscription first keeps a recycled cell from getting the tick
            // twice or for its previous airplane.
            timeManager.SecondElapsed -= OnSecondElapsed;


            confirmDisplayed = false;

            this.playerAirplane = craftableAirplane.PlayerAirplane;

            airplane = craftableAirplane.Airplane;
            this.airplaneId = airplane.Id;
            // The airplane Id is parsed as the index into the mini sprite array, so Ids must be
            // numeric and within that array.
            this.planeImage.sprite = config.airplanesMiniSprites[int.Parse(airplane.Id)];
            planeImage.SetNativeSize();
			this.planeNameLabel.text = airplane.Name.ToLocalizedString();
			this.qualityLabel.text = airplane.Capacity.ToString();
			// For example, a Range of 3 displays 3000.
			this.rangeLabel.text = (airplane.Range * 1000).ToString();
			// For example, an OrbitalTime of 40000 shows (100000 - 40000) / 100 = 600, so a
			// shorter orbital time shows a higher value.
			this.speedLabel.text = ((100000 - airplane.OrbitalTime) / 100).ToString();

            // With FTUEEnabled, airplane "2" shows a zero price in two currency slots instead of
            // its configured cost.
            if (playerModel.FTUEEnabled && airplane.Id == "2")
            {
                IList<int> cost = new List<int>(){ 0, 0 };
                priceComponent.SetPrice(cost, config.currencySprites);
            }
            else
            {
                priceComponent.SetPrice(airplane.Cost, config.currencySprites);
            }


            buttonImage.transform.localScale = Vector3.one;
            confirmButton.gameObject.SetActive(false);
            this.dismantleLabel.SetActive(false);
            PartsLabel.text = "ATM_GENERAL_PANEL_27".ToLocalizedString();
            UpdateParts(parts, airplane.RequiredPartsDictionary);

            this.priceComponent.gameObject.SetActive(true);
            countLabel.transform.parent.gameObject.SetActive(true);
            countLabel.text = "x" + count;

            // This overrides the reset above, so in this mode the first OnClick calls Click
            // directly, with no confirm step.
            confirmDisplayed = true;

            // A level-locked airplane is dimmed to half alpha, loses every action button and its
            // stats, and shows the required level in the lock label.
            if (airplane.UnlockAfterLevel > playerModel.Level)
            {
                this.disableGroup.alpha = 0.5f;
                claimButton.SetActive(false);
                itemsButton.SetActive(false);
                buttonImage.SetActive(false);
                lockedButton.SetActive(false);
                content.gameObject.SetActive(false);
                lockLabel.gameObject.SetActive(true);
                lockLabel.text = string.Format("ATM_GENERAL_PANEL_117".ToLocalizedString(), airplane.UnlockAfterLevel);
            }
            else
            {
                this.disableGroup.alpha = 1;

                claimButton.SetActive(false);
                itemsButton.SetActive(false);
                buttonImage.SetActive(true);
                lockedButton.SetActive(false);

                lockLabel.gameObject.SetActive(false);
                content.gameObject.SetActive(true);
            }

            // Only an airplane under construction follows the tick. Otherwise the timer shows the
            // first CRAFTTIMElvl entry as both remaining and total time.
            if (playerAirplane != null)
            {
                this.timeManager.SecondElapsed += OnSecondElapsed;
                UpdateCraftingInfo();
            }
            else
            {
                constructionInfoLabel.SetActive(false);
                timer.RefreshTimer(airplane.CRAFTTIMElvl[0], airplane.CRAFTTIMElvl[0], false);
            }

        }

        void OnSecondElapsed()
        {
            UpdateCraftingInfo();
        }

        /// <summary>
        /// Rebuilt on every tick from the player airplane. A remaining time of 0 shows the claim
        /// button and the finished label; any other value shows the items button and the
        /// in-progress label.
        /// </summary>
        void UpdateCraftingInfo()
        {
            claimButton.SetActive(playerAirplane.UpgradeRemainingTime == 0);
            itemsButton.SetActive(!(playerAirplane.UpgradeRemainingTime == 0));
            buttonImage.SetActive(false);


            int remaining = playerAirplane.UpgradeRemainingTime;
            int total = playerAirplane.UpgradeTime;


            constructionInfoLabel.SetActive(true);

            if (playerAirplane.UpgradeRemainingTime == 0)
            {
                constructionInfoLabel.GetComponent<Text>().color = contstructionColors[1];
                constructionInfoLabel.GetComponent<Text>().text = "ATM_GENERAL_PANEL_140".ToLocalizedString();
            }
            else
            {
                constructionInfoLabel.GetComponent<Text>().color = contstructionColors[0];
                constructionInfoLabel.GetComponent<Text>().text = "ATM_GENERAL_PANEL_133".ToLocalizedString();
            }

            // Stats are hidden while building, so the construction label and timer take their
            // place.
            content.gameObject.SetActive(false);
            timer.RefreshTimer(remaining, total, false);


        }

		/// <summary>
		/// Fills the cell for an owned airplane: no price or count, salvage yields instead of
		/// required parts, and no tick subscription.
		/// </summary>
		public void Init(VO.PlayerAirplaneVO vo, IList<VO.PartVO> parts)
        {
            timeManager.SecondElapsed -= OnSecondElapsed;
            // Clears any crafting progress left from an earlier use of the cell.
            timer.RefreshTimer(0, 0, false);


            lockLabel.gameObject.SetActive(false);
            confirmDisplayed = false;
            airplane = vo.Airplane;
            // Here airplaneId is the player airplane's own Id, not the airplane type Id used for
            // the sprite.
            airplaneId = vo.Id;
            this.planeImage.sprite = config.airplanesMiniSprites[int.Parse(vo.Airplane.Id)];
            planeImage.SetNativeSize();
            this.planeNameLabel.text = vo.Airplane.Name.ToLocalizedString();
            this.qualityLabel.text = vo.Airplane.Capacity.ToString();
            this.rangeLabel.text = (vo.Airplane.Range * 1000).ToString();
            this.speedLabel.text = ((100000 - vo.Airplane.OrbitalTime) / 100).ToString();
            buttonImage.transform.localScale = Vector3.one;
            confirmButton.gameObject.SetActive(false);

            // An airplane in flight or waiting to be claimed shows the locked button instead of
            // the usual action button.
            if (vo.InFlight || vo.InClaimState)
            {
                buttonImage.SetActive(false);
                lockedButton.SetActive(true);
            }
            else
            {
                buttonImage.SetActive(true);
                lockedButton.SetActive(false);
            }

            this.priceComponent.gameObject.SetActive(false);
            this.countLabel.transform.parent.gameObject.SetActive(false);
            PartsLabel.text = "ATM_GENERAL_PANEL_28".ToLocalizedString();
            UpdateParts(parts, vo.Airplane.SalvagedPartsDictionary);

            claimButton.SetActive(false);
            itemsButton.SetActive(false);
            constructionInfoLabel.SetActive(false);
		}

        /// <summary>
        /// Hides every slot first. Then, for each required part id, it finds the matching owned
        /// part and fills the next slot with that part and the needed count. j advances only on a
        /// match, so filled slots stay contiguous from 0, and an id with no matching entry in parts
        /// gets no slot.
        /// </summary>
        void UpdateParts(IList<VO.PlayerPartVO> parts, IDictionary<string, int> list) 
        {
            int i = 0;
            for(i = 0; i < partList.Count ; ++i)
            {
                partList[i].gameObject.SetActive(false);

            }

            int j = 0;
            foreach (KeyValuePair<string, int> item in list)
            {

                foreach (VO.PlayerPartVO part in parts)
                {
                    if (part.Part.Id == item.Key)
                    {
                        CraftPartItem partItem = partList[j];
                        partItem.config = config;
                        partItem.Init(part, item.Value);
                        partItem.gameObject.SetActive(true);
                        j++;
                        break;
                    }
                }

            }          


        }


        /// <summary>
        /// Works like the owned-parts overload, but matches part definitions by Id and shows the
        /// salvage yield.
        /// </summary>
        void UpdateParts(IList<VO.PartVO> parts, IDictionary<string, int> list)
        {
            int i = 0;
            for (i = 0; i < partList.Count; ++i)
            {
                partList[i].gameObject.SetActive(false);
  
            }

            int j = 0;
            foreach (KeyValuePair<string, int> item in list)
            {

                foreach(VO.PartVO part in parts)
                {
                    if(part.Id == item.Key)
                    {
                        CraftPartItem partItem = partList[j];
                        partItem.config = config;
                        partItem.Init(part, item.Value);
                        partItem.gameObject.SetActive(true);
                        j++;
                        break;
                    }
                }

            }



        }

        void OnDestroy()
        {
            Click = null;
            // Unsubscribing keeps TimeManager from holding a reference to a destroyed cell.
            timeManager.SecondElapsed -= OnSecondElapsed;
        }
	}
}
