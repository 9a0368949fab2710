#pragma warning disable 1591

namespace BelmeVan
{
    public partial interface ITimingGrid
    {
        /// <summary>
        /// Both arguments are passed in by value, and the result is an int index.
        /// </summary>
        int FindClosestTimingIndex([System.Runtime.InteropServices.In] int centisecond, [System.Runtime.InteropServices.In] int centisecondLimit);
        bool CanDragTiming { get; }
        /// <summary>
        /// The string is marshaled as a BSTR in both directions.
        /// </summary>
        string Name { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// Each name has an explicit value, so reordering the names keeps the integers they map to.
    /// </summary>
    public enum enumEffectType             {EFFECT_TYPE_INTENSITY = 0,EFFECT_TYPE_SHIMMER = 1,EFFECT_TYPE_TWINKLE = 2, EFFECT_TYPE_DMX_INTENSITY = 3}

    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("858C65B3-CB6F-4D1A-9ED3-91BAEFD91EDC"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface ITimingGrid
    {
    }
    
    /// <summary>
    /// IChannel
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("66C1D9C7-DF23-4E29-A987-77927794C635"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IChannel : IChannelGroup
    {
        /// <summary>
        /// The effect at the given index comes back as a COM interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        EffectEvent EffectEvent([System.Runtime.InteropServices.In] int index);
        /// <summary>
        /// Each colour component is a byte, so it ranges from 0 to 255.
        /// </summary>
        byte ColorRed
        {
            get;
        }
        byte ColorGreen
        {
            get;
        }
        byte ColorBlue
        {
            get;
        }
    }
}

#pragma warning restore 1591
