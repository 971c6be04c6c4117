// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller.IEnhancedScrollerDelegate): what a scroller
// asks its delegate: the number of rows and the cell view of a row.
namespace EnhancedUI.EnhancedScroller
{
	public interface IEnhancedScrollerDelegate
	{
		int GetNumberOfCells(EnhancedScroller scroller);
		EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
	}
}
