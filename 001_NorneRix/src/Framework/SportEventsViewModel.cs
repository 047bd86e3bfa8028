using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using Xamarin.Forms;

namespace NorneRix.Framework
{
    /// <summary>
    /// Keeps one SportsEventsBySportModel per league, matched by LeagueId, and feeds the picker
    /// titles and the scores list from them.
    /// </summary>
    public class SportEventsViewModel : ManagedViewModel
    {
        /// <summary>
        /// Base class refresh interval while the page is in the foreground: 30 seconds.
        /// </summary>
        protected override TimeSpan ForgroundRefreshRate { get; set; } = new TimeSpan(0, 0, 0, 30);

        /// <summary>
        /// Type that represents all of ServerListOfLeagues.Events, but for a particular sport only that is selected in the picker
        /// </summary>
        public class SportsEventsBySportModel
        {            
            public string Title; //sports title
            public string LeagueId;

            //events that occurs in this particular sport
            public ObservableCollection<SportEvent> Events = new ObservableCollection<SportEvent>();
            
            public SportsEventsBySportModel()
            { }
        }
        //this represents all games from backend data, but represented in ListOfSportsEventsBySport model form
        //ListOfSportsEventsBySport is what source for the listview in scores page
        public List<SportsEventsBySportModel> ListOfSportsEventsBySport = new List<SportsEventsBySportModel>();

        //for scores page listview binding
        public ObservableCollection<SportEvent> SportEvents { get; private set; }
        //for sport events picker binding
        public ObservableCollection<League> SportLeages { get; private set; }
        //for sport events picker binding
        public ObservableCollection<string> AvailableSportEventsTitle { get; private set; }
        //for scores page listview header diplay
        public string CurrentSportEventsTitle { get; private set; }
        //default big logo for a particular sports
        public FileImageSource CurrentSportEventsDefaultLogoSource { get; private set; }

        public SportEventsViewModel()
        {
            SportEvents = new ObservableCollection<SportEvent>();
            AvailableSportEventsTitle = new ObservableCollection<string>();
            SportLeages = new ObservableCollection<League>();

            ListOfSportsEventsBySport = new List<SportsEventsBySportModel>();
            CurrentSportEventsTitle = String.Empty;
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// takes a sport model and display it in the page
        /// </summary>
        /// <param name="sportEventsTitle"></param>
        public void DisplaySportEvents(string sportEventsTitle)
        {
            // Lookup is by Title, so two leagues sharing a title would always resolve to the first
            // one added.
            var sportEventsBySportModel = ListOfSportsEventsBySport.Find(x => x.Title == sportEventsTitle);
            if (sportEventsBySportModel == null)
                return;

            // SportEvents is cleared and refilled rather than replaced, because the setter is
            // private and bindings hold this instance.
            this.SportEvents.Clear();
            foreach (var e in sportEventsBySportModel.Events)
                this.SportEvents.Add(e);            

            this.CurrentSportEventsTitle = sportEventsTitle;

            // Every title, NBA included, gets the basketball logo; new cases must come before
            // default to differ.
            switch (sportEventsTitle)
            {
                case "NBA":                    
                default:
                    this.CurrentSportEventsDefaultLogoSource = (FileImageSource)ResourceHelper.GetImageName("Scores", "icon_basketball_lrg", ".png");
                    break;
            }

        }

        /// <summary>
        /// Loads the leagues and their upcoming events from the server
        /// </summary>
        /// <returns></returns>
        protected override async Task RefreshAysnc()
        {
            var leagueFilter = new LeagueListFilter
            {};

            Response<List<League>> response = await SportProxy.GetLeaguesAsync(leagueFilter);

            //server check
            if (!response.IsSuccessStatusCode)
            {
                EventLogHelper.ProxyFailedWarning(nameof(SportProxy.GetLeaguesAsync), response);
                return;
            }

            // Leagues are fetched one after another; a failed event request returns early, so
            // leagues after it keep their previous events until the next refresh.
            foreach (var league in response.Result)
            {

                //the default fileter object makes sure that only game that have no started is retrieved
                var filter = new SportEventListFilter
                {
                    MaximumEventStartDateTime = DateTime.UtcNow.AddHours(24),
                    LeagueId = league.Id,
                    Limit = 50,
                    Sort = SportEventListFilter.SortType.StartDate,
                };

                // Each request covers at most 50 events starting within the next 24 hours, sorted
                // by start date.
                Response<List<SportEvent>> gamesresponse = await SportProxy.GetEventsAsync(filter);

                //server check
                if (!gamesresponse.IsSuccessStatusCode)
                {
                    EventLogHelper.ProxyFailedWarning(nameof(SportProxy.GetEventsAsync), gamesresponse);
                    return;
                }

                //add new and remove cancelled
                //transform service objects to the format that is expected by SportEventsViewModel
                RefreshLeague(
                    new SportsEventsBySportModel
                    {
                        Title = league.Title,
                        LeagueId = league.Id,
                        Events = new ObservableCollection<SportEvent>(gamesresponse.Result),
                    }
                );
            }
        }
              

        /// <summary>
        /// this function directly affect the listview and picker, it took a list of events from backend data service
        /// and then represent it on the listview page
        /// </summary>
        /// <param name="freshSport"></param>
        private void RefreshLeague(SportsEventsBySportModel freshSport)
        {
            //check if it already exist
            var existingSport = this.ListOfSportsEventsBySport.FirstOrDefault(s => s.LeagueId.Equals(freshSport.LeagueId));
            // A league seen for the first time also adds its title to the picker and, if nothing
            // is shown yet, becomes the displayed league.
            if (existingSport == null)
            {
                //add a whole sport
                this.ListOfSportsEventsBySport.Add(freshSport);
                this.AvailableSportEventsTitle.Add(freshSport.Title);

                if (string.IsNullOrWhiteSpace(this.CurrentSportEventsTitle) )
                {
                    DisplaySportEvents(freshSport.Title);
                }
                // The UI refresh only fires for newly added leagues while the page is in the
                // foreground; per-event changes reach the shown list through DisplaySportEvents.
                if (this.RefreshUICommand != null && IsInForground)
                {
                    this.RefreshUICommand.Execute(null);
                }
            }
            else
            {
                //add or remove individual events
                //add
                foreach (var newGame in freshSport.Events)
                {
                    // Events are matched by Title, so a game whose title changes is removed and
                    // re-added, and a null Title throws here.
                    var existingGame = existingSport.Events.FirstOrDefault(g => g.Title.Equals(newGame.Title));
                    if (existingGame == null)
                    {
                        existingSport.Events.Add(newGame);
                    }
                }
                //remove
                foreach (var existingGame in existingSport.Events.ToList())
                {
                    var newGame = freshSport.Events.FirstOrDefault(g => g.Title.Equals(existingGame.Title));
                    if (newGame == null)
                    {
                        existingSport.Events.Remove(existingGame);
                    }
                }
                //keep the displayed list in step with the league shown
                if (existingSport.Title == this.CurrentSportEventsTitle)
                {
                    DisplaySportEvents(this.CurrentSportEventsTitle);
                }
            }
        }
    }
}
