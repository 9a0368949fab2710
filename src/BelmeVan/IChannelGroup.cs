#pragma warning disable 1591

namespace BelmeVan
{
    /// <summary>
    /// The base of IChannel: a named group of channels in a sequence.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("4B7E2D61-3C1A-4F0E-9D58-2A6B1C7E9F30"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IChannelGroup
    {
        string Name { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// One event of a channel: times in centiseconds, intensities in percent.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("A3F1C4D2-5E6B-4A70-8C19-D2E3F4A5B6C7"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface EffectEvent
    {
        int startCentisecond { get; }
        int endCentisecond { get; }
        int StartIntensityPercent { get; }
        int EndIntensityPercent { get; }
        enumEffectType EffectType { get; }
    }
}

#pragma warning restore 1591
