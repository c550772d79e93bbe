namespace PelvaLix
{
    public class CockpitCamera : BaseCamera
    {
        public override void SetTarget(Car target)
        {
            // Rides in the car, keeping its own pose inside the cockpit.
            transform.SetParent(target.getTransform, false);
        }
    }
}
