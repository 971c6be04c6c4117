// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller.EnhancedScroller), as this project's modified
// copy: cell views are made from a prefab and injected through the Zenject container. Nothing is drawn,
// so ReloadData takes a cell view for every row (not only the visible ones) and keeps them in CellViews.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace EnhancedUI.EnhancedScroller
{
	public class EnhancedScroller : MonoBehaviour
	{
		public DiContainer container;

		public IEnhancedScrollerDelegate Delegate { get; set; }

		public float ScrollPosition { get; set; }

		// The cell views of the rows, in row order, since the last ReloadData.
		public List<EnhancedScrollerCellView> CellViews { get; private set; }

		readonly List<EnhancedScrollerCellView> recycled = new List<EnhancedScrollerCellView>();
		ScrollRect scrollRect;

		// The scroll rect on the scroller's object (the asset requires one there).
		public ScrollRect ScrollRect
		{
			get
			{
				if (scrollRect == null)
					scrollRect = GetComponent<ScrollRect>();
				if (scrollRect == null)
					scrollRect = gameObject.AddComponent<ScrollRect>();
				return scrollRect;
			}
		}

		// The cell views of the last load are put aside for reuse, then the delegate gives one for each row.
		public void ReloadData(bool keepPosition = false)
		{
			if (!keepPosition)
				ScrollPosition = 0;
			if (CellViews != null)
			{
				foreach (EnhancedScrollerCellView view in CellViews)
				{
					view.gameObject.SetActive(false);
					recycled.Add(view);
				}
			}
			CellViews = new List<EnhancedScrollerCellView>();
			int count = Delegate.GetNumberOfCells(this);
			for (int i = 0; i < count; i++)
				CellViews.Add(Delegate.GetCellView(this, i, i));
		}

		// A put-aside view of the prefab's kind, or a new copy of the prefab injected by the container.
		public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
		{
			EnhancedScrollerCellView view = recycled.Find(v => v.GetType() == cellPrefab.GetType());
			if (view != null)
				recycled.Remove(view);
			else
			{
				view = Instantiate(cellPrefab);
				view.transform.SetParent(transform, false);
				container.InjectGameObject(view.gameObject);
			}
			view.gameObject.SetActive(true);
			return view;
		}
	}
}
