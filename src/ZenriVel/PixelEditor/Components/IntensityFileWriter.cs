using System.IO;
using System.Linq;
using System.Text;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor.Components
{
    /// <summary>
    /// Writes a sequence's calculated intensities, what the lights get at each tick, to a file a
    /// controller can play back without calculating the effects again.
    /// </summary>
    /// <remarks>
    /// Layout (little-endian): "PEI1"; int32 tick milliseconds; int32 tick count; int32 channel
    /// count; then per channel: int32 device type, int32 network, byte unit, int16 circuit, and
    /// one intensity byte (0..255, dimming curve applied) per tick. Channels are in prop order,
    /// each prop's in its composite order (nodes by channels per node).
    /// </remarks>
    public static class IntensityFileWriter
    {
        public const string Extension = ".pei";

        public static void Write(string path, SequenceClass seq)
        {
            var props = seq.SeqPropList.Where(sp => sp.PropOrGroup is PropClass).ToList();
            int ticks = seq.TotalTicks;
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("PEI1"));
                writer.Write(EffectBaseClass.TimerMilliseconds);
                writer.Write(ticks);
                writer.Write(props.Sum(sp => ((PropClass)sp.PropOrGroup).ChannelCount));
                foreach (SequencePropBase sp in props)
                {
                    var prop = (PropClass)sp.PropOrGroup;
                    int idx = 0;
                    foreach (PropNodeClass node in prop.NodeList)
                    {
                        foreach (var channel in node.Channels)
                        {
                            writer.Write((int)channel.devtype);
                            writer.Write(channel.netnum);
                            writer.Write(channel.unitnum);
                            writer.Write(channel.circuit);
                            for (int tick = 0; tick < ticks; tick++)
                            {
                                writer.Write(prop.ApplyDimmingCurve(sp.GetCompositeIntensity(idx, tick)));
                            }
                            idx++;
                        }
                    }
                }
            }
        }
    }
}
