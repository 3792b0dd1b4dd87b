namespace XAudio2Lib
{
    /// <summary>
    /// Plays each sound at once on a voice of its own, so that sounds can overlap.
    /// </summary>
    public sealed class SoundSystem
    {
        internal readonly AudioDevice Device = new AudioDevice();

        /// <summary>
        /// Plays a sound once.
        /// </summary>
        /// <param name="sound">The sound.</param>
        public void PlaySound(SoundData sound)
        {
            Device.Play(new[] { sound });
        }

        /// <summary>
        /// Plays begin once, then middle again and again until ThreePartSound.ExitLoopZone, then end.
        /// </summary>
        /// <returns>The playing sound.</returns>
        public ThreePartSound PlayThreePartSound(SoundData begin, SoundData middle, SoundData end)
        {
            return new ThreePartSound(Device, begin, middle, end);
        }
    }
}
