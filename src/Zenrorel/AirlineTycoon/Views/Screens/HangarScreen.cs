/*
 * Hangar screen, with no behaviour beyond what BaseScreen provides.
 */
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using UnityEngine;

namespace Zenrorel.AirlineTycoon.Views.Screens
{
	public class HangarScreen : BaseScreen 
	{}
}
