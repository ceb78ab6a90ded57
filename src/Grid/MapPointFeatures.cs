namespace Grid
{
    /// <summary>
    /// A cell with its raw ground-cover features, named as the map's feature table gives them.
    /// </summary>
    public class MapPointFeatures : MapPoint
    {
        public MapPointFeatures(params string[] features)
        {
            Features = features;
        }

        public string[] Features { get; }
    }
}
