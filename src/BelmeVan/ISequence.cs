#pragma warning disable 1591

namespace BelmeVan
{
    /// <summary>
    /// Kind of a timing grid: fixed grids have evenly spaced timings, freeform grids any the user sets.
    /// </summary>
    public enum enumTimingGridType { TIMING_GRID_FIXED = 0, TIMING_GRID_FREEFORM = 1 }

    /// <summary>
    /// The sequence object behind the ProgID "LORSequence.Sequence": one sequence file, its length,
    /// media file, channels with their events and timing grids. Times are in centiseconds.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("7D0C5E42-9B1F-4C63-A8E2-3F6D1B9A0C17"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISequence
    {
        void Open([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string path);
        void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string path);
        int LengthCentiseconds { get; set; }
        string MediaFilename { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        string Author { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        int ChannelCount { get; }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IChannel Channel([System.Runtime.InteropServices.In] int index);
        int TimingGridCount { get; }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ITimingGrid TimingGrid([System.Runtime.InteropServices.In] int index);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ITimingGrid AddTimingGrid([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.In] enumTimingGridType gridType, [System.Runtime.InteropServices.In] int spacingCentiseconds);
    }

    /// <summary>
    /// The output address and event list of a channel (the same object as its IChannel).
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("C4A8E1B6-2D7F-4E95-B03A-6F1C9D8E2A54"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IChannelData
    {
        int DeviceType { get; }
        int Network { get; }
        int Unit { get; }
        int Circuit { get; }
        int EventCount { get; }
        void ClearEvents();
    }

    /// <summary>
    /// The timings of a grid (the same object as its ITimingGrid). Index 0 is always the timing at
    /// 0 cs; timings are kept in ascending order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("2E9B7A13-6C4D-48F0-9A51-D8B3E7C60F29"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITimingGridEdit
    {
        enumTimingGridType GridType { get; }
        int TimingCount { get; }
        int Timing([System.Runtime.InteropServices.In] int index);
        /// <summary>Returns the index of the new timing.</summary>
        int InsertTiming([System.Runtime.InteropServices.In] int centisecond);
        void DeleteTiming([System.Runtime.InteropServices.In] int index);
        void MoveTiming([System.Runtime.InteropServices.In] int index, [System.Runtime.InteropServices.In] int centisecond);
    }
}

#pragma warning restore 1591
