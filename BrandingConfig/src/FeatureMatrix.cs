using BrandingConfig.Util.Localization;
using System.Windows.Forms;

namespace BrandingConfig
{
    public class FeatureMatrix
    {
        /// <summary>
        /// These are compile-time constants, so other assemblies copy the values when they are
        /// built; changing one needs those callers rebuilt.
        /// </summary>
        public const bool AutoScanPC = true;
        public const bool ManuallyBrowseFolder = true;
        public const bool AutoSelectAndFillDevice = true; //Auto select and fill device with music
        public const bool ScanForAllMusicFiles = true; //Scan for all music files
        public const bool AutoConvert = true; //Auto convert songs to PWM before PCSync starts transferring
        public const bool SyncToFlash = true; //Sync to flash until its full.
        public const bool OneWaySync = true; //One way sync from PC to device.

        static FeatureMatrix instance = null;

        FeaturesForm featuresForm = null;

        FeatureMatrix() 
        {
        }

        /// <summary>
        /// Created on first access and reused afterwards; the private constructor makes this the
        /// only way to get an instance.
        /// </summary>
        public static FeatureMatrix Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FeatureMatrix();
                }
                return instance;
            }
        }

        public FeaturesForm FeaturesForm
        {
            get
            {
                if (featuresForm == null)
                {
                    featuresForm = new FeaturesForm();
                }
                return featuresForm;
            }
        }

    }
}
