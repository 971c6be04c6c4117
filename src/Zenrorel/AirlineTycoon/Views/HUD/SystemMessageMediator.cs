/*
 * Shows stacked, colour-coded HUD notices that other code requests by broadcasting
 * DISPLAY_SYSTEM_MESSAGE through the events manager. Each request clones a hidden template label,
 * re-stacks every visible notice above the template's position, and starts the notice's fade. When
 * a fade finishes, the oldest notice is removed and destroyed. Negative notices also play a tap
 * sound.
 */
using Zendenor.Core;
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Events;
using Zenrorel.AirlineTycoon.Managers;
using Zenrorel.AirlineTycoon.VO;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Zenrorel.AirlineTycoon.Views.Components;

namespace Zenrorel.AirlineTycoon.Views.HUD
{
	public class SystemMessageMediator : ZendenorBaseMonoBehaviour
	{



		public SystemMessage messageLabel;
		public Color positiveColor;
		public Color negativeColor;
		private List<SystemMessage> messagesList;

		[Inject]
		private EventsManager eventsManager;
		[Inject]
		private AudioManager audioManager;

		[PostInject]
		void OnPostInject()
		{
			// The template is only a source for clones, so it stays hidden.
			messageLabel.gameObject.SetActive (false);
			messagesList = new List<SystemMessage> ();
			eventsManager.AddListener (EventList.DISPLAY_SYSTEM_MESSAGE, OnDisplaySystemMessage);
		}

		public void DisplayNegativeMessage(string msg){
			audioManager.PlaySound (SoundList.ATM_SFX_TAP_NEGATIVE);
			DisplayMessage (msg, negativeColor);
		}

		public void DisplayPositiveMessage(string msg){
			DisplayMessage (msg, positiveColor);
		}

		private void OnDisplaySystemMessage(object obj, EventsManagerArgs eventArgs){
			// The args are cast without a check, so this listener expects SystemMessageEventArgs.
			// Any other message type is ignored.
			switch ( ((SystemMessageEventArgs)eventArgs).Type){
			case SystemMessageEventArgs.MessageType.Positive:
				DisplayPositiveMessage( ((SystemMessageEventArgs)eventArgs).Message);
				break;
			case SystemMessageEventArgs.MessageType.Negative:
				DisplayNegativeMessage( ((SystemMessageEventArgs)eventArgs).Message);
				break;
			}
		}

		/// <summary>
		/// Clones go under the template's parent without keeping world position, so their anchored
		/// positions are relative to that parent.
		/// </summary>
		private void DisplayMessage(string text, Color c){
			GameObject g = GameObject.Instantiate (messageLabel.gameObject);
			if (g != null) {
				SystemMessage m = g.GetComponent<SystemMessage> ();
				m.Setup (text, c);
				m.gameObject.SetActive (true);
				m.transform.SetParent (messageLabel.transform.parent, false);
				messagesList.Add (m);
				int i = 0;
				foreach(SystemMessage sm in messagesList){
					// Entry i sits 130 units above the template for each entry newer than or equal
					// to it. With three notices, the oldest is at +390, the next at +260 and the
					// newest at +130.
					sm.GetComponent<RectTransform> ().anchoredPosition = new Vector2(0, messageLabel.GetComponent<RectTransform> ().anchoredPosition.y + 130*( messagesList.Count - i));
					i++;
				}
				m.FadeComplete += this.OnHideComplete;
				m.Play ();
			}
		}


		/// <summary>
		/// Any message's FadeComplete is treated as belonging to the oldest message, so this
		/// unsubscribes and destroys the first list entry.
		/// </summary>
		void OnHideComplete(){
			messagesList [0].FadeComplete -= this.OnHideComplete;
			SystemMessage m = messagesList [0];
			messagesList.RemoveAt (0);
			GameObject.Destroy (m.gameObject);
		}
	}
}
