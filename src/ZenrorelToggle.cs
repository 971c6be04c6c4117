/*
 * Shrinks a toggle while it is pressed and restores it on release. The animation is independent of
 * time scale.
 */
using UnityEngine;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Configs;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Zendenor.Events;

[RequireComponent (typeof (Toggle))]
public class ZenrorelToggle : MonoBehaviour, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler, ISelectHandler, IDeselectHandler {

	public Vector3 scaleDown = new Vector3(0.95f, 0.95f, 0.95f);

	public void OnSelect(BaseEventData eventData)
	{
	}

	public void OnDeselect(BaseEventData eventData)
	{
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		transform.DOScale (scaleDown, 0.1f).SetUpdate(true);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		// Always returns to unit scale, not to a recorded scale, so the toggle's resting scale
		// should be 1.
		transform.DOScale (Vector3.one, 0.1f).SetUpdate(true);
	}
}
