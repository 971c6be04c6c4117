/*
 * Boot scene: caps the frame rate at 30 and fades the splash in over 0.2 seconds. It then plays
 * the intro sound and marks the logo ready. The next Update starts loading the Game scene once.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using Zenrorel.AirlineTycoon.Configs;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Zenrorel.AirlineTycoon.Views.Scenes
{
	public class PreLoading : MonoBehaviour
	{
		public SpriteRenderer splash;

		private bool logoReady = false;
		private bool gameLoading = false;

		void Start ()
		{
			Application.targetFrameRate = 30;

			DOTween.Sequence ()
			       .Join (splash.DOColor (Color.white, 0.1f))
			       .PrependInterval (0.1f)
			       .OnComplete (OnShowLogoComplete);

			// FindObjectOfType returns null when no LoadingScreen exists, and this call would then
			// throw.
			FindObjectOfType<LoadingScreen>().IncrementSlider();
		}

		private void OnShowLogoComplete ()
		{
			logoReady = true;
			MasterAudio.PlaySound (SoundList.INTRO_SFX);
		}

		private void LoadGame ()
		{
			FindObjectOfType<LoadingScreen>().IncrementSlider();
			SceneManager.LoadSceneAsync ("Game");
		}

		void Update ()
		{
			if (logoReady && !gameLoading)
			{
				gameLoading = true;
				LoadGame ();
			}
		}
	}
}
