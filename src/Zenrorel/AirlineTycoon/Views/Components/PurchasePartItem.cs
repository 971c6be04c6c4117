using UnityEngine;
using UnityEngine.UI;
using Zenrorel.AirlineTycoon.VO;
using Zendenor.Core;
using DG.Tweening;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Views.HUD;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	/// <summary>
	/// One inventory row for an aircraft part: icon, quantity label and a pulse animation. It
	/// counts up one unit per `Refresh` toward a newly loaded quantity.
	/// </summary>
	public class PurchasePartItem : ZendenorBaseMonoBehaviour
	{
		[Inject] private AirlineTycoonConfig config;
		[Inject] private HUDMediator hud;

		public Text 	partsLabel;
		public Image 	partImage;

		public PartVO Data { get; private set; }

		int currentPartCount;

		public class Factory : GameObjectFactory<PurchasePartItem>
		{
		}

		public void Init (PlayerPartVO vo)
		{
			Data = vo.Part;
			// The part id must parse as an integer, which is used as the index into
			// `partsSprites`; non-numeric ids throw `FormatException`.
			partImage.sprite = 		config.partsSprites[int.Parse(vo.Part.Id)];
			partsLabel.text = 		"x" + vo.Quantity;
			currentPartCount = 		vo.Quantity;
		}

		public int PreloadEffect(PlayerPartVO vo)
		{
			// Returns how many `Refresh` calls are still needed. For example, a new quantity of 5
			// with 3 shown returns 2.
			return vo.Quantity - currentPartCount;
		}

		public void Refresh()
		{
			// Resets any running pulse to normal scale so rapid refreshes do not compound the
			// scale.
			DOTween.Kill (partImage.transform, false);
			partImage.transform.localScale = Vector3.one;
			// Two yoyo loops grow to 1.2 and back, ending at scale 1.
			partImage.transform.DOScale (1.2f, 0.1f).SetLoops(2, LoopType.Yoyo);

			hud.PlayGenericParticles (partImage.transform.position);

			currentPartCount++;
			partsLabel.text = "x" + currentPartCount;
		}
	}
}
