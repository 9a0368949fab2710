/*
 * Reads a WAV or MP3 file and reduces its audio to one peak amplitude per time slice. ReadPeaks
 * picks a reader by extension. ReadMp3 takes decoded float samples from NLayer. ReadWav walks the
 * RIFF chunks, takes the format from "fmt " and hands the "data" chunk to ReadWavData, which turns
 * each PCM or float sample into a value around -1..1. Both paths feed every interleaved sample,
 * all channels mixed, into one PeakList, and its ToArray closes any last partial slice. A missing
 * file, an unknown extension or an unusable header gives null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZenriVel.DotNetShared.Files
{
    /// <summary>
    /// Reads a music file and reduces its samples to peaks, for drawing its waveform. WAV (PCM
    /// or float) is read directly, MP3 through NLayer; other formats give no waveform.
    /// </summary>
    public static class WaveformFile
    {
        /// <summary>
        /// The loudest absolute sample (0..1, over all channels) of each 1/peaksPerSecond slice
        /// of the music, or null when the file can't be read as WAV or MP3.
        /// </summary>
        public static float[] ReadPeaks(string path, int peaksPerSecond)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            // The extension is lower-cased first, so ".WAV" and ".Mp3" match too.
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".wav":
                    return ReadWav(path, peaksPerSecond);
                case ".mp3":
                    return ReadMp3(path, peaksPerSecond);
                default:
                    return null;
            }
        }

        private static float[] ReadMp3(string path, int peaksPerSecond)
        {
            using (var mp3 = new NLayer.MpegFile(path))
            {
                // PeakList counts every value in the buffer, so it is given the channel count to
                // size its slices over interleaved samples.
                var peaks = new PeakList(mp3.SampleRate, mp3.Channels, peaksPerSecond);
                float[] buffer = new float[16384];
                int count;
                // The loop ends when ReadSamples returns 0.
                while ((count = mp3.ReadSamples(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        peaks.Add(buffer[i]);
                    }
                }
                return peaks.ToArray();
            }
        }

        private static float[] ReadWav(string path, int peaksPerSecond)
        {
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                Stream stream = reader.BaseStream;
                if (ReadId(reader) != "RIFF")
                {
                    return null;
                }
                // Skips the RIFF size; the chunk loop bounds itself by the stream length instead.
                reader.ReadInt32();
                if (ReadId(reader) != "WAVE")
                {
                    return null;
                }
                int format = 0, channels = 0, rate = 0, bits = 0;
                // A chunk header is a 4-byte id plus a 32-bit size, so fewer than 8 bytes left
                // means no further chunk.
                while (stream.Position + 8 <= stream.Length)
                {
                    string id = ReadId(reader);
                    long size = reader.ReadUInt32();
                    // Chunks are padded to an even length, so an odd size skips one more byte:
                    // size 5 at position 100 gives next 106.
                    long next = stream.Position + size + (size & 1);
                    if (id == "fmt ")
                    {
                        format = reader.ReadUInt16();
                        channels = reader.ReadUInt16();
                        rate = reader.ReadInt32();
                        reader.ReadInt32();
                        reader.ReadInt16();
                        bits = reader.ReadUInt16();
                        // After the 16 base bytes come cbSize, valid bits and the channel mask (8
                        // bytes together), then the sub-format's first two bytes; 16 + 8 + 2 = 26
                        // ensures they lie inside the chunk.
                        if (format == 0xFFFE && size >= 26)
                        {
                            // WAVE_FORMAT_EXTENSIBLE: the real format opens the sub-format GUID
                            reader.ReadBytes(8);
                            format = reader.ReadUInt16();
                        }
                    }
                    else if (id == "data")
                    {
                        // Accepts integer PCM (1) at 8, 16, 24 or 32 bits and float (3) at 32
                        // bits. A "data" chunk met before "fmt " leaves channels at 0 and gives
                        // null.
                        if (channels <= 0 || rate <= 0 || !(format == 1 && (bits == 8 || bits == 16 || bits == 24 || bits == 32) || format == 3 && bits == 32))
                        {
                            return null;
                        }
                        // The size is capped at the bytes really left, so a truncated file is read
                        // up to its end.
                        return ReadWavData(reader, Math.Min(size, stream.Length - stream.Position), format, bits, new PeakList(rate, channels, peaksPerSecond));
                    }
                    // Seeks past the whole chunk, however much of it was read.
                    stream.Position = next;
                }
                return null;
            }
        }

        private static float[] ReadWavData(BinaryReader reader, long size, int format, int bits, PeakList peaks)
        {
            int bytesPerSample = bits / 8;
            byte[] buffer = new byte[bytesPerSample * 8192];
            // Drops a trailing partial sample: 1001 bytes of 16-bit data leave 1000.
            long left = size - size % bytesPerSample;
            while (left > 0)
            {
                int count = reader.Read(buffer, 0, (int)Math.Min(buffer.Length, left));
                count -= count % bytesPerSample;
                // A read of zero whole samples means the stream has ended.
                if (count <= 0)
                {
                    break;
                }
                left -= count;
                for (int i = 0; i < count; i += bytesPerSample)
                {
                    float sample;
                    switch (bits)
                    {
                        case 8:
                            // 8-bit WAV samples are unsigned and centred on 128, so 0 maps to -1
                            // and 128 to 0.
                            sample = (buffer[i] - 128) / 128f;
                            break;
                        case 16:
                            sample = BitConverter.ToInt16(buffer, i) / 32768f;
                            break;
                        case 24:
                            // The three little-endian bytes fill the top 24 bits of an int, and
                            // the arithmetic shift right by 8 sign-extends them: bytes 00 00 80
                            // give -8388608, or -1.
                            sample = ((buffer[i] << 8 | buffer[i + 1] << 16 | buffer[i + 2] << 24) >> 8) / 8388608f;
                            break;
                        default:
                            sample = format == 3 ? BitConverter.ToSingle(buffer, i) : BitConverter.ToInt32(buffer, i) / 2147483648f;
                            break;
                    }
                    peaks.Add(sample);
                }
            }
            return peaks.ToArray();
        }

        private static string ReadId(BinaryReader reader)
        {
            return Encoding.ASCII.GetString(reader.ReadBytes(4));
        }

        /// <summary>Gathers interleaved samples into one peak per slice.</summary>
        private class PeakList
        {
            private readonly List<float> m_Peaks = new List<float>();
            /// <summary>
            /// Counts interleaved values, all channels together: 44100 Hz stereo at 100 peaks per
            /// second gives 882.
            /// </summary>
            private readonly double m_SamplesPerPeak;
            private long m_SampleCount;
            private float m_Current;

            public PeakList(int sampleRate, int channels, int peaksPerSecond)
            {
                m_SamplesPerPeak = (double)sampleRate * Math.Max(1, channels) / peaksPerSecond;
            }

            public void Add(float sample)
            {
                // Float samples can exceed 1, so each magnitude is clamped to 1 before taking the
                // maximum.
                m_Current = Math.Max(m_Current, Math.Min(1f, Math.Abs(sample)));
                m_SampleCount++;
                // The boundary is a multiple of the fractional slice length, so rounding never
                // drifts: at 2.5 per peak, slices close after samples 3, 5 and 8.
                if (m_SampleCount >= (m_Peaks.Count + 1) * m_SamplesPerPeak)
                {
                    m_Peaks.Add(m_Current);
                    m_Current = 0;
                }
            }

            public float[] ToArray()
            {
                // Adds the unfinished last slice; when the samples end exactly on a boundary
                // nothing is added, and no samples give an empty array.
                if (m_SampleCount > m_Peaks.Count * m_SamplesPerPeak)
                {
                    m_Peaks.Add(m_Current);
                }
                return m_Peaks.ToArray();
            }
        }
    }
}
