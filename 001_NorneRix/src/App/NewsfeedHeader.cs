/*
 * A Xamarin.Forms view that exposes a bindable title, badge text, hits-count text, a responses
 * command and an inbox-video flag, and re-points those properties whenever its binding context
 * changes. OnBindingContextChanged tests the new context against BetVM, ContentViewModel and
 * VideoReplyViewModel in that order, binds the properties to paths suited to the first type that
 * matches, and returns. A context of any other type, or null, gets no new bindings, so whatever
 * bindings were set before stay in place.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using NorneRix.Framework;

namespace NorneRix.App
{
    public class NewsfeedHeader : View
    {
        private Random rnd = new Random ();

        public NewsfeedHeader ()
        {  
        }

        /// <summary>
        /// One-way, defaulting to false; OnBindingContextChanged never binds it, so it only takes a
        /// value when set directly or bound from outside this class.
        /// </summary>
        public static readonly BindableProperty isInboxVideoProperty = BindableProperty.Create<NewsfeedHeader, bool> (
            p => p.isInboxVideo,
            default(bool),
            BindingMode.OneWay);

        public bool isInboxVideo {
            get { return (bool)GetValue (isInboxVideoProperty); }
            set { SetValue (isInboxVideoProperty, value); }
        }

        public static readonly BindableProperty ResponsesClickedActionProperty = BindableProperty.Create<NewsfeedHeader, ICommand> (
            p => p.ResponsesClickedAction,
            null,
            BindingMode.OneWay);

        public ICommand ResponsesClickedAction {
            // The "as" cast yields null rather than throwing when the stored value is unset or is
            // not an ICommand.
            get { return GetValue (ResponsesClickedActionProperty) as ICommand; }
            set { SetValue (ResponsesClickedActionProperty, value); }
        }

        public static readonly BindableProperty TitleProperty = BindableProperty.Create<NewsfeedHeader, string> (
            p => p.Title,
            string.Empty,
            BindingMode.OneWay);

        public string Title {
            get { return GetValue (TitleProperty) as string; }
            set { SetValue (TitleProperty, value); }
        }

        public static readonly BindableProperty BadgeProperty = BindableProperty.Create<NewsfeedHeader,
                                                                                       string> (
            p => p.Badge,
            string.Empty,
            BindingMode.OneWay);

        public string Badge {
            get { return GetValue (BadgeProperty) as string; }
            set { SetValue (BadgeProperty, value); }
        }

        /// <summary>
        /// A plain CLR property rather than a bindable one, so changing it raises no
        /// property-changed notification and it cannot be a binding target.
        /// </summary>
        public bool IsHeaderView { get; set; }

        public static readonly BindableProperty HitsCountTextProperty = BindableProperty.Create<NewsfeedHeader,
                                                                                       string> (
            p => p.HitsCountText,
            string.Empty,
            BindingMode.OneWay);

        public string HitsCountText {
            get { return (string)GetValue (HitsCountTextProperty); }
            set { SetValue (HitsCountTextProperty, value); }
        }


        protected override void OnBindingContextChanged ()
        {
            base.OnBindingContextChanged ();

            // The paths are nested here: the title, badge and command come from NewsfeedItem, and
            // the hits text from RalviBex.
            BetVM betVm = BindingContext as BetVM;
            if (betVm != null) {
                this.SetBinding (TitleProperty, "NewsfeedItem.Title");
                this.SetBinding (BadgeProperty, "NewsfeedItem.RibbonKind");
                this.SetBinding (HitsCountTextProperty, "RalviBex.HitsString");
                // Only the BetVM branch binds the responses command; the other two branches leave
                // it as it was.
                this.SetBinding (ResponsesClickedActionProperty, "NewsfeedItem.TapResponsesCommand");

                // Returning here stops the context from also being tested against the other
                // view-model types.
                return;
            }

            ContentViewModel contentVm = BindingContext as ContentViewModel;
            if (contentVm != null) {
                this.SetBinding (TitleProperty, "Title");
                this.SetBinding (HitsCountTextProperty, "HitsString");
                // ContentViewModel and VideoReplyViewModel bind the same flat property names, so
                // both branches read Title, HitsString and WinnerRibonText directly from the
                // context.
                this.SetBinding (BadgeProperty, "WinnerRibonText");
               
                return;
            }

            VideoReplyViewModel videoReplyVm = BindingContext as VideoReplyViewModel;
            if (videoReplyVm != null) {
                this.SetBinding (TitleProperty, "Title");
                this.SetBinding (HitsCountTextProperty, "HitsString");
                this.SetBinding (BadgeProperty, "WinnerRibonText");

                return;
            }
        }
    }
}
