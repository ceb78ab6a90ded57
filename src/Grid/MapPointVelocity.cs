namespace Grid
{
    /// <summary>
    /// A cell with a recorded walking velocity.
    /// </summary>
    public class MapPointVelocity : MapPoint
    {
        public MapPointVelocity(double velocity)
        {
            Velocity = velocity;
        }

        public double Velocity { get; }
    }
}
