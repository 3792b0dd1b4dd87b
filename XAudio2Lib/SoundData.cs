using System;
using System.IO;
using System.Text;

namespace XAudio2Lib
{
    /// <summary>
    /// A sound read from a WAVE file: the format that a sound card needs, and the samples.
    /// </summary>
    public sealed class SoundData
    {
        internal short FormatTag, Channels, BlockAlign, BitsPerSample;
        internal int SampleRate, BytesPerSecond;
        internal byte[] Samples;

        /// <summary>
        /// Length of the sound in time.
        /// </summary>
        internal TimeSpan Duration => TimeSpan.FromSeconds((double)Samples.Length / BytesPerSecond);

        /// <summary>
        /// Reads the bytes of a RIFF/WAVE file: its "fmt " and "data" chunks, in any order; other
        /// chunks are skipped.
        /// </summary>
        /// <param name="data">The whole file.</param>
        /// <returns>SoundData instance.</returns>
        /// <exception cref="InvalidDataException">The bytes are not a WAVE file.</exception>
        public static SoundData CreateFromBytes(byte[] data)
        {
            if (data.Length < 12 || Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || Encoding.ASCII.GetString(data, 8, 4) != "WAVE")
            {
                throw new InvalidDataException("Not a RIFF/WAVE file.");
            }

            var sound = new SoundData();
            var reader = new BinaryReader(new MemoryStream(data, 12, data.Length - 12));
            while (reader.BaseStream.Length - reader.BaseStream.Position >= 8)
            {
                string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
                uint size = reader.ReadUInt32();
                // Chunks are padded to an even size.
                long next = reader.BaseStream.Position + size + (size & 1);
                if (id == "fmt ")
                {
                    sound.FormatTag = reader.ReadInt16();
                    sound.Channels = reader.ReadInt16();
                    sound.SampleRate = reader.ReadInt32();
                    sound.BytesPerSecond = reader.ReadInt32();
                    sound.BlockAlign = reader.ReadInt16();
                    sound.BitsPerSample = reader.ReadInt16();
                }
                else if (id == "data")
                {
                    sound.Samples = reader.ReadBytes((int)size);
                }
                reader.BaseStream.Position = next;
            }

            if (sound.BytesPerSecond <= 0 || sound.Samples == null)
            {
                throw new InvalidDataException("The WAVE file has no format or no data.");
            }
            return sound;
        }
    }
}
