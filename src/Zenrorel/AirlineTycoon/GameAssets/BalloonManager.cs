/*
 * Spawns one reusable gift balloon that drifts across the screen at random intervals, but only
 * when online with a rewarded video ready. Activate resets state and sets the first countdown,
 * FixedUpdate counts it down, and Deactivate stops the flight and hides both the balloon and the
 * spawner.
 */
using System;
using Zendenor.Core;
using Zendenor.Services;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Views.Components;
using DG.Tweening;
using UnityEngine;
using Zenject;
using Zenrorel.AirlineTycoon.Models;

namespace Zenrorel.AirlineTycoon.GameAssets {
	public class BalloonManager : ZendenorBaseMonoBehaviour {
		public float speed;
		public float minHeight;
		public float maxHeight;
		public float minSpawnRate;
		public float maxSpawnRate;
		public float fromX;
		public float toX;

		[Inject] GameConfigVO config;
		[Inject] CurrencyBalloonItem.Factory factory;
		[Inject] protected IAdsManager adsManager;
		[Inject] protected AirlineTycoonManager gameManager;

		float spawnCooldown;
		RectTransform balloon;

		[PostInject]
		public void Initialize() {
			balloon = factory.Create().GetComponent<RectTransform>();
		}

		public void Activate(bool isNew) {
			Deactivate();
			if(gameManager.IsInternetAvailable())
			{
				adsManager.PreloadRewardedVideoAds();
			}
			gameObject.SetActive(true);
			var first = 0f;
			if(isNew) {
				// The integer overload of Random.Range excludes its upper bound, so a new
				// activation always waits 1 second.
				first = UnityEngine.Random.Range(1,2);
			} else {
				first = UnityEngine.Random.Range(config.VideoRate[0],config.VideoRate[1]);
			}
			spawnCooldown = first;
		}

		public void Deactivate() {
			DOTween.Kill(balloon, false);
			balloon.gameObject.SetActive(false);
			gameObject.SetActive(false);
		}

		void ShowBalloon() {
			if(gameManager.IsInternetAvailable() && adsManager.IsRewardedVideoAdsAvailable()) // If the video ads ar available
			{
				balloon.transform.SetParent(transform, false);

				// The balloon starts at fromX at a random height between minHeight and maxHeight,
				// then moves horizontally to toX, with speed used as the tween duration in
				// seconds.
				var height = UnityEngine.Random.Range(minHeight, maxHeight);
				balloon.anchoredPosition = new Vector2(fromX, height);
				var end = new Vector2(toX, height);
				balloon.DOAnchorPos(end, speed, false);
				balloon.gameObject.SetActive(true);
			}
		}

		public void FixedUpdate() {
			if (spawnCooldown <= 0) {
				ShowBalloon();
				// The cooldown resets whether or not a balloon was shown; for example, a VideoRate
				// of 30 and 60 schedules the next try 30 to 60 seconds later.
				spawnCooldown = UnityEngine.Random.Range(config.VideoRate[0],config.VideoRate[1]);
			} else {
				spawnCooldown -= Time.deltaTime;
			}
		}
	}
}
