/*
 * Full-screen prompt that asks the user to turn push notifications on or off. Layout, called from
 * the constructor, builds the buttons and lays a RelativeLayout of logo, message and button row
 * over a stretched background image in one grid cell. OnAppearing attaches the two click handlers
 * and OnDisappearing detaches them, so clicks are handled only while the page is shown. Both
 * handlers show and then hide a HUD, and both end by popping the page through NavigationHelper.
 */
using System;
using Xamarin.Forms;
using XLabs;

using NorneRix.Framework;


namespace NorneRix.App
{
	public class PushConfigPage : ContentPage
    {
        public PushConfigPage ()
        {   
            Title = "Push Configuration";
            // Layout must run here so the buttons exist before OnAppearing subscribes to their
            // Clicked events.
            this.Layout ();
        }
        
        #region Events
        protected override void OnAppearing ()
        {
            base.OnAppearing ();        
            ButtonEnablePush.Clicked += ButtonEnablePush_Clicked;
            ButtonDisablePush.Clicked += ButtonDisablePush_Clicked;
        }
        protected override void OnDisappearing ()
        {   
            base.OnDisappearing ();
            ButtonEnablePush.Clicked -= ButtonEnablePush_Clicked;
            ButtonDisablePush.Clicked -= ButtonDisablePush_Clicked;
        }
        /// <summary>
        /// Shows the HUD and hides it straight away, then pops the page. It calls no push service.
        /// </summary>
        protected virtual async void ButtonDisablePush_Clicked (object sender, EventArgs e)
        {      
            var hudService = Xamarin.Forms.DependencyService.Get<IHudService> ();
            hudService.ShowHud( "Loading..." );
            hudService.HideHud ();
            await NavigationHelper.PopAsync();
        }
        /// <summary>
        /// Resolves the HUD and push-registration services through DependencyService.
        /// RegisterForPush is called without awaiting, between showing and hiding the HUD, and the
        /// page is then popped.
        /// </summary>
        protected virtual async void ButtonEnablePush_Clicked (object sender, EventArgs e)
        {      
            var hudService = Xamarin.Forms.DependencyService.Get<IHudService> ();
            var pushHelper = Xamarin.Forms.DependencyService.Get<IPushRegistration> ();
            hudService.ShowHud( "Loading..." );
            pushHelper.RegisterForPush();
            hudService.HideHud ();
            await NavigationHelper.PopAsync();
        }
        #endregion
        
        #region UI
        /// <summary>
        /// Assigned in Layout; the event handlers in OnAppearing and OnDisappearing depend on these
        /// being set.
        /// </summary>
        public Button ButtonEnablePush { get; protected set; }
        public Button ButtonDisablePush { get; protected set; }
        
        public void Layout ()
        {    
            var imgChallengedLogo = new Image () {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = Framework.ResourceHelper.GetImageName ( "signUp", "challenged_blue", ".png" ),
            };
            
            var lblStatus = new FormsLabel
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Text = "We'll send you alerts when stuff happens",
                Style = AppMasterStyle.PushBodyStyle,
                XAlign = TextAlignment.Center,
            };
            
            ButtonDisablePush = new Button {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "NO DON'T!",
                Style = AppMasterStyle.ButtonStyle,
            };
            
            ButtonEnablePush = new Button {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "SOUNDS GOOD",
                Style = AppMasterStyle.ButtonStyle,
            };
            StackLayout stackButtons = new StackLayout () {
                Orientation = StackOrientation.Horizontal, 
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                Spacing = 10,
                Children = {
                    ButtonDisablePush,
                    ButtonEnablePush,
                }
            };

            
            // The 22-unit padding applies inside this layout, and the constraints below place each
            // child relative to its size.
            var mainLayout = new RelativeLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Padding = 22,
            };


            // x centres a 260-wide area, e.g. parent width 360 gives x = 50. y depends on the
            // image's own laid-out height plus 30, so it moves as that height is measured.
            mainLayout.Children.Add (imgChallengedLogo, 
            Constraint.RelativeToParent ((parent) => {
                return parent.Width / 2 - 130;
            }),
            Constraint.RelativeToParent ((parent) => {
                return imgChallengedLogo.Height+30;
            }));
            
            // Places a fixed 200×100 box centred in the parent, e.g. a 360×640 parent gives x = 80
            // and y = 270.
            mainLayout.Children.Add (lblStatus, 
            Constraint.RelativeToParent ((parent) => {
                return parent.Width / 2 - 100;
            }),
            Constraint.RelativeToParent ((parent) => {
                return parent.Height / 2 - 50;
            }),
            Constraint.Constant (200),
            Constraint.Constant (100));
            
            // Pins the button row 80 units above the bottom with 20-unit side margins, e.g. width
            // 360 gives a row 320 wide starting at x = 20.
            mainLayout.Children.Add (stackButtons,
            Constraint.RelativeToParent ((parent) => {
                return 20;
            }),
            Constraint.RelativeToParent ((parent) => {
                return parent.Height - 80;
            }),
            Constraint.RelativeToParent ((parent) => {
                return parent.Width - 40;
            }));
            

            Image splashImage = new Image() 
            { 
                Source = Framework.ResourceHelper.GetImageName ( "push", "notification", ".png" ),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.Fill,
                
            };
            // Both children go into cell (0,0). The stack added second is drawn over the stretched
            // splash image, which serves as the background.
            Grid content = new Grid(){ Padding = 0 };
            
            content.Children.Add( splashImage, 0, 0 );
            content.Children.Add( new StackLayout() {
                    Children = { mainLayout }, 
                    BackgroundColor = Color.Transparent, 
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                },
            0, 0);
            
            Content = content;
        }
        #endregion
    }
}
