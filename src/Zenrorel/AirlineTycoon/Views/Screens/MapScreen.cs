/*
 * Map screen, with no behaviour beyond what BaseScreen provides.
 */
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Models;
using UnityEngine.UI;

namespace Zenrorel.AirlineTycoon.Views.Screens
{
	public class MapScreen : BaseScreen
	{}
}
