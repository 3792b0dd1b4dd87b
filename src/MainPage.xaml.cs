using System;
using System.IO;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using XAudio2Lib;
using System.Threading.Tasks;

namespace DemoApp
{
    /// <summary>
    /// Demo page that plays sounds through the sound system.
    /// </summary>
    public sealed partial class MainPage : Page
    {
        public MainPage()
        {
            this.InitializeComponent();

            // Not awaited, because a constructor cannot be async; the page shows while the sounds
            // are still loading.
            LoadSounds();
        }

        private readonly SoundSystem _soundSystem = new SoundSystem();

        private SoundData _tada;
        private SoundData _loopBegin;
        private SoundData _loopMiddle;
        private SoundData _loopEnd;
        private ThreePartSound _loop;

        /// <summary>
        /// Loads the sounds for the demo.
        /// </summary>
        private async void LoadSounds()
        {
            // Each asset loads one after another, so the loop parts become usable only after the
            // single sound has loaded.
            _tada = await LoadSoundAsync(new Uri("ms-appx:///Assets/tada.wav"));
            _loopBegin = await LoadSoundAsync(new Uri("ms-appx:///Assets/SFX_PortalDraw_Begin.wav"));
            _loopMiddle = await LoadSoundAsync(new Uri("ms-appx:///Assets/SFX_PortalDraw_Loop.wav"));
            _loopEnd = await LoadSoundAsync(new Uri("ms-appx:///Assets/SFX_PortalDraw_End.wav"));
        }

        /// <summary>
        /// Load a sound from the supplied Uri.
        /// </summary>
        /// <param name="uri">URI of the sound.</param>
        /// <returns>SoundData instance.</returns>
        private async Task<SoundData> LoadSoundAsync(Uri uri)
        {
            var file = RandomAccessStreamReference.CreateFromUri(uri);
            using (var stream = await file.OpenReadAsync())
            using (var input = stream.AsStreamForRead())
            using (var data = new MemoryStream((int)stream.Size))
            {
                // Copied to the end, as one read may return fewer bytes than asked for.
                await input.CopyToAsync(data);

                return SoundData.CreateFromBytes(data.ToArray());
            }
        }

        /// <summary>
        /// Handles clicks on the Tada button.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnTada(object sender, RoutedEventArgs e)
        {
            // Loading finishes asynchronously after construction, so a click can arrive before the
            // sound exists; it is ignored until then.
            if (_tada == null) return;
            _soundSystem.PlaySound(_tada);
        }

        /// <summary>
        /// Handles the "phazer loop start" button.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnBeginLoop(object sender, PointerRoutedEventArgs e)
        {
            // A press before all three parts have loaded starts nothing, and the later release
            // finds no loop to end.
            if (_loopBegin != null && _loopMiddle != null && _loopEnd != null)
            {                        
                _loop = _soundSystem.PlayThreePartSound(
                        _loopBegin,
                        _loopMiddle,
                        _loopEnd);
            }
        }

        /// <summary>
        /// Handles the "phazer loop end" button.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnEndLoop(object sender, PointerRoutedEventArgs e)
        {
            if (_loop != null)
            {
                // Leaving the loop zone lets the sound end once the release comes, per the page's
                // hold-then-release behavior.
                _loop.ExitLoopZone();
            }
        }
    }
}
