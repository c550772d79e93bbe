using System;
using UnityEngine;

namespace PelvaLix.Internal
{
    /// <summary>
    /// Fancy third-person camera code
    /// </summary>
    internal class FollowTrackCameraImpl
    {
        float m_distance = 4f;
        float m_minDistance = 2f;
        float m_maxDistance = 12f;
        float m_height = 1.2f;
        float m_alignSpeed = 4f;
        float m_zoom = 1f;

        float m_curDist;

        Vector3 m_forward;
        Vector3 m_oldTargetVel;
        Vector3 m_oldTargetAccel;

        // cached variables
        Vector3 m_position;
        Quaternion m_rotation;

        /// <summary>
        /// Sets or gets the distance to target
        /// </summary>
        public float distance
        {
            get { return m_distance; }
            set
            {
                m_distance = value;
                m_curDist = m_distance;
            }
        }

        /// <summary>
        /// Sets or gets the minimum distance to target
        /// </summary>
        public float minDistance
        {
            get { return m_minDistance; }
            set { m_minDistance = value; }
        }

        /// <summary>
        /// Sets or gets the maximum distance to target
        /// </summary>
        public float maxDistance
        {
            get { return m_maxDistance; }
            set { m_maxDistance = value; }
        }

        /// <summary>
        /// Sets or gets the height above the target
        /// </summary>
        public float height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        /// <summary>
        /// Sets or gets the align speed (how fast orient dir align with movement direction)
        /// </summary>
        public float alignSpeed
        {
            get { return m_alignSpeed; }
            set { m_alignSpeed = value; }
        }

        /// <summary>
        /// Sets or gets the zoom factor
        /// </summary>
        public float zoom
        {
            get { return m_zoom; }
            set { m_zoom = value; }
        }

        /// <summary>
        /// Gets the position of the camera
        /// </summary>
        public Vector3 position
        {
            get { return m_position; }
        }

        /// <summary>
        /// Gets the rotation of the camera
        /// </summary>
        public Quaternion rotation
        {
            get { return m_rotation; }
        }

        /// <summary>
        /// Updates the camera.
        /// </summary>
        public void Update(Transform target, Vector3 targetOffset, Vector3 velocity, Vector3 orientDir, float dt)
        {
            bool isSmallSpeed = false;

            // Clamping the step keeps one long frame from producing a huge acceleration estimate
            // and a jump in distance; a zero step keeps the last estimate.
            dt = Math.Min(dt, 0.1f); // to fix editor performance spikes

            // estimate acceleration
            Vector3 accel = dt > 0 ? (velocity - m_oldTargetVel) / dt : m_oldTargetAccel;
            // Low-pass filter on acceleration; at 60 fps the blend factor is 1/60*20 = 0.33, so a
            // spike reaches the camera over several frames.
            accel = Vector3.Lerp(m_oldTargetAccel, accel, Mathf.Clamp01(dt * 20));
            m_oldTargetVel = velocity;
            m_oldTargetAccel = accel;

            Vector3 lookDir = orientDir;
            Vector3 up = Vector3.up;
            Vector3 right = Vector3.Cross(lookDir, up);

            Vector3 targetPos = target.position + lookDir * targetOffset.z + right * targetOffset.x + up * targetOffset.y;

            // calc distance
            float accFactor = Vector3.Dot(lookDir, accel);
            // Accelerating forward pushes the camera back, braking pulls it in; an acceleration of
            // 10 along lookDir adds 0.8 at zoom 1.
            float dist = m_distance + accFactor * 0.08f * m_zoom;
            dist = Mathf.Clamp(dist, m_minDistance, m_maxDistance);

            // Eases the current distance toward the clamped target at a rate of 2 per second
            // rather than snapping.
            m_curDist += (dist - m_curDist) * 2 * dt;

            Vector3 forwardDir = orientDir;

            float speed = velocity.magnitude;
            float optimalF = 0;
            // Above speed 10 the orient direction is rescaled to length 10/speed, so forwardDir *
            // 0.01 * speed below stays at 0.1 times orientDir.
            if (speed > 10)
            {
                forwardDir /= speed;
                forwardDir *= 10;
            }
            else
            {
                isSmallSpeed = true;
                // Below speed 5 the vertical component is fully removed; between 5 and 10 it fades
                // out linearly, e.g. speed 7.5 gives optimalF 0.5.
                if (speed < 5)
                    optimalF = 1;
                else
                    optimalF = 1f - (speed - 5) / 5f;
            }

            if (isSmallSpeed)
                forwardDir -= MathExt.vUp * (Vector3.Dot(forwardDir, MathExt.vUp) * optimalF);

            // Blends the look direction with a speed-weighted forward term; at rest only lookDir *
            // 0.1 remains.
            Vector3 newFwd = lookDir * 0.1f + forwardDir * 0.01f * speed;

            if (isSmallSpeed)
                newFwd -= MathExt.vUp * (Vector3.Dot(newFwd, MathExt.vUp) * optimalF);

            MathExt.Vector3NormalizeSafe(ref newFwd);

            // blend to new vars
            m_forward = Vector3.Slerp(m_forward, newFwd, m_alignSpeed * dt);

            // fix normalization
            MathExt.Vector3Normalize(ref m_forward);

            // calc the rest
            Vector3 cameraUp = MathExt.vUp;
            Vector3 cameraRight = Vector3.Cross(MathExt.vUp, m_forward);
            cameraRight.Normalize();

            // Rebuilds an up axis orthogonal to both forward and right so the height offset tilts
            // with the camera's pitch.
            cameraUp = Vector3.Cross(m_forward, cameraRight);

            m_position = targetPos - m_forward * m_curDist + cameraUp * m_height;

            Vector3 dir = targetPos - m_position;
            MathExt.Vector3Normalize(ref dir);
            m_rotation.SetLookRotation(dir);
        }
    }
}
