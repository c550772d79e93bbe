/*
 * Moves a camera around a car during the start countdown. SetTarget caches the transforms and
 * starts the countdown coroutine. The coroutine swaps the offset point once per second. LateUpdate
 * places the camera at the target plus that offset, drifts it sideways and aims it at the target.
 */
using System.Collections;
using UnityEngine;

namespace Cameras
{
	public class StartCountdownCamera : PelvaLix.BaseCamera
    {
		public float panningSpeed = 10f;
		public Vector3[] offsetPoints;
		public bool rotate;

		private Transform m_targetTransform;
		private Transform m_transformCache;

		private Coroutine m_countdownCoroutine;

		private WaitForSeconds m_waitForOneSecond;

		private Vector3 m_currentOffsetPoint;
		private float m_currentAdditiveOffsetSign;

		private bool m_isTargetSet;

        public override void SetTarget(PelvaLix.Car target)
        {
			m_isTargetSet = true;
			m_targetTransform = target.getTransform;
			m_transformCache = transform;

			// Only the first call starts the coroutine; later calls just switch the followed
			// target.
			if (m_countdownCoroutine == null)
            {
				m_waitForOneSecond = new WaitForSeconds(1f);
				m_countdownCoroutine = StartCoroutine(CountdownCoroutine());
			}
        }

        private void LateUpdate()
        {
			if (!m_isTargetSet)
            {
				return;
            }

			m_transformCache.position = m_targetTransform.position + m_currentOffsetPoint;
			// Drift runs along the camera's own right axis: panningSpeed 10 at 60 fps moves about
			// 0.17 units per frame.
			Vector3 additiveOffset = m_currentAdditiveOffsetSign * Time.deltaTime * panningSpeed * m_transformCache.right;
			m_currentOffsetPoint += additiveOffset;

			m_transformCache.rotation = Quaternion.LookRotation(m_targetTransform.position -
				(m_transformCache.position));
		}

		private IEnumerator CountdownCoroutine()
        {
			int currentIndex = 0;

			while (currentIndex < offsetPoints.Length)
            {
				m_currentOffsetPoint = offsetPoints[currentIndex];
				// With integer arguments, Random.Range(0, 2) returns 0 or 1, so each point pans
				// left or right with even odds.
				m_currentAdditiveOffsetSign = Random.Range(0, 2) > 0 ? 1f : -1f;

				currentIndex++;

				yield return m_waitForOneSecond;
            }
        }
    }
}
