/*
 * Builds WAVE files in memory to check that SoundData.CreateFromBytes copes with out-of-order
 * chunks and with the bundled assets, and that PlayThreePartSound plays begin, repeats middle
 * until ExitLoopZone, then plays end. Each part start is recorded from the device's PartStarted
 * event, so the order of parts can be compared afterwards.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using XAudio2Lib;
using Xunit;

public class SoundTests
{
    /// <summary>
    /// A mono 16-bit WAVE file whose chunks stand out of the usual order: an odd-sized LIST, data, then fmt.
    /// </summary>
    private static byte[] Wav(byte[] samples, int bytesPerSecond)
    {
        var stream = new MemoryStream();
        var writer = new BinaryWriter(stream);
        // The four zero bytes after RIFF hold the size until it is patched once the total length
        // is known.
        writer.Write(Encoding.ASCII.GetBytes("RIFF\0\0\0\0WAVELIST"));
        writer.Write(3);
        // Three bytes of LIST body plus one pad byte keep the next chunk on an even offset, so a
        // parser that ignores the pad misreads everything after it.
        writer.Write(new byte[4]);
        writer.Write(Encoding.ASCII.GetBytes("data"));
        writer.Write(samples.Length);
        writer.Write(samples);
        writer.Write(Encoding.ASCII.GetBytes("fmt "));
        writer.Write(16);
        writer.Write((short)1);
        writer.Write((short)1);
        // Mono 16-bit means two bytes per frame, so the sample rate is half the byte rate: 8000
        // gives 4000.
        writer.Write(bytesPerSecond / 2);
        writer.Write(bytesPerSecond);
        writer.Write((short)2);
        writer.Write((short)16);
        writer.Seek(4, SeekOrigin.Begin);
        writer.Write((int)stream.Length - 8);
        return stream.ToArray();
    }

    [Fact]
    public void WavParsesToSamplesAndLength()
    {
        var sound = SoundData.CreateFromBytes(Wav(new byte[] { 1, 2, 3, 4 }, 8000));
        Assert.Equal(new byte[] { 1, 2, 3, 4 }, sound.Samples);
        Assert.Equal(4000, sound.SampleRate);
        Assert.Equal(TimeSpan.FromMilliseconds(0.5), sound.Duration);
        Assert.Throws<InvalidDataException>(() => SoundData.CreateFromBytes(Encoding.ASCII.GetBytes("RIFF....not a WAVE")));
    }

    [Fact]
    public void AssetsParseAsThePageLoadsThem()
    {
        foreach (var name in new[] { "tada", "SFX_PortalDraw_Begin", "SFX_PortalDraw_Loop", "SFX_PortalDraw_End" })
        {
            var bytes = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", name + ".wav"));
            Assert.True(SoundData.CreateFromBytes(bytes).Duration > TimeSpan.Zero);
        }
    }

    /// <summary>
    /// At 1000 bytes per second, n zero bytes play for n milliseconds, so begin, middle and end
    /// last 30, 20 and 10 ms.
    /// </summary>
    private static SoundData Part(int milliseconds) => SoundData.CreateFromBytes(Wav(new byte[milliseconds], 1000));

    [Fact]
    public void ThreePartSoundLoopsTheMiddleUntilReleased()
    {
        var system = new SoundSystem();
        var played = new ConcurrentQueue<SoundData>();
        system.Device.PartStarted += played.Enqueue;
        SoundData begin = Part(30), middle = Part(20), end = Part(10);

        var loop = system.PlayThreePartSound(begin, middle, end);
        // Four starts mean the begin plus at least three passes of the middle before the release.
        Assert.True(SpinWait.SpinUntil(() => played.Count >= 4, 5000));
        loop.ExitLoopZone();
        Assert.True(loop.Done.Wait(5000));
        var parts = played.ToArray();
        Assert.Equal(begin, parts.First());
        Assert.Equal(end, parts.Last());
        Assert.All(parts.Skip(1).Take(parts.Length - 2), part => Assert.Same(middle, part));
        Assert.True(parts.Length >= 5);

        // Released while the begin still plays: the begin, then the end.
        loop = system.PlayThreePartSound(begin, middle, end);
        loop.ExitLoopZone();
        Assert.True(loop.Done.Wait(5000));
        // The queue still holds the first run's entries, so only those after them are compared,
        // and no middle may appear between begin and end.
        Assert.Equal(new[] { begin, end }, played.Skip(parts.Length));
    }
}
