/*
 * Stores the pixel editor's preferences under the current user's registry hive. Each static
 * property opens its key again on every get and set, so no value is held in memory between calls.
 * Getters open the settings key read-only and return a default when the key or the value is
 * absent. Setters create the key when needed and write booleans as 1 or 0 integers, the playback
 * location as its enum name and the suffix as text. The window-location key is handed out only as
 * open RegistryKey objects.
 */
using System;
using System.Collections.Generic;

namespace ZenriVel.PixelEditor
{
    class PE_Registry
    {
        /// <summary>
        /// Subkey path under HKEY_CURRENT_USER shared by every setting property in this class.
        /// </summary>
        private static string SettingsKey
        {
            get
            {
                return DotNetShared.LORRegistry.PEKeyName("Settings");
            }
        }

        private static string WindowLocationKey
        {
            get
            {
                return DotNetShared.LORRegistry.PEKeyName("Windows");
            }
        }

        /// <summary>
        /// CreateSubKey opens the key if it exists or creates it, returning a writable key; the
        /// caller owns it and should dispose it.
        /// </summary>
        internal static Microsoft.Win32.RegistryKey WindowLocationKeyForWriting
        {
            get
            {
                return Microsoft.Win32.Registry.CurrentUser.CreateSubKey(WindowLocationKey);
            }
        }

        /// <summary>
        /// OpenSubKey returns null when the key does not exist yet, so callers must check for null
        /// before reading.
        /// </summary>
        internal static Microsoft.Win32.RegistryKey WindowLocationKeyForReading
        {
            get
            {
                return Microsoft.Win32.Registry.CurrentUser.OpenSubKey(WindowLocationKey);
            }
        }


        internal static bool ShowBackgroundImageOnPlayback
        {
            get
            {
                bool ShowBackgroundImageOnPlayback = false;
                using (Microsoft.Win32.RegistryKey SettingsRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SettingsKey))
                {
                    if (SettingsRegKey != null)
                    {
                        // A missing value comes back as null, which the cast keeps as an empty
                        // nullable.
                        int? RegShowBackgroundImageOnPlayback = (int?)SettingsRegKey.GetValue("ShowBackgroundImageOnPlayback");
                        // True only when a value exists and is nonzero: missing gives false, 0
                        // gives false, 5 gives true.
                        ShowBackgroundImageOnPlayback = RegShowBackgroundImageOnPlayback.GetValueOrDefault() != 0 && RegShowBackgroundImageOnPlayback.HasValue;
                    }
                }

                return ShowBackgroundImageOnPlayback;
            }
            set
            {
                using (Microsoft.Win32.RegistryKey SettingsRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SettingsKey))
                {
                    // An int argument makes SetValue store a DWORD, which the getter's int? cast
                    // reads back.
                    int RegValue = value ? 1 : 0;
                    SettingsRegKey.SetValue("ShowBackgroundImageOnPlayback", RegValue);
                }
            }
        }


        internal static bool FastPlaybackMarker
        {
            get
            {
                // Defaults to on, so a missing key or value leaves the marker enabled.
                bool FastPlaybackMarker = true;
                using (Microsoft.Win32.RegistryKey SettingsRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SettingsKey))
                {
                    if (SettingsRegKey != null)
                    {
                        int? RegFastPlaybackMarker = (int?)SettingsRegKey.GetValue("FastPlaybackMarker");
                        // Off only when the value is present and exactly 0: missing gives true, 0
                        // gives false, 2 gives true.
                        FastPlaybackMarker = !(RegFastPlaybackMarker.GetValueOrDefault() == 0 && RegFastPlaybackMarker.HasValue);
                    }
                }

                return FastPlaybackMarker;
            }
            set
            {
                using (Microsoft.Win32.RegistryKey SettingsRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SettingsKey))
                {
                    int RegValue = value ? 1 : 0;
                    SettingsRegKey.SetValue("FastPlaybackMarker", RegValue);
                }
            }
        }


        internal static PlaybackLocationEnum PlaybackLocation
        {
            get
            {
                using (Microsoft.Win32.RegistryKey SettingsRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SettingsKey))
                {
                    if (SettingsRegKey != null)
                    {
                        string RegPlaybackLocation = (string)SettingsRegKey.GetValue("PlaybackLocation");
                        PlaybackLocationEnum RetVal;
                        // A missing, empty or unparseable string falls through to MainWindow; a
                        // stored "MainWindow" returns that member directly.
                        if ((!String.IsNullOrEmpty(RegPlaybackLocation))
                            && (Enum.TryParse<PlaybackLocationEnum>(RegPlaybackLocation, out RetVal)))
                        {
                            return RetVal;
                        }
                    }
                    // Reached both when the key is absent and when the stored text fails to parse.
                    return PlaybackLocationEnum.MainWindow;
                }
            }
            set
            {
                using (Microsoft.Win32.RegistryKey SettingsRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SettingsKey))
                {
                    // Writing the member name lets the getter's TryParse read it back unchanged.
                    SettingsRegKey.SetValue("PlaybackLocation", value.ToString());
                }
            }
        }

        internal static bool PlaybackAlwaysOnTop
        {
            get
            {
                // Same rule as FastPlaybackMarker: on unless a stored 0 is found.
                bool AlwaysOnTop = true;
                using (Microsoft.Win32.RegistryKey SettingsRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SettingsKey))
                {
                    if (SettingsRegKey != null)
                    {
                        int? RegAlwaysOnTop = (int?)SettingsRegKey.GetValue("PlaybackAlwaysOnTop");
                        //still alwaysontop unless alwaysontop is 0 and its a valid int
                        AlwaysOnTop = !(RegAlwaysOnTop.GetValueOrDefault() == 0 && RegAlwaysOnTop.HasValue); 
                    }
                }

                return AlwaysOnTop;
            }
            set
            {
                using (Microsoft.Win32.RegistryKey SettingsRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SettingsKey))
                {
                    int RegValue = value ? 1 : 0;
                    SettingsRegKey.SetValue("PlaybackAlwaysOnTop", RegValue);
                }
            }
        }

        internal static string SaveAsSuffix
        {
            get
            {
                using (Microsoft.Win32.RegistryKey SettingsRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SettingsKey))
                {
                    string SaveAsSuffix = null;

                    if (SettingsRegKey != null)
                    {
                        SaveAsSuffix = (string)SettingsRegKey.GetValue("SaveAsSuffix");
                    }
                    // Only null is replaced, so a missing key or value gives " - Copy" while a
                    // stored empty string is returned as empty.
                    return SaveAsSuffix ?? " - Copy";
                }
            }
            set
            {
                using (Microsoft.Win32.RegistryKey SettingsRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SettingsKey))
                {
                    // SetValue rejects a null value, so null is stored as an empty string, and
                    // later reads then return "" rather than the default suffix.
                    SettingsRegKey.SetValue("SaveAsSuffix", value ?? "");
                }
            }
        }


    }
}
