/*
 * Builds the airport scene for the player's current plane. Setup loads either the default city
 * airport, or the current city's airport with a parked plane, or a flying plane over sky and
 * clouds, each with a themed decoration prefab. OnEnable and Fade bring the social plane sprite,
 * its name label and the theme effects in and out. The rush methods play particle systems created
 * once in Awake, and each Setup call replaces the previous plane, airport and theme.
 */
using Zendenor.Core;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using UnityEngine;
using Zendenor.Resources;
using DG.Tweening;

namespace Zenrorel.AirlineTycoon.GameAssets.Airports {
	public class AirportTemplate : ZendenorBaseMonoBehaviour {
		public GameObject flySky;
		public Transform airplaneHolder;
		public Transform airportHolder;
		public ParticleSystem flyClouds;
		public ParticleSystem rushFailParticlePrefab;
		public ParticleSystem rushSuccessParticlesPrefab;

		[Inject] IResourcesManager resourcesManager;
		[Inject] PlayerModel playerModel;
		[Inject] AirlineTycoonConfig config;
		
		AirportTheme props;
		GameObject airport;
		GameObject airplane;
		PlayerAirplaneVO playerAirplaneVO;
		ParticleSystem rushFailParticles;
		ParticleSystem rushSuccessParticles;
		public SocialAirplaneManager socialAirplaneManager;
		
		public class Factory : GameObjectFactory<AirportTemplate>{}

		void Awake()
		{
			// Both effect systems are instantiated once and kept under this transform; the success
			// effect sits 9.3 units along local x.
			rushFailParticles = Instantiate(rushFailParticlePrefab);
			rushFailParticles.transform.parent = transform;
			
			rushSuccessParticles = Instantiate(rushSuccessParticlesPrefab);
			rushSuccessParticles.transform.parent = transform;
			rushSuccessParticles.transform.localPosition = new Vector3(9.3f,0f,0f);
		}

		void OnEnable()
		{
			socialAirplaneManager.airplaneSprite.DOFade(1,0.3f);
			socialAirplaneManager.nameLabel.gameObject.SetActive(true);
			
			if(props != null)
			{
				props.FadeIn();
			}
		}

		public void Fade() {
			FadeParticles(flyClouds);

			socialAirplaneManager.airplaneSprite.DOFade(0,0.3f);
			socialAirplaneManager.nameLabel.gameObject.SetActive(false);

			if(props != null)
			{
				props.FadeOut();
			}
		}

		void FadeParticles(ParticleSystem system) {
			// GetParticles copies the live particles into a buffer sized to maxParticles and
			// returns their count; SetParticles then writes back only that many, each with a
			// lifetime of 0.3, so the existing clouds vanish quickly.
			var particles = new ParticleSystem.Particle[system.maxParticles];
			var aliveParticles = system.GetParticles(particles);

			for (var i = 0; i < particles.Length; i++) {
				particles[i].lifetime = 0.3f;
			}

			system.SetParticles(particles, aliveParticles);
		}
		
		public void PlayRushFailed()
		{
			// Without a plane, the effect plays wherever it was last placed.
			if(airplane != null)
			{
				rushFailParticles.transform.parent = airplane.transform;
				rushFailParticles.transform.localPosition = new Vector3(0,-0.3f,0);
			}
			rushFailParticles.Play();
		}
		
		public void PlayRushSuccess()
		{
			rushSuccessParticles.Play();
		}
		
		public void Setup(PlayerAirplaneVO vo)
		{
			if(vo == null)
			{
				// With no airplane, only the default city's airport is added; the theme, plane and
				// particles stay as they are.
				airport = Instantiate(resourcesManager.Load("prefabs/Airports/", playerModel.DefaultCity.Prefab)) as GameObject;
				airport.transform.SetParent(airportHolder,false);
			}else{
				playerAirplaneVO = vo;

				if(playerAirplaneVO.CurrentCityInfos != null)
				{
					if(props != null)
					{
						Destroy(props.gameObject);
					}

					// Theme index 0 is used unless the city has an event with time remaining, in
					// which case the event's theme prefab index applies.
					var theme = 0;
					if(playerAirplaneVO.CurrentCityInfos.Event != null && playerAirplaneVO.CurrentCityInfos.EventRemainingTime > 0)
					{
						theme = playerAirplaneVO.CurrentCityInfos.Event.ThemePrefabId;
					}
					
					props = Instantiate(config.themes[theme]);
					props.transform.SetParent(transform,false);
				}

				if(airplane != null || airport != null) {
					// The fail particles may be parented under the old plane, so they are moved
					// back first; otherwise Destroy would remove them together with the plane.
					rushFailParticles.transform.parent = transform;
					Destroy(airplane);
					Destroy(airport);
				}

				socialAirplaneManager.Activate();

				if(vo.Flight != null && vo.Flight.RemainingTime > 0)
				{
					airplane = Instantiate(resourcesManager.Load("prefabs/Planes/", "Plane2")) as GameObject;
					// The airplane Id is parsed as an integer index into the sprite arrays, and
					// int.Parse throws on a non-numeric Id.
					airplane.GetComponent<SpriteRenderer>().sprite = config.airplanesFlySprites[int.Parse(vo.Airplane.Id)];
					airplane.transform.SetParent(airportHolder,false);
					
					flySky.SetActive(true);
					flyClouds.Play();
					if(props != null)
					{
						props.Hide();
					}
				}else{
					airplane = Instantiate(resourcesManager.Load("prefabs/Planes/", "Plane1")) as GameObject;
					airplane.GetComponent<SpriteRenderer>().sprite = config.airplanesGroundSprites[int.Parse(vo.Airplane.Id)];
					airport = Instantiate(resourcesManager.Load("prefabs/Airports/", vo.CurrentCityInfos.City.Prefab)) as GameObject;
					airport.transform.SetParent(airportHolder,false);
					airplane.transform.SetParent(airplaneHolder,false);
					
					props.Show();
					flySky.SetActive(false);
					flyClouds.Stop();
				}
			}
		}

		internal void Deactivate() {
			flyClouds.Stop();
		}
	}
}
