using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Manager;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.HUD;
using AirlineTycoon;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
    /// <summary>
    /// The panel that display information about a level up
    /// </summary>
    public class LevelUpPanel : BasePanel
    {
        //The label displaying the new level
        public Text levelLabel;
        //The label displaying the unlocked reward
        public PriceComponent reward;

        //The group holding all the new locked staff icons
        public Transform staffGroup;
        //The group holding all the new locked airplanes icons
        public Transform airplaneGroup;

        //The label holding the new number of airports that'll be unlocked
        public Text airportsLabel;


        //object to show up when no staff is unlocked
        public GameObject noStaff;
        //object to show up when no airport is unlocked
        public GameObject noAirports;
        //object to show up when no airplane is unlocked
        public GameObject noAirplanes;

        [Inject]
        private HUDMediator hud;

        [Inject]
        private FTUEManager FTUEManager;


        [Inject]
        private AirlineTycoonConfig config;

        [Inject]
        private PlayerModel playerModel;
        [Inject]
        private StaffModel staffModel;
        [Inject]
        private AirplaneModel airplaneModel;
        [Inject]
        private ItemModel itemModel;
        [Inject]
        private CityModel cityModel;
        [Inject]
        protected EventsManager eventsManager;

        [Inject]
        private GameConfigVO gameConfig;

        private List<StaffVO> newStaffList;
        private List<AirplaneVO> newAirplaneList;
        private List<CityVO> newCityList;

        public LevelUpPanel()
        {
        }

        public void GetUnlockedContentForLevel(int level)
        {
            IList<StaffVO> allstaff = staffModel.Get();
            IList<AirplaneVO> allAirplanes = airplaneModel.Get();
            IList<ItemVO> allItems = itemModel.Get();
            IList<CityVO> allCities = cityModel.Get();
    

            newStaffList = new List<StaffVO>();
            newAirplaneList = new List<AirplaneVO>();
            newCityList = new List<CityVO>();

            foreach (StaffVO vo in allstaff)
            {
                if (vo.UnlockAfterLevel == level)
                {
                    newStaffList.Add(vo);
                }
            }

            foreach (AirplaneVO vo in allAirplanes)
            {
                if (vo.UnlockAfterLevel == level)
                {
                    newAirplaneList.Add(vo);
                }
            }

            foreach (CityVO vo in allCities)
            {
                if (vo.UnlockAfterLevel == level)
                {
                    newCityList.Add(vo);
                }
            }
        }



        /// <summary>
        /// Activates the panel and display all the new content
        /// </summary>
        public override void Activate()
        {

            levelLabel.text = playerModel.Level.ToString();
            GetUnlockedContentForLevel(playerModel.Level);

            reward.SetPrice(new List<int>() { playerModel.LevelUpReward, 0 }, config.currencySprites, true);
            hud.ShowVictoryParticles(true);
            FillView();
            audioManager.PlaySound(SoundList.ATM_SFX_LEVEL_UNLOCK);
        }

        /// <summary>
        /// Deactivates the panel and remove the new content view
        /// </summary>
        public override void Deactivate()
        {
            hud.ShowVictoryParticles(false);
            UnloadContent();
        }

        private void UnloadContent()
        {
            foreach (Transform child in staffGroup.transform)
            {
                GameObject.Destroy(child.gameObject);
            }

            foreach (Transform child in airplaneGroup.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
        }


        private void FillView()
        {
            //Staff
            noStaff.SetActive(newStaffList.Count == 0);
            foreach (StaffVO vo in newStaffList)
            {
                GameObject gameObject = new GameObject();
                Image image = gameObject.AddComponent<Image>();
                image.sprite = config.staffSprites[int.Parse(vo.Id)];
                image.transform.SetParent(staffGroup, false);
            }


            //Airplane
            noAirplanes.SetActive(newAirplaneList.Count == 0);
            foreach (AirplaneVO vo in newAirplaneList)
            {
                GameObject gameObject = new GameObject();
                Image image = gameObject.AddComponent<Image>();
                image.sprite = config.airplanesMiniSprites[int.Parse(vo.Id)];
                image.transform.SetParent(airplaneGroup, false);
            }

            //Airport
            noAirports.SetActive(newCityList.Count == 0);
            airportsLabel.gameObject.SetActive(newCityList.Count > 0);

            airportsLabel.text = "+" + newCityList.Count.ToString();

        }

        /// <summary>
        /// Event triggered when the open button is pressed
        /// </summary>
        public void OnOpenButtonPressed()
        {
            hud.PlayHardCurrencyParticleEffect(reward.transform.position);
            playerModel.AddLevelUpReward();
            OnBack.Invoke();
            if (playerModel.Level < 5)
            {
                playerModel.RestartTuto();
                FTUEManager.Init();
            }
        }
    }
}
