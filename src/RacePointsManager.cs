using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The race points of a stage, each at x sideways and y along the track; the car collects them.
/// </summary>
public class RacePointsManager
{
    public event Action<int, int> RacePointsCountChangeEvent;

    List<Vector2> m_points;
    int m_total;

    public RacePointsManager(List<Vector2> points)
    {
        m_points = points;
        m_total = points.Count;
    }

    public void Collect(Vector2 point)
    {
        m_points.Remove(point);
        if (RacePointsCountChangeEvent != null) RacePointsCountChangeEvent(m_points.Count, m_total);
    }

    /// <summary>
    /// Sideways (x, positive to the right) and forward (y) distance to the nearest point ahead.
    /// </summary>
    public Vector2 GetDistanceToNearestRacePoint(PositionOnTrack position)
    {
        Vector2 nearest = Vector2.zero;
        float nearestAhead = float.MaxValue;
        foreach (Vector2 point in m_points)
        {
            float ahead = point.y - position.pos2dZ;
            if (ahead >= 0f && ahead < nearestAhead)
            {
                nearestAhead = ahead;
                nearest = new Vector2(point.x - position.pos2dX, ahead);
            }
        }
        return nearest;
    }
}
