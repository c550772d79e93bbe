/*
 * Unity component that holds a track's center line, racing line, and left and right border
 * splines, plus whether the track is closed. All of these are set in the Inspector and exposed
 * only through read-only properties.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Track/Track")]
public class Track : MonoBehaviour
{
    #region Inspector variables

    [SerializeField]
    private TrackSpline m_centerLine;

    [SerializeField]
    private TrackSpline m_racingLine;

    [SerializeField]
    private TrackSpline m_leftBorderLine;

    [SerializeField]
    private TrackSpline m_rightBorderLine;

    [SerializeField]
    private bool m_closed;

    #endregion

    #region Properties

    public TrackSpline centerLine
    {
        get { return m_centerLine; }
    }

    public TrackSpline racingLine
    {
        get { return m_racingLine; }
    }

    public TrackSpline leftBorderLine
    {
        get { return m_leftBorderLine; }
    }

    public TrackSpline rightBorderLine
    {
        get { return m_rightBorderLine; }
    }

    public bool closed
    {
        get { return m_closed; }
    }

    #endregion

}
