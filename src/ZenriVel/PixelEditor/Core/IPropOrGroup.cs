using System.Collections.Generic;
using System.Drawing;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>How a prop's or group's lights are sequenced.</summary>
    public enum PropSequenceMethod
    {
        AutoCalc, SequenceEditor
    }

    public enum PropStringType
    {
        kTraditional, kRGB, kRGB16
    }

    public enum PropTraditionalType
    {
        kChase, kTwinkle, kNoChase
    }

    /// <summary>Values run 0..n-1 in declaration order: the design window's combo index is the value.</summary>
    public enum PropBulbShapes
    {
        Oval, Square, Star
    }

    /// <summary>
    /// How a group lays its props into its effect buffer. The dialog's names and the renderer's
    /// k-names are the same four values.
    /// </summary>
    public enum PropGroupArrangement
    {
        kHorizontal = 0, kVertical = 1, kPixelWise = 2, kMatrix = 3,
        Horizontal = kHorizontal, Vertical = kVertical, Nested = kPixelWise, Preview = kMatrix
    }

    /// <summary>The outputs of an effect mix that can be read back per buffer cell.</summary>
    public enum MixChannel
    {
        Intensity, CustomColor1
    }

    public enum IntensityDataStateEnum
    {
        Bad, NotCalculated, Calculating, Good
    }

    public interface IPropOrGroup
    {
        string Name { get; }
        float propBoundaryLeft { get; }
        float propBoundaryRight { get; }
        float propBoundaryTop { get; }
        float propBoundaryBottom { get; }
        float EffectBulbSize { get; }
        PropSequenceMethod SequenceMethod { get; }
        List<PropClass> GetPropList();
    }

    /// <summary>
    /// Something that plays on a prop or group tick by tick: an effect mix or a sequenced prop.
    /// Implementers lock(this) while they compute; painters lock it while they read.
    /// </summary>
    public interface IPropPlayback
    {
        IPropOrGroup PropOrGroup { get; }

        /// <summary>Moves to the tick; -1 advances one frame without persisting anything.</summary>
        void DoTick(int tick);

        /// <summary>The colour of effect-buffer cell (x, y), y counted up from the bottom.</summary>
        Color GetMixedColor(MixChannel channel, int x, int y);
    }
}
