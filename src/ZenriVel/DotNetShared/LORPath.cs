using System;
using System.IO;

namespace ZenriVel.DotNetShared
{
    /// <summary>
    /// The program's data folders. They all lie under one base folder: the folder named by the
    /// environment variable PIXELEDITOR_DATA when it is set, otherwise Documents\ZenriVel in
    /// the user's profile. The folders are not created here; Form1_Load creates the ones it needs.
    /// </summary>
    public static class LORPath
    {
        private const string DataFolderVariable = "PIXELEDITOR_DATA";

        /// <summary>The Pixel Editor's own folders.</summary>
        public enum enumPEPathID
        {
            LORDataDirectory,
            EffectPluginDirectory,
            MediaLocation,
            SequenceLocation,
            SettingsDirectory
        }

        /// <summary>The folders shared with the rest of the suite.</summary>
        public enum enumLORPathID
        {
            SequenceLocation,
            MusicLocation
        }

        private static string BaseDirectory
        {
            get
            {
                string dataFolder = Environment.GetEnvironmentVariable(DataFolderVariable);
                if (!string.IsNullOrEmpty(dataFolder))
                {
                    return Path.GetFullPath(dataFolder);
                }
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                    "Documents", "ZenriVel");
            }
        }

        private static string PEDirectory
        {
            get { return Path.Combine(BaseDirectory, "Pixel Editor"); }
        }

        public static string GetDirectory(enumPEPathID id)
        {
            switch (id)
            {
                case enumPEPathID.EffectPluginDirectory:
                    return Path.Combine(PEDirectory, "Effect Plugins");
                case enumPEPathID.MediaLocation:
                    return Path.Combine(PEDirectory, "Media");
                case enumPEPathID.SequenceLocation:
                    return Path.Combine(PEDirectory, "Sequences");
                case enumPEPathID.SettingsDirectory:
                    return Path.Combine(PEDirectory, "Settings");
                default:
                    return BaseDirectory;
            }
        }

        public static string GetDirectory(enumLORPathID id)
        {
            switch (id)
            {
                case enumLORPathID.MusicLocation:
                    return Path.Combine(BaseDirectory, "Audio");
                default:
                    return Path.Combine(BaseDirectory, "Sequences");
            }
        }

        /// <summary>
        /// The OpenFileDialog filter for the media files a musical sequence can play.
        /// </summary>
        public static string SupportedMediaFileFilter()
        {
            return "Media files (*.mp3;*.wav;*.wma;*.wmv;*.avi;*.mp4)|*.mp3;*.wav;*.wma;*.wmv;*.avi;*.mp4"
                + "|All files (*.*)|*.*";
        }
    }
}
