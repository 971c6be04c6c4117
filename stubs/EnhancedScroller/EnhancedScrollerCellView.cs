// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller.EnhancedScrollerCellView): the base of a row's view.
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	public class EnhancedScrollerCellView : MonoBehaviour
	{
	}
}
