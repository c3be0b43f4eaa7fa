/*
 * Plays an introduction video in a MediaElement, first fetching it into the resources folder when
 * no local copy exists. On load, a cached file plays at once; otherwise a background work item
 * asks the track service for a URL, downloads the file and then starts playback on the UI thread.
 * When the media opens, the slider's maximum is set and a one-second timer keeps the slider in
 * step with playback, while user moves on the slider seek the video. The play and pause buttons
 * swap visibility, and RefreshPlayerPause derives the player state from which button is showing.
 */
using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.MyApp.Track
{
    public partial class TrackFunctionIntroducePage
    {
        /// <summary>
        /// Created on the first MediaOpened and reused after that; while it is still null, the
        /// start calls in the load handler skip it and MediaOpened starts it instead.
        /// </summary>
        private DispatcherTimer timer;

        public TrackFunctionIntroducePage()
        {
            InitializeComponent();
        }

        private void TrackFunctionIntroducePage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The download is saved to this path, so later loads find the file and take the else
            // branch without a network call.
            var path = Path.Combine(SystemUtils.ResourcesDir(), "track.mp4");
            if (!File.Exists(path))
            {
                // The service call and the download run off the UI thread, so the page stays
                // responsive while waiting.
                FutureUtils.QueueWorkItem(() =>
                {
                    var rep = GBiz.TrackSysService.Video();
                    if (!rep.Flag)
                    {
                        // On failure only the error growl appears; no source is set and playback
                        // never starts.
                        Growl.Error("TrackGrowlPanel", "加载介绍视频失败了", 3);
                        return;
                    }

                    var url = rep.Data;
                    // A blank URL skips the download but still falls through to point the player
                    // at the path.
                    if (!string.IsNullOrWhiteSpace(url))
                    {
                        using (var web = new WebClient())
                        {
                            web.DownloadFile(url, path);
                        }
                    }

                    // The player and buttons belong to the UI thread.
                    Dispatcher.Invoke(() =>
                    {
                    MeIntroduce.Source = new Uri(path);
                    MeIntroduce.Play();
                    
                    // Hiding BtnPay and showing BtnPause is the state that RefreshPlayerPause
                    // treats as playing.
                    BtnPay.Visibility = Visibility.Hidden;
                    BtnPause.Visibility = Visibility.Visible;
                    
                    if (timer != null)
                    {
                        timer.Start();
                    }
                    });
                }, WorkItemPriority.Normal);
            }
            else
            {
                MeIntroduce.Source = new Uri(path);
                MeIntroduce.Play();
                
                BtnPay.Visibility = Visibility.Hidden;
                BtnPause.Visibility = Visibility.Visible;
                
                if (timer != null)
                {
                    timer.Start();
                }
            }
        }

        private void TrackFunctionIntroducePage_OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Close releases the media; a later load sets Source again before playing.
            MeIntroduce.Close();
            
            if (timer != null)
            {
                timer.Stop();
            }
        }

        private void MeIntroduce_OnMediaOpened(object sender, RoutedEventArgs e)
        {
            // The slider works in seconds; a 90.5 s video gives a Maximum of 90.5, and each tick
            // sets Value to the position in seconds.
            SliderNatural.Maximum = MeIntroduce.NaturalDuration.TimeSpan.TotalSeconds;
            
            // This guard keeps one timer and one Tick subscription even when media opens again
            // after a reload.
            if (timer == null)
            {
                timer = new DispatcherTimer();
                timer.Interval = TimeSpan.FromSeconds(1);
                timer.Tick += TimerOnTick;
                timer.Start();
            }
        }

        private void TimerOnTick(object sender, EventArgs e)
        {
            // Runs once a second to move the slider to the current playback position. The value
            // handler is off meanwhile, so only the user's moves seek the video.
            SliderNatural.ValueChanged -= SliderNatural_OnValueChanged;
            SliderNatural.Value = MeIntroduce.Position.TotalSeconds;
            SliderNatural.ValueChanged += SliderNatural_OnValueChanged;
        }

        private void SliderNatural_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            MeIntroduce.Position = TimeSpan.FromSeconds(SliderNatural.Value);
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            GridOptZone.Opacity = 1;
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            GridOptZone.Opacity = 0;
        }

        private void BtnPay_OnClick(object sender, RoutedEventArgs e)
        {
            BtnPay.Visibility = Visibility.Hidden;
            BtnPause.Visibility = Visibility.Visible;
            
            RefreshPlayerPause();
        }

        private void BtnPause_OnClick(object sender, RoutedEventArgs e)
        {
            BtnPay.Visibility = Visibility.Visible;
            BtnPause.Visibility = Visibility.Hidden;
            
            RefreshPlayerPause();
        }

        private void RefreshPlayerPause()
        {
            // The visibility of BtnPay is the only play state kept: hidden means play, and visible
            // means pause.
            if (BtnPay.Visibility != Visibility.Visible)
            {
                MeIntroduce.Play();
            }
            else
            {
                MeIntroduce.Pause();
            }
        }

        private void BtnBack_OnClick(object sender, RoutedEventArgs e)
        {
            // The position moves in five-second steps, so a click at 12 s goes back to 7 s.
            MeIntroduce.Position -= TimeSpan.FromSeconds(5);
        }

        private void BtnForward_OnClick(object sender, RoutedEventArgs e)
        {
            MeIntroduce.Position += TimeSpan.FromSeconds(5);
        }
    }
}
