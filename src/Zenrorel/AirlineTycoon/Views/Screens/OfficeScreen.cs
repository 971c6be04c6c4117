/*
 * Office screen, with no behaviour beyond what BaseScreen provides.
 */
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;

namespace Zenrorel.AirlineTycoon.Views.Screens
{
	public class OfficeScreen : BaseScreen
	{
	}
}
