/*
 * Sets a UI Text's font and shows the localized string for `LocalizationKey`. It updates the text
 * on each language change until the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	[RequireComponent (typeof (Text))]
	public class NorsfelUIText : MonoBehaviour {

		public string LocalizationKey;
		private Text TextLabel;

		// Use this for initialization
		void Start ()
		{
			TextLabel = GetComponent<Text>();
			TextLabel.font = (Font) Resources.Load("Fonts/Airline_Tycoon_Main");

			Refresh(null, null);
			// Subscribed after the first fill; `OnDestroy` removes it so the event does not keep a
			// destroyed label alive.
			Language.LanguageChange += Refresh;
		}

		void OnDestroy ()
		{
			Language.LanguageChange -= Refresh;
		}
		
		private void Refresh(object sender, System.EventArgs e)
		{
			// An empty key leaves whatever text the label already has.
			if(LocalizationKey != string.Empty)
				TextLabel.text = Language.Get(LocalizationKey);
		}
	}
}
