/*
 * A scroller cell for one staff member. It shows picture, quality, cost, level, XP and energy
 * pips, with an action button laid out by the panel mode. Init resets the confirm state,
 * visibility and alpha before calling ReFreshView; InitWithoutMode only refreshes the data, with
 * mode None. In Fire mode the first click reveals a confirm button and only the next one invokes
 * Click; in other modes Click fires at once. When a disable group is assigned, level-locked staff
 * are dimmed and lose their buttons.
 */
using System;
using Zendenor.Events;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Views.Panels;
using Zenrorel.AirlineTycoon.VO;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using System.Linq;

namespace Zenrorel.AirlineTycoon.Views.Components
{
    public class CrewListItem : EnhancedScrollerCellView
    {
        public class Factory : GameObjectFactory<CrewListItem>
        {
        }

        [Inject]
		public AirlineTycoonConfig config;

		[Inject]
		private EventsManager eventsManager;

		[Inject]
		private GameConfigVO gameConfig;

        [Inject]
        public Zenrorel.AirlineTycoon.Models.PlayerModel playerModel;

        public GameObject defaultButton;
        public GameObject confirmButton;
        public GameObject disabledButton;
        public Text buttonLabel;
        public Text disabledButtonLabel;
        public PriceComponent priceComponent;
        public Image buttonImage;

        public Image staffPicture;
        public Text qualityLabel;
        public PriceComponent costValueLabel;
        public Text nameLabel;
        public Text levelLabel;
        public Slider levelSlider;
        public CanvasGroup canvasGroup;

        /// <summary>
        /// Decides both the button layout in ReFreshView and whether OnClick needs the confirm
        /// step.
        /// </summary>
        private ManageStaffPanel.StaffPanelMode mode;
        public string StaffId { get; private set; }

        public Action<CrewListItem> Click;


        public GameObject dataContainer;
        public GameObject disableGameObject;
        public CanvasGroup disableGroup;

        public Text lockLabel;

        public Sprite EnabledEnergySprite;
        public Sprite DisabledEnerySprite;
        public Transform EnergyContainer;

        public Text EnergyTimerLabel;

        /// <summary>
        /// Swaps the data view for the placeholder object; ReFreshView swaps them back.
        /// </summary>
        public void Disable()
        {
            dataContainer.SetActive(false);
            disableGameObject.SetActive(true);
        }

        public void SetData(StaffData data)
        {
            Init(data.vo, data.mode, data.isCurrentStaff);
        }

        /// <summary>
        /// Fades to zero without deactivating the object; Init restores alpha 1.
        /// </summary>
        public void Hide()
        {
            canvasGroup.DOFade(0, 0.3f);
        }

		/// <summary>
		/// Tapping a staff member who is in use only broadcasts the negative system message; no
		/// callback fires.
		/// </summary>
		public void OnInUseClick()
		{
            eventsManager.Broacast(EventList.DISPLAY_SYSTEM_MESSAGE, this, new SystemMessageEventArgs("ATM_ALERT_NEGATIVE_30".ToLocalizedString(), SystemMessageEventArgs.MessageType.Negative));

			
		}

