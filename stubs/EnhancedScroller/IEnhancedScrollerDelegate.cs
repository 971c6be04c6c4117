// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller.IEnhancedScrollerDelegate): what a scroller
// asks its delegate: the number of rows, a row's size, and the cell view of a row.
namespace EnhancedUI.EnhancedScroller
{
	public interface IEnhancedScrollerDelegate
	{
		int GetNumberOfCells(EnhancedScroller scroller);
		float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
		EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
	}
}
