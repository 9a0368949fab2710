// Stand-in for the suite's licence activation (COM class BelreRa.Activation), which these machines
// lack. It always refuses: demo level, no licence holder, no intensity blobs. Nothing may set it
// to any other level.
namespace BelreRa
{
    public class Activation
    {
        public enumFeatureLevel FeatureLevel { get { return enumFeatureLevel.FEATURE_LEVEL_DEMO; } }

        public string FeatureLevelName { get { return "Demo"; } }

        public string licenseName { get { return string.Empty; } }

        public bool SupportsIntensityBlobs { get { return false; } }
    }
}
