using System;
using UnityEngine;
using UnityEngine.UI;
using Zendenor.Core;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	/// <summary>
	/// An airport on the map: its name (shown once zoomed in), its level and whether it is locked
	/// or closed by an event. A tap hands it to Click.
	/// </summary>
	public class MapAirport : ZendenorBaseMonoBehaviour
	{
		public class Factory : GameObjectFactory<MapAirport>
		{
		}

		public Text nameLabel;
		public Text levelLabel;
		public GameObject lockedIcon;
		public GameObject closedIcon;

		public Action<MapAirport> Click;

		public CityInfosVO Data { get; private set; }

		/// <summary>
		/// The map's zoom step: 0 is the whole map.
		/// </summary>
		public int DetailLevel { get; set; }

		public void Init(CityInfosVO vo)
		{
			Data = vo;
			Refresh();
		}

		public void Refresh()
		{
			nameLabel.text = Data.City.Name.ToLocalizedString();
			nameLabel.gameObject.SetActive(DetailLevel > 0);
			levelLabel.text = Data.Level.ToString();
			lockedIcon.SetActive(Data.Status == CityStatus.Locked);
			closedIcon.SetActive(Data.Status == CityStatus.NotUseable);
		}

		public void OnClick()
		{
			if (Click != null)
				Click(this);
		}
	}
}
