// Stand-in for the XAudio2 engine and the sound card behind it, a device that is not rebuilt
// here: each voice plays the parts it is handed, one after another on a background thread, for
// each part's length in time, and makes no sound.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace XAudio2Lib
{
    internal sealed class AudioDevice
    {
        /// <summary>
        /// Raised on the voice's thread as each part starts.
        /// </summary>
        public event Action<SoundData> PartStarted;

        /// <summary>
        /// Starts a voice of its own that plays the parts in turn.
        /// </summary>
        /// <returns>A task that completes when the last part has played.</returns>
        public Task Play(IEnumerable<SoundData> parts)
        {
            return Task.Factory.StartNew(() =>
            {
                foreach (var part in parts)
                {
                    PartStarted?.Invoke(part);
                    Thread.Sleep(part.Duration);
                }
            }, TaskCreationOptions.LongRunning);
        }
    }
}
