/*
 * Draws page-indicator dots: `Awake` creates `numberOfPages` images. `SetCurrentIndex` shows as
 * many as needed and marks the current one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zendenor.Core;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	public class PagerComponent : ZendenorBaseMonoBehaviour
	{
		public Sprite selectedSprite;
		public Sprite backgroundSprite;
		public int numberOfPages;

		List<Image> imageList;

		void Awake()
		{
			imageList = new List<Image> ();

			// Images are built once; `numberOfPages` must be set in the inspector before `Awake`.
			for (int i = 0; i < numberOfPages; i++) {
				GameObject gameObject = new GameObject ();
				gameObject.transform.SetParent (transform, false);
				Image image = gameObject.AddComponent<Image> ();
				image.sprite = backgroundSprite;
				image.SetNativeSize ();

				imageList.Add (image);
			}
        }

		public void SetCurrentIndex(int index, int pages)
        {
			// Dots from `pages` onward are hidden. An `index` outside 0..`numberOfPages`-1 leaves
			// every dot unselected.
			for (int i = 0; i < numberOfPages; i++) {
				Image image = imageList [i];
				image.gameObject.SetActive (i < pages ? true : false);
				image.sprite = i != index ? backgroundSprite : selectedSprite;	
				// Resized per sprite because the selected and background sprites can differ in
				// size.
				image.SetNativeSize ();			
			}
        }
	}
}