        public void OnClick()
        {
            if(mode == ManageStaffPanel.StaffPanelMode.Fire)
            {
                if(!confirmDisplayed)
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
            else
            {
                if(Click!=null)
                {
                    Click(this);
                }
            }

        }

        /// <summary>
        /// Init resets this. In Fire mode the first click sets it through DisplayConfirm, so the
        /// second click reaches Click.
        /// </summary>
        bool confirmDisplayed = false;

        private void DisplayConfirm()
        {
            // Set before the tweens start, so a click during the 0.2 s animation already counts as
            // confirmation.
            confirmDisplayed = true;

            confirmButton.transform.localScale = Vector3.zero;
            confirmButton.gameObject.SetActive(true);
            DOTween.Sequence().Append(buttonImage.transform.DOScale(0, 0.2f)).Append(confirmButton.transform.DOScale(1, 0.2f)).OnComplete(() => confirmDisplayed = true);
        }

        public void Init(PlayerStaffInfosVO vo, ManageStaffPanel.StaffPanelMode mode, bool isCurrentStaff)
        {
            confirmDisplayed = false;
            // The cell may have been faded by Hide, so its visibility and alpha are restored
            // before the refresh.
            gameObject.SetActive(true);
            canvasGroup.alpha = 1;

            StaffId = vo.Id;
            buttonImage.transform.localScale = Vector3.one;

            ReFreshView(vo, mode, isCurrentStaff);

        }

        /// <summary>
        /// Leaves confirmDisplayed, scale and alpha as they were. With mode None the switch below
        /// matches no case, so the buttons keep their current state.
        /// </summary>
        public void InitWithoutMode(PlayerStaffInfosVO vo)
        {
            StaffId = vo.Id;

            ReFreshView(vo, ManageStaffPanel.StaffPanelMode.None, false);
        }

        void ReFreshView(PlayerStaffInfosVO vo, ManageStaffPanel.StaffPanelMode mode, bool isCurrentStaff)
        {
            dataContainer.SetActive(true);
            disableGameObject.SetActive(false);
            this.mode = mode;


            // The staff Id is parsed as the index into the staff sprite array.
            this.staffPicture.sprite = config.staffSprites[int.Parse(vo.Staff.Id)];
            this.qualityLabel.text = vo.TotalQuality.ToFormattedPrice();

            this.nameLabel.text = vo.Staff.Name.ToLocalizedString();
            this.costValueLabel.SetPrice(vo.TotalCost, config.currencySprites);
            this.levelLabel.text = vo.Level.ToString();
            this.levelSlider.value = vo.XPPercent;

            // Energy pips and the timer are optional. Cells without an EnergyContainer skip this
            // block, so EnergyTimerLabel is only needed when a container is set.
            if(EnergyContainer!= null)
            {
                int energy = (int)Math.Floor(vo.Energy);
                int max = vo.MaxEnergy;

                // Full energy shows one message. Otherwise the refill time is shown in whole
                // minutes rounded up, so 90 seconds gives 2. With no refill pending, the label is
                // empty.
                if (energy == max)
                    EnergyTimerLabel.text = "ATM_GENERAL_PANEL_180".ToLocalizedString();
                else if (vo.NextRefillRemainingTime > 0)
                    EnergyTimerLabel.text = string.Format("ATM_GENERAL_PANEL_143".ToLocalizedString(), Mathf.Ceil(vo.NextRefillRemainingTime / 60f));
                else
                    EnergyTimerLabel.text = string.Empty;


                // Each child is one pip, and energy and max count down together. For example,
                // energy 2.7 (floored to 2) and max 4 over five children gives two filled pips,
                // two empty ones and a hidden fifth.
                foreach (Transform t in EnergyContainer)
                {
                    if (max > 0)
                    {
                        var image = t.GetComponent<Image>();
                        if (energy > 0)
                        {
                            image.sprite = EnabledEnergySprite;
                        }
                        else
                        {
                            image.sprite = DisabledEnerySprite;
                        }

                        // The image sits on the pip itself, so this shows again a pip that an
                        // earlier refresh with a lower max had hidden.
                        image.gameObject.SetActive(true);
                    }
                    else
                    {

                        t.gameObject.SetActive(false);
                    }

                    --energy;
                    --max;
                }
            }


            // The lock applies only when a disable group is assigned. Without one, the lock label
            // and alpha are left as they were.
            if (disableGroup != null && vo.Staff.UnlockAfterLevel > playerModel.Level)
            {
                this.disableGroup.alpha = 0.5f;
                confirmButton.gameObject.SetActive(false);
                disabledButton.gameObject.SetActive(false);
                defaultButton.gameObject.SetActive(false);
                lockLabel.text = string.Format("ATM_GENERAL_PANEL_117".ToLocalizedString(),vo.Staff.UnlockAfterLevel);
                lockLabel.gameObject.SetActive(true);
            }
            else
            {
                if(disableGroup!=null)
                {
                    lockLabel.gameObject.SetActive(false);
                    this.disableGroup.alpha = 1;
                }


                switch (mode)
                {
                    // Hire shows the price inside the default button instead of a text label.
                    case ManageStaffPanel.StaffPanelMode.Hire:
                        defaultButton.gameObject.SetActive(true);
                        confirmButton.gameObject.SetActive(false);
                        disabledButton.gameObject.SetActive(false);
                        this.priceComponent.gameObject.SetActive(true);
                        this.priceComponent.SetPrice(vo.Staff.Cost, config.currencySprites);
                        this.buttonLabel.gameObject.SetActive(false);
                        break;
                    case ManageStaffPanel.StaffPanelMode.Train:
                        defaultButton.gameObject.SetActive(true);
                        confirmButton.gameObject.SetActive(false);
                        disabledButton.gameObject.SetActive(false);
                        this.priceComponent.gameObject.SetActive(false);
                        this.buttonLabel.gameObject.SetActive(true);
                        this.buttonLabel.text = Language.Get("ATM_GENERAL_BUTTON_9");
                        break;
                    case ManageStaffPanel.StaffPanelMode.Fire:
                        // A staff member who is available gets the fire button, and one in use
                        // gets the disabled button. Any other status leaves the buttons as they
                        // were.
                        switch (vo.Status)
                        {
                            case StaffStatus.Available:
                                defaultButton.gameObject.SetActive(true);
                                confirmButton.gameObject.SetActive(false);
                                disabledButton.gameObject.SetActive(false);
                                this.priceComponent.gameObject.SetActive(false);
                                this.buttonLabel.gameObject.SetActive(true);
                                this.buttonLabel.text = Language.Get("ATM_GENERAL_BUTTON_10");

                                break;
                            case StaffStatus.InUse:
                                defaultButton.gameObject.SetActive(false);
                                confirmButton.gameObject.SetActive(false);
                                disabledButton.gameObject.SetActive(true);
                                this.priceComponent.gameObject.SetActive(false);
                                this.buttonLabel.gameObject.SetActive(false);
                                break;

                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Detaches the cell from its parent when the scroller recycles it. Passing false keeps the
        /// local position values rather than the world position.
        /// </summary>
        public void OnRecycled()
        {
            transform.SetParent(null, false);
        }
    }
}
