/*
 * Draws an airplane's route on the map: a line from the current city to the target, a plane marker
 * placed by elapsed flight time and tweened to the destination, and a name label. ShowRange and
 * ShowFlight reuse the same marker to preview the range and a planned flight from the plane's
 * current position. When the tween finishes, the line, plane image and label fade out.
 */
namespace Zenrorel.AirlineTycoon.Views.Components
{
    using Zenrorel.AirlineTycoon.VO;
    using Zendenor.Core;
    using DG.Tweening;
    using UnityEngine;
    using Zenject;
    using UnityEngine.UI;
    using UnityEngine.UI.Extensions;

    public class FlightRoute : ZendenorBaseMonoBehaviour
    {
        #region Public Fields

        public UILineRenderer lineRenderer;

        public UICircle rangeCircle;

        public GameObject Plane;
        public Text PlaneNameLabel;
        public Image PlaneImage;

        #endregion Public Fields

        #region Public Properties

        public PlayerAirplaneVO Data { get; private set; }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// The line stays hidden until TraceRoute or ShowFlight enables it.
        /// </summary>
        private void Awake()
        {
            this.lineRenderer.enabled = false;
        }

        public void TraceRoute(PlayerAirplaneVO playerAirplaneVO, int playerAirplaneNumber, bool showLine)
        {
            this.lineRenderer.enabled = showLine;
            Vector2 start = playerAirplaneVO.CurrentCityInfos.City.Coords;
            Vector2 end = playerAirplaneVO.Flight.TargetCityInfos.City.Coords;
            int totalTimeInSeconds = playerAirplaneVO.Flight.EndTime - playerAirplaneVO.Flight.StartTime;
            int remainingSecondsforDestination = playerAirplaneVO.Flight.RemainingTime;

            this.Data = playerAirplaneVO;

            this.lineRenderer.Points = new[] { start, end };
            // Fraction of the flight already flown. With 100 total seconds and 25 remaining it is
            // 0.75, so the marker starts three quarters of the way along and covers the rest over
            // the 25 remaining seconds.
            float part = 1f - (float)remainingSecondsforDestination / totalTimeInSeconds;
            Plane.GetComponent<RectTransform>().anchoredPosition = start + (end - start) * part;
            Plane.GetComponent<RectTransform>().DOAnchorPos(end, remainingSecondsforDestination).SetEase(Ease.OutQuad).OnComplete(this.OnFlightComplete);
            float dx = end.x - start.x; // delta x
            float dy = end.y - start.y; // delta y
            // Subtracting 90 degrees makes zero rotation mean heading along +y; for straight up
            // (dx 0, dy 1) Atan2 gives 90, so the result is 0.
            float rotateDegrees = Mathf.Atan2(dy, dx) * Mathf.Rad2Deg - 90; // angle from delta x and y. 
            Vector3 toAdd = new Vector3(0, 0, rotateDegrees); // new Vector3 for added rotation
            // Rotate adds to whatever rotation the image already has; ShowFlight resets to
            // identity before rotating.
            PlaneImage.transform.Rotate(toAdd); // rotation added
            this.UpdatePlaneName(playerAirplaneVO, playerAirplaneNumber);
        }

        private void UpdatePlaneName(PlayerAirplaneVO playerAirplaneVO, int playerAirplaneNumber)
        {
            // Pads numbers below 10 with a leading zero, so 7 becomes 07 and 12 stays 12. A custom
            // name, when set, replaces the formatted default.
            string airplaneNum = playerAirplaneNumber >= 10 ? playerAirplaneNumber.ToString() : "0" + playerAirplaneNumber;
            PlaneNameLabel.text = !string.IsNullOrEmpty(playerAirplaneVO.CustomName) ? playerAirplaneVO.CustomName : string.Format("ATM_GENERAL_AIRPLANE_0".ToLocalizedString(), airplaneNum);
        }

        public void ShowRange(PlayerAirplaneVO p)
        {
            this.PlaneNameLabel.gameObject.SetActive(false);
            Vector2 start = p.CurrentCityInfos.City.Coords;
            Plane.GetComponent<RectTransform>().anchoredPosition = start;
            this.rangeCircle.enabled = true;
            // The circle's size is a diameter: twice the range, scaled by 2048. A range of 0.1
            // gives 409.6.
            rangeCircle.GetComponent<RectTransform>().sizeDelta = Vector2.one * (p.Airplane.Range * 2f * 2048f);
            rangeCircle.GetComponent<RectTransform>().anchoredPosition = Plane.GetComponent<RectTransform>().anchoredPosition;


        }


        public void ShowFlight(FlightVO p)
        {
            this.lineRenderer.enabled = true;
            Vector2 start = Plane.GetComponent<RectTransform>().anchoredPosition;
            Vector2 end = p.TargetCityInfos.City.Coords;
            this.lineRenderer.Points = new[] { start, end };
            // Marks the line's geometry dirty so the new points are redrawn.
            this.lineRenderer.SetVerticesDirty();
            float dx = end.x - start.x; // delta x
            float dy = end.y - start.y; // delta y
            float rotateDegrees = Mathf.Atan2(dy, dx) * Mathf.Rad2Deg - 90; // angle from delta x and y. 
            Vector3 toAdd = new Vector3(0, 0, rotateDegrees); // new Vector3 for added rotation
            PlaneImage.transform.rotation = Quaternion.identity;
            PlaneImage.transform.Rotate(toAdd); // rotation added
        }

        /// <summary>
        /// Only fades alpha to 0 over 0.2 seconds; the objects stay active.
        /// </summary>
        private void OnFlightComplete()
        {
            this.lineRenderer.DOFade(0, 0.2f);
            this.PlaneImage.DOFade(0, 0.2f);
            this.PlaneNameLabel.DOFade(0, 0.2f);
        }
        #endregion Private Methods

        #region Public Classes

        public class Factory : GameObjectFactory<FlightRoute>
        {
        }

        #endregion Public Classes
    }
}
