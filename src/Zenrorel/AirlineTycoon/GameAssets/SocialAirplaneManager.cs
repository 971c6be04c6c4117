/*
 * Sends a single labelled airplane across the scene from time to time, naming it after a social
 * friend or a localized stock name. Activate takes the current friends list, resets through
 * Deactivate, then re-enables the object with a short first cooldown. FixedUpdate counts the
 * cooldown down and calls ShowAirplane, which places the one airplane Transform at fromX and
 * tweens it to toX.
 */
using Zendenor.Core;
using Zendenor.Services;
using DG.Tweening;
using Zenrorel.AirlineTycoon.Configs;
using UnityEngine;

namespace Zenrorel.AirlineTycoon.GameAssets
{

    using System.Collections.Generic;

    using Zenrorel.AirlineTycoon.VO;

    using Zenject;

    public class SocialAirplaneManager : ZendenorBaseMonoBehaviour
    {
        public float speed;

        public float minHeight;

        public float maxHeight;

        public float minSpawnRate;

        public float maxSpawnRate;

        public float fromX;

        public float toX;


        private float spawnCooldown;

        public Transform airplane;

        public TextMesh nameLabel;

        public SpriteRenderer airplaneSprite;

        [Inject]
        private AirlineTycoonConfig config;

        [Inject]
        private ISocialGameManager socialGameManager;

        [Inject]
        private GameConfigVO gameConfig;

        private IList<SocialFriend> friendsList;

        private string playerNameTemplate = "ATM_PLAYER_NAME_";

        private int numberOfTemplates = 50;

        public void Activate()
        {
            this.friendsList = socialGameManager.Friends;

            Debug.Log("MANAGER FRIENDS");

            // Stops any running flight and hides the airplane before the object is switched back
            // on.
            Deactivate();

            gameObject.SetActive(true);

            spawnCooldown = Random.Range(1f, 2f);
        }

        public void Deactivate()
        {
            DOTween.Kill(airplane);
            airplane.gameObject.SetActive(false);

            gameObject.SetActive(false);
        }

        public void ShowAirplane()
        {
            string friendName = null;
            if (friendsList != null && friendsList.Count > 0)
            {
                int percent = Random.Range(0, 100);

                // percent runs from 0 to 99, so a SocialAirplanePercent of 30 picks a friend on 30
                // of the 100 possible values.
                if (percent < gameConfig.SocialAirplanePercent)
                {
                    var friend = friendsList[Random.Range(0, friendsList.Count)];
                    friendName = friend.Name;
                }
            }

            if (friendName == null)
            {
                // The int overload of Random.Range excludes its upper bound, so the suffix runs
                // from 1 to numberOfTemplates.
                friendName = AirlineTycoonExtensions.ToLocalizedString(playerNameTemplate + Random.Range(1, numberOfTemplates + 1));
            }

            nameLabel.text = friendName;
            // The range starts at 1, so index 0 of airplanesFlySprites is never chosen.
            airplaneSprite.sprite = config.airplanesFlySprites[Random.Range(1, config.airplanesFlySprites.Length)];

            float height = Random.Range(minHeight, maxHeight);

            airplane.localPosition = new Vector2(fromX, height);

            // speed is the flight duration in seconds; the Linear ease keeps the pace even across
            // the screen.
            airplane.DOLocalMoveX(toX, speed).SetEase(Ease.Linear);

            airplane.gameObject.SetActive(true);
        }

        public void FixedUpdate()
        {


            if (spawnCooldown <= 0)
            {
                ShowAirplane();

                // The int overload gives a whole number from 15 to 59 seconds between flights.
                spawnCooldown = Random.Range(15, 60);
            }
            else
            {
                spawnCooldown -= Time.deltaTime;
            }

        }
    }

}
