/*
 * Adds a click sound, a tutorial-advance broadcast and a press-shrink animation to a UI button.
 * Pointer down shrinks it and pointer up tweens back to the scale recorded on press.
 */
using UnityEngine;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.Configs;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Zendenor.Events;
using Zenject;

[RequireComponent (typeof (Button))]
public class ZenrorelButton : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler, ISelectHandler, IDeselectHandler {

	[Inject] private AudioManager 	audioManager;
	[Inject] private EventsManager	eventsManager;

	public string SfxName;
	public Vector3 scaleDown = new Vector3(0.95f, 0.95f, 0.95f);
	public bool broadcastFTUE = true;

	private Vector3 originalScale;
	private Tweener scaleUp;

	public void OnPointerClick(PointerEventData eventData)
	{
		// A null or empty `SfxName` falls back to the general tap sound.
		if (SfxName == null || SfxName == string.Empty) {
			if (audioManager != null)
				audioManager.PlaySound(SoundList.ATM_SFX_TAP_GENERAL);
		} else if (audioManager != null) {
			audioManager.PlaySound(SfxName);
		}

		if (eventsManager != null) {
			if (broadcastFTUE)
				eventsManager.Broacast(EventList.FTUE_NEXT, this);
		} else {
			// Reached when injection did not happen; the log includes the parent's name, so the
			// button must have a parent.
			Debug.LogError(this + " Error: " + gameObject.name + " " + gameObject.transform.parent.gameObject.name);
		}
	}

	public void OnSelect(BaseEventData eventData)
	{
	}

	public void OnDeselect(BaseEventData eventData)
	{
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (scaleUp != null)
			scaleUp.Kill(true);
		originalScale = transform.localScale;
		// Running independently of time scale lets the press animate while the game is paused.
		transform.DOScale (scaleDown, 0.1f).SetUpdate(true);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		scaleUp = transform.DOScale (originalScale, 0.1f).SetUpdate(true);
	}
}
