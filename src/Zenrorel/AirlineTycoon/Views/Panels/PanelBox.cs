/*
 * Hosts a group of panels side by side under a horizontal scroll view and moves between them. Show
 * reparents every panel of the group to the anchor, activates it, shows only the first and starts
 * listening for SWITCH_PANEL events. Each such event hides the current panel, shows the requested
 * one and tweens the scroll position toward it. Hide stops listening, detaches and deactivates all
 * panels and the group, then disables the box, so Show must run before any switch.
 */
using System;
using Zendenor;
using Zendenor.Core;
using Zendenor.Events;
using Zenrorel.AirlineTycoon;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Managers;
using Zenject;
using Zenrorel.AirlineTycoon.Models;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using Zenrorel.AirlineTycoon.Views.Panels.Groups;
using Zenrorel.AirlineTycoon.Views.Components;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	public class PanelBox : ZendenorBaseMonoBehaviour
	{
		[Inject("PanelBoxBackgroundOverlay")]
		private IBackgroundOverlay overlay;
		[Inject]
		private EventsManager eventsManager;

		public Transform anchor;
		public ScrollRect scrollRect;
		public Text titleLabel;
		public GameObject innerOverlay;
		private int currentIndex;
		private IPanelGroup panelGroup;

		private void OnSwitchPanel(object sender, EventsManagerArgs eventArgs)
		{
			SwitchPanel(((SwitchPanelEventArgs)eventArgs).Position, ((SwitchPanelEventArgs)eventArgs).Index);
		}

		/// <summary>
		/// The scroll target is the position over the count of panels active in the hierarchy,
		/// minus one: with 3 active panels position 1 gives 0.5 and position 2 gives 1.0. With one
		/// or no active panels it stays 1. An index outside the group throws.
		/// </summary>
		private void SwitchPanel(int position, int index)
		{
			int length = 0;
			foreach(var p in panelGroup.Panels)
			{
				if(p.gameObject.activeInHierarchy)
				{
					length++;
				}
			}

			if (panelGroup != null && index >= 0 && index < panelGroup.Panels.Count)
			{
				panelGroup.Panels[currentIndex].Hide();
				panelGroup.Panels[index].Show();
				currentIndex = index;
				float d = 1;
				if(length > 1 )
				{ 
					d = position/(float)(length-1);
				}
				scrollRect.DOHorizontalNormalizedPosition(d, 0.3f).SetEase(Ease.Linear);
			}
			else
			{
				throw new Exception("Not able to show Panel");
			}
		}

		public void Show(IPanelGroup group, string title, bool useOverlay, bool useInnerOverlay)
		{
			gameObject.SetActive(true);
			// Reset so the first switch hides panel 0, the one shown below.
			currentIndex = 0;
			titleLabel.text = title.ToLocalizedString();
			eventsManager.AddListener(EventList.SWITCH_PANEL, OnSwitchPanel);
			panelGroup = group;
			for (int i = 0, length = panelGroup.Panels.Count; i < length; i++)
			{
				panelGroup.Panels[i].gameObject.transform.SetParent(anchor, false);
				panelGroup.Panels[i].gameObject.transform.localPosition = Vector3.zero;
				panelGroup.Panels[i].Hide();
				panelGroup.Panels[i].Activate();
			}
			panelGroup.Panels[0].Show();
			panelGroup.Activate();
			scrollRect.horizontalNormalizedPosition = 0;
			if (useOverlay)
			{
				overlay.Show();
			}
			innerOverlay.SetActive(useInnerOverlay);
		}

		public void Hide(bool useOverlay = false)
		{
			eventsManager.RemoveListener(EventList.SWITCH_PANEL, OnSwitchPanel);
			// Either way the panels are torn down immediately after the optional overlay hide.
			if (useOverlay)
			{
				overlay.Hide();
				OnHideComplete();
			}
			else
			{
				OnHideComplete();
			}
		}

		private void OnHideComplete()
		{
			if (panelGroup != null)
			{
				for (int i = 0, length = panelGroup.Panels.Count; i < length; i++)
				{
					panelGroup.Panels[i].gameObject.transform.SetParent(null, false);
					panelGroup.Panels[i].gameObject.transform.localPosition = Vector3.zero;
					panelGroup.Panels[i].Deactivate();
				}
				panelGroup.Deactivate();
			}
			gameObject.SetActive(false);
		}
	}
}
