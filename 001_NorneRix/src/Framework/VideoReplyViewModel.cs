/*
 * A view model for one video reply, built from a Message. The constructor copies the message text
 * into Title and stores its content, and assigning the customer to Creator derives the display
 * names. CreatorPressed opens the creator's profile page. DisplayActionSheetCommand loads this
 * reply's share and report commands into the shared BetActionSheetFactory before showing the
 * sheet. Sharing hands the content text and a message link to the platform share service, and
 * flagging posts a Report through ReportProxy behind a loading HUD, then tells the user whether it
 * worked.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using NorneRix.App;
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class VideoReplyViewModel : INotifyPropertyChanged, IChallangeContent
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is copied to a local first, so a handler removed on another thread between the
        /// null check and the call cannot cause a null invocation.
        /// </summary>
        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private Message Message;
        private CustomerLight creator;
        public Content Content;
        // User videos do not have a Bet Post associated with them (yet)
        private BetPost post;

        #region Properties

        public string Title { get; set; }
        public string SubHeader { get; set; }
        public string CreatorName { get; set; }
        public string CreatorFullName { get; set; }
        /// <summary>
        /// Reassigning the same reference does nothing. A null creator gives the names "UNKNOWN"
        /// and "Unknown". Otherwise the short name is upper-cased, and the full name falls back to
        /// UserName when Name is blank; for example, Name " " with UserName "sam" gives "sam".
        /// </summary>
        public CustomerLight Creator
        {
            get
            {
                return creator;
            }
            set
            {
                if (creator == value)
                    return;
                creator = value;

                if (value == null)
                {
                    this.CreatorName = "UNKNOWN";
                    this.CreatorFullName = "Unknown";
                    return;
                }

                this.CreatorName = creator.GetShortName().ToUpper();
                this.CreatorFullName = !string.IsNullOrWhiteSpace(creator.Name) ? creator.Name : creator.UserName;
            }
        }
        /// <summary>
        /// This is null whenever post is null.
        /// </summary>
        public string PostId => post?.Id;

        #endregion

        public Command DisplayActionSheetCommand { get; }
        public Command CreatorPressed { get; }

        /// <summary>
        /// The message and its Content must be non-null, since Title reads Content.Text directly.
        /// Creator is set through its property so the display names are derived.
        /// </summary>
        public VideoReplyViewModel(Message message)
        {
            this.Title = message.Content.Text;
            this.Message = message;

            this.Creator = message.Customer;
            this.Content = message.Content;

            CreatorPressed = new Command(CreatorPressedAction);
            DisplayActionSheetCommand = new Command(DisplayActionSheet);
        }

        private void CreatorPressedAction()
        {
            var page = new ViewProfilePage(new CustomerViewModel(Creator));
            NavigationHelper.SetDetailPageAsync(page, NavTransitionStyle.Push);
        }

        public void DisplayActionSheet()
        {
            // The factory is a shared instance, so these commands are replaced on every call and
            // must be set before the sheet is shown, so that it acts on this reply.
            BetActionSheetFactory.Instance.ShareBetCommand = new Command(ShareAction);
            BetActionSheetFactory.Instance.ReportBetCommand = new Command(FlagAction);
            BetActionSheetFactory.Instance.DisplayActionSheetForBet(this, Message.CustomerId);
        }

        public bool ShowVerified
        {
            get
            {
                // This is false when there is no creator.
                if (Creator != null && Creator.Verified)
                    return true;
                return false;
            }
        }

        public async void ShareAction()
        {
            var shareService = DependencyService.Get<ISocialShare>();
            // The link is built by appending the message id to a fixed address.
            await shareService.ShareAsync(Content.Text, "http://video.videoshare.example/message/" + Message.Id, SocialShareFilter.None);
        }

        public async void FlagAction()
        {
            // The report carries the signed-in customer's id, so AppMain.Customer must be set, and
            // it carries the resource node id only when content exists.
            var currentBetPostReport = new Report();
            currentBetPostReport.CustomerId = AppMain.Customer.Id;
            if (Content != null)
            {
                currentBetPostReport.ResponseId = Content.ResourceNodeId;
            }
            currentBetPostReport.Description = "User generated report";

            var hud = DependencyService.Get<IHudService>();

            // The HUD stays up while the request runs. On both paths it is hidden only after the
            // user dismisses the result message.
            hud.ShowHud("Loading...");

            var reportResult = await ReportProxy.CreateAsync(currentBetPostReport);

            if (!reportResult.IsSuccessStatusCode)
            {
                // The failure is logged with the resource node id before the user is told.
                EventLogHelper.ProxyFailedWarning("ReportProxy.CreateAsync", reportResult, Content.ResourceNodeId);
                await AppMain.ShowMessageAsync(NorneRix.App.StringConstants.AppName, "The content could not be flagged at this time. Please try again layer.", "OK");
                hud.HideHud();
                return;
            }

            await AppMain.ShowMessageAsync(NorneRix.App.StringConstants.AppName, "The content was flagged successfully", "OK");
            hud.HideHud();
        }
    }

}
