/*
 * Shows the distance ahead to the nearest race point and an arrow pointing left or right, doubled
 * when the point is far to the side. Update refreshes the radar at most every 0.1 seconds through
 * a RareUpdate timer, and only while the canvas group is visible. When the race point count drops
 * to zero, the timer is stopped and the radar fades out over half a second.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace UI.SmallComponents.RacePoints
{
    public class RacePointsRadar : MonoBehaviour
    {
        public TextMeshProUGUI distance;
        public GameObject left;
        public GameObject left2x;
        public GameObject right;
        public GameObject right2x;

        private CanvasGroup m_canvasGroup;
        private RacePointsManager m_racePointsManager;
        
        private DB.Globals.GlobalParams.GeneralParams m_params;
        
        /// <summary>
        /// Interval in seconds between radar refreshes, counted with Time.deltaTime.
        /// </summary>
        private Utils.Timers.RareUpdate m_rareUpdate = new Utils.Timers.RareUpdate(0.1f);

        private void Awake()
        {
            m_params = DB.Globals.GlobalParams.instance.general;
            distance.text = UIUtils.IntToStringNonAlloc(0);
            SetRadarArrowActive(RadarArrow.None);
            
            m_racePointsManager = DI.DependencyInjector.Resolve<RacePointsManager>();
            // The canvas group drives the fade and is added if missing.
            m_canvasGroup = this.GetOrAddComponent<CanvasGroup>();
            m_canvasGroup.alpha = 1f;
        }

        void SetRadarArrowActive(RadarArrow arrow)
        {
            left.SetActive(arrow == RadarArrow.Left);
            left2x.SetActive(arrow == RadarArrow.Left2x);
            right.SetActive(arrow == RadarArrow.Right);
            right2x.SetActive(arrow == RadarArrow.Right2x);
        }

        void OnEnable()
        {
            // Subscribed on enable and removed on disable, so a disabled radar gets no count
            // updates; UpdateRadar refreshes at once instead of waiting for the timer.
            m_racePointsManager.RacePointsCountChangeEvent += OnRacePointsCountChange;
            UpdateRadar();
        }

        void OnDisable()
        {
            m_racePointsManager.RacePointsCountChangeEvent -= OnRacePointsCountChange;
        }

        void OnDestroy()
        {
            // Kills any running fade without completing it, so the tween does not keep acting on
            // the destroyed canvas group.
            m_canvasGroup.DOKill(complete: false);
        }

        void OnRacePointsCountChange(int current, int total)
        {
            if (current <= 0)
            {
                distance.text = UIUtils.IntToStringNonAlloc(0);
                // Stops further timed refreshes so the zero distance stays shown.
                m_rareUpdate.SetNeverReady();
                m_canvasGroup.DOFade(0, 0.5f);
            }
        }

        void UpdateRadar()
        {
            // Skips the work once fully faded; during the fade it keeps updating.
            if (m_canvasGroup.alpha > Mathf.Epsilon)
            {
                PositionOnTrack posOnTrack = RaceGameCtx.instance.playerCar.baseCar.positionOnTrack;
                Vector2 distanceToPoint = m_racePointsManager.GetDistanceToNearestRacePoint(posOnTrack);
                // The y component is shown as the distance and rounded up, so 12.1 shows 13.
                distance.text = UIUtils.IntToStringAvoidAlloc(Mathf.CeilToInt(distanceToPoint.y));

                // If near were 2 and far 5: x of 1 shows no arrow, x of -3 shows Left, x of 6
                // shows Right2x.
                float horz = Mathf.Abs(distanceToPoint.x);
                if (horz < m_params.racePointHorzDistNear)
                {
                    SetRadarArrowActive(RadarArrow.None);
                }
                else if (horz < m_params.racePointHorzDistFar)
                {
                    SetRadarArrowActive(distanceToPoint.x > 0.0f ? RadarArrow.Right : RadarArrow.Left);
                }
                else
                {
                    SetRadarArrowActive(distanceToPoint.x > 0.0f ? RadarArrow.Right2x : RadarArrow.Left2x);
                }
            }
        }
        
        void Update()
        {
            if (m_rareUpdate.IsReady(Time.deltaTime))
            {
                UpdateRadar();
            }
        }

        /// <summary>
        /// None hides all four arrows.
        /// </summary>
        private enum RadarArrow
        {
            None = 0,
            Left = 1,
            Left2x = 2,
            Right = 3,
            Right2x = 4
        }
    }
}
