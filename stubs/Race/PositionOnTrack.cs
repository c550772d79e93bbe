// Stand-in for the race simulation, which would outgrow all its callers: the car position on the track (x sideways, z along it).
// Values the physics would set are plain fields.
public class PositionOnTrack
{
    public float pos2dX;
    public float pos2dZ;
}
