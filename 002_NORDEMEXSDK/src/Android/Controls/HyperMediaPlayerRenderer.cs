/*
 * Bridges the Xamarin.Forms HyperMediaPlayer element to a native HlsTextureView on Android. When
 * an element is attached, the renderer creates the view once, hands it the element and registers
 * itself with the element. When the element is removed with no replacement, the view is closed and
 * dropped. From then on, bindable property changes on the element become calls on the view:
 * rotation, seeking, volume and muting, one-shot play, pause and stop actions, and playlist
 * loading. The playlist's current-item event also decides which item the view plays.
 */
#region

using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Media;
using Android.Views;
using NORDEMEX.Infrastructure.HyperMedia;
using NORDEMEX.SDK.Android.ExoPlayerHls;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

#endregion

[assembly: ExportRenderer(typeof(HyperMediaPlayer), typeof(NORDEMEX.SDK.Android.Controls.HyperMediaPlayerRenderer))]

namespace NORDEMEX.SDK.Android.Controls
{
    #region

    #endregion

    public class HyperMediaPlayerRenderer : ViewRenderer<HyperMediaPlayer, HlsTextureView>
    {
        #region Constructors and Destructors

        public HyperMediaPlayerRenderer()
        {
        }

        #endregion

        /// <summary>
        /// Returns Control on every read and stores nothing, so it is null whenever the native
        /// control has not been set or has been cleared by ClosePlayer.
        /// </summary>
        private HlsTextureView cachedHlsPlayerView
        {
            get { return Control; }
        }

        #region Overrides

        protected override void OnElementChanged(ElementChangedEventArgs<HyperMediaPlayer> e)
        {

            base.OnElementChanged(e);

            // Returns only when neither an element nor a native control exists; with a control but
            // no element, the old-element cleanup below still runs.
            if (Element == null && Control == null) { return; }

            if (Control == null)
            {
                // The view is built once and kept across element swaps; it receives the element
                // directly at construction.
                SetNativeControl(new HlsTextureView(Context, Element));
            }

            if (e.OldElement != null)
            {
                e.OldElement.HandleOnElmentAdded -= NewElement_HandleOnElmentAdded;

                if ((object)e.NewElement == null)
                {
                    ClosePlayer();
                }
            }

            if (e.NewElement != null)
            {
                // Removing before adding keeps at most one subscription when the same element is
                // attached again.
                e.NewElement.HandleOnElmentAdded -= NewElement_HandleOnElmentAdded;
                e.NewElement.HandleOnElmentAdded += NewElement_HandleOnElmentAdded;
                cachedHlsPlayerView.SetFormsPlayer(Element);
                Element.AttachedNativeRenderer(this);
            }
        }

        private void NewElement_HandleOnElmentAdded(object sender, OnElmentAddedEventsArgs e)
        {
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            
            if (Element == null && Control == null) { return; }

            if (e.PropertyName == HyperMediaPlayer.VideoRotationProperty.PropertyName)
            {
                cachedHlsPlayerView.SetVideoRotation(Element.VideoRotation);
            }
            else if (e.PropertyName == HyperMediaPlayer.PositionProperty.PropertyName)
            {
                // While the view reports PositionChangedFromRenderer, a Position change is ignored
                // instead of being sent back to the view as a seek.
                if (cachedHlsPlayerView.PositionChangedFromRenderer) return;
                cachedHlsPlayerView.SeekTo(Element.Position);
            }
            else if (e.PropertyName == HyperMediaPlayer.IsSeekingProperty.PropertyName)
            {

            }
            else if (e.PropertyName == HyperMediaPlayer.DisableAudioProperty.PropertyName)
            {
                // Muted while audio is disabled, otherwise the element's volume is restored.
                cachedHlsPlayerView.UpdateVolume(Element.DisableAudio ? 0f : Element.Volume);
            }
            else if (e.PropertyName == HyperMediaPlayer.IsRemoteConnectedProperty.PropertyName)
            {

            }

            else if (e.PropertyName == HyperMediaPlayer.PlayerStateActionProperty.PropertyName)
            {
                // if playerState changed at HyperMediaPlayer
                if (Element.PlayerAction == PlayerStateAction.None) return;

                // Actions are one-shot commands: each is applied once and then reset to None
                // below. Resetting raises another change, which the None check above ignores, and
                // it lets the same action be requested again later. PlayPause toggles on the
                // element's CurrentPlayerState: Playing leads to Pause, and any other state leads
                // to Play.
                switch (Element.PlayerAction)
                {
                    case PlayerStateAction.Pause:
                        cachedHlsPlayerView.Pause();
                        break;
                    case PlayerStateAction.Play:
                        cachedHlsPlayerView.Play();
                        break;
                    case PlayerStateAction.PlayPause:
                        if (Element.CurrentPlayerState == HyperMediaPlayerState.Playing)
                            cachedHlsPlayerView.Pause();
                        else
                            cachedHlsPlayerView.Play();
                        break;
                    case PlayerStateAction.Stop:
                        cachedHlsPlayerView.Stop();
                        break;
                }

                // reset the action right here
                Element.PlayerAction = PlayerStateAction.None;
            }
            else if (e.PropertyName == HyperMediaPlayer.VolumeProperty.PropertyName)
            {
                cachedHlsPlayerView.UpdateVolume(Element.Volume);
            }
            else if (e.PropertyName == HyperMediaPlayer.PlaylistProperty.PropertyName)
            {
                if (Element.Playlist == null)
                {
                    // playlist is utter null
                    // stop all
                    cachedHlsPlayerView.SetVideoPlayer(null);
                    return;
                }
                // Removing first keeps a single subscription when the same playlist instance is
                // assigned again.
                Element.Playlist.CurrentItemChanged -= Element_Playlist_CurrentItemChanged;
                Element.Playlist.CurrentItemChanged += Element_Playlist_CurrentItemChanged;

                // Only the first item is loaded, and the loaded notification is sent only when the
                // playlist has at least one item; an empty playlist leaves the view as it was.
                var item = Element.Playlist.Items.FirstOrDefault();
                if (item != null)
                {
                    cachedHlsPlayerView.SetVideoPlayer(item);
                    Element.SendPlaylistLoaded();
                }
            }
        }

        /// <summary>
        /// Switches the view to whatever item the playlist now reports as current.
        /// </summary>
        void Element_Playlist_CurrentItemChanged(Playlist playlist)
        {
            cachedHlsPlayerView.SetVideoPlayer(playlist.CurrentItem);
        }

        #endregion

        /// <summary>
        /// Closes the view if one exists, then clears the native control, so later reads of
        /// cachedHlsPlayerView return null.
        /// </summary>
        private void ClosePlayer()
        {
            if (cachedHlsPlayerView != null) cachedHlsPlayerView.ClosePlayer();
            SetNativeControl(null);
        }
    }
}
