using System;

namespace Grid
{
    /// <summary>
    /// A feature cell sorted into its ground-cover categories. Each raw feature goes to the
    /// category whose enum names it; a category with no feature in the cell stays None, and a
    /// feature that no category names is passed over.
    /// </summary>
    public class ClassifiedMapPointFeatures
    {
        public ClassifiedMapPointFeatures(MapPointFeatures features)
        {
            foreach (string feature in features.Features)
            {
                Passable = Classify(feature, Passable);
                Paths = Classify(feature, Paths);
                Forest = Classify(feature, Forest);
                Undergrowth = Classify(feature, Undergrowth);
            }
        }

        public Passable Passable { get; }
        public Paths Paths { get; }
        public Forest Forest { get; }
        public Undergrowth Undergrowth { get; }

        private static T Classify<T>(string feature, T current)
        {
            if (Enum.IsDefined(typeof(T), feature))
            {
                return (T)Enum.Parse(typeof(T), feature);
            }

            return current;
        }
    }
}
