/*
 * Shows airports and flight routes on a scrollable, zoomable world map and reports airport taps
 * through `AirportSelect`. `Initialize` fills a pool of 100 airport markers once. `Init` takes
 * markers from that pool the first time and only refreshes them on later calls. Zooming moves
 * `zoomCursor` through `zoomSteps` and tweens the scale and position of `content`. Each step
 * updates the markers' detail level. Routes and plane markers are created under `routesContent`
 * and `planesContent`, and `Clear` destroys them.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using Zendenor.Core;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Models;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	public class MapComponent : ZendenorBaseMonoBehaviour, IPointerClickHandler
	{
		const int mapWidth = 2048;
		const int mapHeight = 1024;

		public ScrollRect scrollPanel;

		public Transform content;
		public Transform routesContent;
		public Transform airportsContent;
		public Transform planesContent;

		[Inject] MapAirport.Factory			mapAirportFactory;
		[Inject] FlightRoute.Factory 		flightRouteFactory;
		[Inject] private PlayerModel		playerModel;

		/// <summary>
		/// Pre-built airport markers; `InitAirports` takes one per city and never returns them.
		/// </summary>
		private Queue<MapAirport> 			mapAirportsPool;
		/// <summary>
		/// Index into `zoomSteps`, kept in 0..2; it doubles as each airport's `DetailLevel`.
		/// </summary>
		private int 						zoomCursor = 0;
        /// <summary>
        /// Current target scale of `content`, written by `UpdateZoom` and `SetZoom` and read as the
        /// previous scale in the next `UpdateZoom`.
        /// </summary>
        private float                       zoomFactor = 1f;
		private float[] 					zoomSteps = { 1f, 3f, 6.4f };
		private float 						maxZoomFactor = 6.4f;
		private float 						minZoomFactor = 1f;

		private IList<MapAirport>			airports;
		private IList<FlightRoute> 			routes;

		private float horizontalNormalizedPosition;
		private float verticalNormalizedPosition;

		/// <summary>
		/// Raised with the tapped marker; it stays null until a listener is attached, so
		/// `OnAirportSelected` checks it first.
		/// </summary>
		public Action<MapAirport> 			AirportSelect;
		FlightRoute 						selectedPlaneRoute;

		[PostInject]
		public void Initialize()
		{
			// Creating 100 possible MapAirports instances
			mapAirportsPool = new Queue<MapAirport>();
			// Builds all 100 markers up front under `airportsContent`, so `InitAirports` only
			// positions and fills them.
			for (int i = 0; i < 100; i++)
			{
				MapAirport airport = mapAirportFactory.Create();
				airport.transform.SetParent(airportsContent, false);
				mapAirportsPool.Enqueue(airport);
			}
		}

		public void OnAirportSelected(MapAirport airport)
		{
			if (AirportSelect != null)
				AirportSelect (airport);
		}

		private void InitAirports (IList<CityInfosVO> list)
		{
			airports = new List<MapAirport> ();

			foreach (CityInfosVO vo in list) {
				// The list must hold at most 100 entries: a 101st `Dequeue` on the emptied queue
				// throws `InvalidOperationException`.
				MapAirport item = mapAirportsPool.Dequeue ();
				RectTransform rectTransform = item.GetComponent<RectTransform> (); 
				// City coordinates become the anchored position inside unscaled `content`, so
				// zooming `content` spreads markers apart without moving them individually.
				rectTransform.anchoredPosition = vo.City.Coords;
				item.Init (vo);
				// Every marker's click is routed to `OnAirportSelected`, which forwards it to
				// `AirportSelect`.
				item.Click += OnAirportSelected;
				airports.Add (item);
			}
		}

		public void Clear()
		{
			// Children are destroyed only when routes or a selected-plane route exist; airport
			// markers under `airportsContent` are left in place.
			if (routes != null || selectedPlaneRoute != null) {
				foreach (Transform transform in routesContent.transform) {
					Destroy (transform.gameObject);
				}

				foreach (Transform transform in planesContent.transform) {
					Destroy (transform.gameObject);
				}

				routes = null;
			}

			selectedPlaneRoute = null;
		}

		public void RefreshAirports()
		{
			foreach (MapAirport airport in airports)
			{
				// Detail level follows the zoom step (0, 1 or 2). This needs `airports` to be set
				// by an earlier `Init`.
				airport.DetailLevel = zoomCursor;
				airport.Refresh();
			}
		}

		void Update () {

		}

		public void OnPointerClick(PointerEventData eventData) {
			// A double tap (click count 2 or more) zooms in one step, capped at the top step.
			if (eventData.clickCount >= 2)
				OnZoomInPressed ();
		}

		void Zoom (float direction, bool pinching)
		{
			// Scales `content` by 0.1 per call, or 0.08 when pinching. The limit is checked before
			// the step, so at 6.35 one call gives 6.45 and the next snaps it to 6.4.
			if (direction > 0) {
				if (content.transform.localScale.x < maxZoomFactor) {
					content.transform.localScale += Vector3.one * 0.1f * 1 * (pinching ? 0.8f : 1);
				} else {
					content.transform.localScale = Vector3.one * maxZoomFactor;
				}
			} else if (direction < 0) {
				if (content.transform.localScale.x > minZoomFactor) {
					content.transform.localScale += Vector3.one * 0.1f * -1 * (pinching ? 0.8f : 1);
				} else {
					content.transform.localScale = Vector3.one * minZoomFactor;
				}
			}
		}

		void CheckPinch ()
		{
			// With exactly two touches, scrolling is switched off so the drag does not pan while
			// pinching; any other count turns scrolling back on.
			if (Input.touchCount == 2) {
				scrollPanel.horizontal = false;
				scrollPanel.vertical = false;

				var firstTouch = Input.GetTouch (0);
				var secondTouch = Input.GetTouch (1);

				var firstTouchPrevPos = firstTouch.position - firstTouch.deltaPosition;
				var secondTouchPrevPos = secondTouch.position - secondTouch.deltaPosition;

				var deltaMagnitudeDiff = 0.5f;
				// Both fingers must have moved more than 0.5 pixels this frame, which filters out
				// jitter from resting fingers.
				if (firstTouch.deltaPosition.magnitude > deltaMagnitudeDiff && secondTouch.deltaPosition.magnitude > deltaMagnitudeDiff) {
					var prevTouchDeltaMag = (firstTouchPrevPos - secondTouchPrevPos).magnitude;
					var touchDeltaMag = (firstTouch.position - secondTouch.position).magnitude;

					// Positive when the fingers spread (zoom in) and negative when they close
					// (zoom out); only the sign picks the direction in `Zoom`.
					var deltaMagnitudeDifference = touchDeltaMag - prevTouchDeltaMag;

					Zoom (deltaMagnitudeDifference, true);
				}
				// Cancels the scroll rect's inertia so the map does not drift after the pinch.
				scrollPanel.StopMovement ();
			} else {
				scrollPanel.horizontal = true;
				scrollPanel.vertical = true;
			}
		}

		public void Init(IList<CityInfosVO> list)
		{
			// While the first-time tutorial is on, the map cannot be scrolled.
			if (playerModel.FTUEEnabled) {
				scrollPanel.horizontal = false;
				scrollPanel.vertical = false;
			} else {
				scrollPanel.horizontal = true;
				scrollPanel.vertical = true;
			}

			// Only the first call builds markers; later calls ignore `list` and just refresh the
			// existing ones.
			if (airports == null) {
				InitAirports (list);
			} else {
				RefreshAirports ();
			}
		}

		public void CenterOnAirport (CityVO vo)
		{
			foreach (MapAirport item in airports) {
				if (item.Data.City.Id == vo.Id) {
					// Jumps straight to step 1 (scale 3) without a tween before positioning.
					SetZoom (1);
					RefreshAirports ();

					RectTransform rectTransform = item.GetComponent<RectTransform> (); 

					// Offsets `content` by the marker's position times the scale. For example, a
					// marker at (100, 50) at scale 3 puts `content` at (-300, -150).
					content.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-rectTransform.anchoredPosition.x * zoomFactor,
						-rectTransform.anchoredPosition.y * zoomFactor);

					Debug.Log (this + " CenterOnAirport: x: " + scrollPanel.horizontalNormalizedPosition + " y: " + scrollPanel.verticalNormalizedPosition);
				}
			}
		}

		public void DrawRoutes(IList<PlayerAirplaneVO> playerAirplanes, bool showLine)
		{
			// A fresh list replaces the previous one; earlier route objects stay in the hierarchy
			// until `Clear`.
			routes = new List<FlightRoute> ();

			int count = playerAirplanes.Count;

			for (int i = 0; i < count; i++)
				GenerateRoute (playerAirplanes [i], showLine);
		}

		public void ShowRangeforAirplane (PlayerAirplaneVO p)
		{
			// `DrawFlight` relies on this object, so this must run first; `Clear` resets it to
			// null.
			selectedPlaneRoute = flightRouteFactory.Create ();
			selectedPlaneRoute.transform.SetParent(routesContent, false);
			// The plane is moved out of its route into `planesContent`, which `Clear` empties
			// separately.
			selectedPlaneRoute.Plane.transform.SetParent(planesContent, false);
			selectedPlaneRoute.ShowRange (p);
		}

		internal void DrawFlight (FlightVO destination)
		{
			selectedPlaneRoute.ShowFlight(destination);
		}

		private void GenerateRoute(PlayerAirplaneVO playerAirplaneVO, bool showLine) 
		{
			// Only airplanes currently in flight get a route and plane marker.
			if(playerAirplaneVO.InFlight) {
				FlightRoute flightRoute = flightRouteFactory.Create ();
				flightRoute.transform.SetParent(routesContent, false);
				flightRoute.Plane.transform.SetParent(planesContent, false);
				flightRoute.TraceRoute(playerAirplaneVO, playerModel.GetPlayerAirplaneNumber(playerAirplaneVO.Id), showLine);
				routes.Add(flightRoute);
			}
		}

		public void OnZoomInPressed() 
		{
            // Steps up one zoom level and stops at the last index: 0, 1, 2, 2 and so on.
            zoomCursor++;
			if(zoomCursor > zoomSteps.Length - 1)
				zoomCursor = zoomSteps.Length - 1;
            UpdateZoom(zoomSteps[zoomCursor]);
			RefreshAirports();
		}

		public void OnZoomOutPressed() 
		{
            zoomCursor--;
			// Steps down and stops at index 0.
			if(zoomCursor <= 0) 
				zoomCursor = 0;
			UpdateZoom(zoomSteps[zoomCursor]);
			RefreshAirports();
		}

		void SetZoom(int cursorValue)
		{
			zoomCursor = cursorValue;
			// Sets the scale immediately, unlike `UpdateZoom`, which tweens it.
			zoomFactor = Mathf.Clamp (zoomSteps[zoomCursor], minZoomFactor, maxZoomFactor);
			this.content.transform.localScale = Vector3.one * zoomFactor;
		}

		void UpdateZoom(float value) 
		{
			var prevZoomFactor = zoomFactor;
			zoomFactor = Mathf.Clamp(value, minZoomFactor, maxZoomFactor);

			// A tween starts only when the step actually changes; the position tween below still
			// runs either way.
			if(zoomFactor != prevZoomFactor)
            {
                // Scrolling is paused during the 0.2 s scale tween and re-enabled in
                // `OnZoomComplete`.
                scrollPanel.enabled = false;
				content
				.DOScale(zoomFactor, 0.2f)
				.OnComplete(OnZoomComplete)
				.SetEase(Ease.Linear);
            }

			Vector2 anchoredPos = this.content.GetComponent<RectTransform>().anchoredPosition;

			// Keeps the same map point centred by scaling the offset with the zoom ratio. For
			// example, going from 1 to 3, x = 200 becomes 600, which is within ±2584 at step 1.
			float x = anchoredPos.x * (zoomFactor / prevZoomFactor);
			float y = anchoredPos.y * (zoomFactor / prevZoomFactor);

			// Each zoom step has its own position bounds; exact float comparison works because
			// `zoomFactor` is a `zoomSteps` value that already lies inside the clamp range.
			if(zoomFactor == zoomSteps[0])
            {
				x = Mathf.Clamp(x, -536, 536); 
				y = Mathf.Clamp(y, -65, 65); 
			}

			if(zoomFactor == zoomSteps[1])
            {
				x = Mathf.Clamp(x, -2584, 2584); 
				y = Mathf.Clamp(y, -933, 933); 
			}

			if(zoomFactor == zoomSteps[2])
            {
				x = Mathf.Clamp(x, -6066, 6066); 
				y = Mathf.Clamp(y, -2409, 2409); 
			}

			this.content
			.GetComponent<RectTransform>()
			.DOAnchorPos(new Vector2(x, y), 0.2f, false)
			.SetEase(Ease.Linear);
		}

		private void OnZoomComplete()
		{
			// Also stops any inertia built up while the scroll rect was paused.
			scrollPanel.enabled = true;
			scrollPanel.StopMovement ();
		}
	} // MapComponent
}
