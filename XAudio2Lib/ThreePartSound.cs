using System.Collections.Generic;
using System.Threading.Tasks;

namespace XAudio2Lib
{
    /// <summary>
    /// A sound of three parts: a begin, a middle that loops while in the loop zone, and an end.
    /// </summary>
    public sealed class ThreePartSound
    {
        private readonly SoundData _begin;
        private readonly SoundData _middle;
        private readonly SoundData _end;
        private volatile bool _inLoopZone = true;

        /// <summary>
        /// Completes once the end has played.
        /// </summary>
        internal readonly Task Done;

        internal ThreePartSound(AudioDevice device, SoundData begin, SoundData middle, SoundData end)
        {
            _begin = begin;
            _middle = middle;
            _end = end;
            Done = device.Play(Parts());
        }

        /// <summary>
        /// Lets the pass of the middle that is playing finish, then plays the end once. Before
        /// the begin has finished, the end follows the begin.
        /// </summary>
        public void ExitLoopZone()
        {
            _inLoopZone = false;
        }

        /// <summary>
        /// The parts in the order they play; the voice asks for each next one as the last ends.
        /// </summary>
        private IEnumerable<SoundData> Parts()
        {
            yield return _begin;
            while (_inLoopZone)
            {
                yield return _middle;
            }
            yield return _end;
        }
    }
}
