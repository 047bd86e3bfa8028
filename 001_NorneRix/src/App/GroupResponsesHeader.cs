/*
 * Draws a white header with the group title above three equal-width buttons. The title binds to
 * the header's own binding context, and each button binds its style and command to the
 * ResponsesPagingVM passed in. OnBindingContextChanged re-points these children each time the
 * context changes, so the buttons stay on the view model instead of inheriting the group.
 * GetButton derives both binding paths from the button's label.
 */
using Xamarin.Forms;
using NorneRix.Framework;
namespace NorneRix.App
{
    public class GroupResponsesHeader : ContentView
    {
        Label titleLabel = new Label { Style = AppMasterStyle.ResponsesHeaderTitleStyle };
        Button button1;
        Button button2;
        Button button3;
        ResponsesPagingVM responsesVM;

        public GroupResponsesHeader (ResponsesPagingVM responsesVM)
        {
            this.responsesVM = responsesVM;
            Padding = new Thickness (5, 8);
            BackgroundColor = Color.White;

            titleLabel.SetBinding (Label.TextProperty, "Title");

            // Each label doubles as a binding-path prefix, so the same string sets the visible
            // text and selects the view model properties.
            button1 = GetButton ("MostPopular");
            button2 = GetButton ("OnTheRise");
            button3 = GetButton ("Newest");

            var buttonGrid = new Grid {
                RowDefinitions = {
                    new RowDefinition { Height = new GridLength (1, GridUnitType.Star) }
                },
                ColumnDefinitions = new ColumnDefinitionCollection {
                    new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) }
                }
            };

            // Column order differs from creation order: OnTheRise sits left, Newest in the middle
            // and MostPopular on the right, each taking a third of the width.
            buttonGrid.Children.Add (button2, 0, 0);
            buttonGrid.Children.Add (button3, 1, 0);
            buttonGrid.Children.Add (button1, 2, 0);
            buttonGrid.MinimumHeightRequest = 35;

            var stack = new StackLayout {
                Children = { titleLabel, buttonGrid },
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical
            };

            Content = stack;
        }

        Button GetButton (string label)
        {
            var button = new Button {
                Text = label,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // For the label "Newest" the paths become "NewestStyle" and "NewestCommand", so the
            // view model needs a property of each name per label.
            button.SetBinding (VisualElement.StyleProperty, string.Format ("{0}Style", label));
            button.SetBinding (Button.CommandProperty, string.Format ("{0}Command", label));
            return button;
        }

        /// <summary>
        /// The title gets the incoming context, normally the group, while the three buttons are
        /// explicitly set back to responsesVM rather than taking the group.
        /// </summary>
        protected override void OnBindingContextChanged ()
        {
            titleLabel.BindingContext = BindingContext;
            button1.BindingContext = responsesVM;
            button2.BindingContext = responsesVM;
            button3.BindingContext = responsesVM;
            base.OnBindingContextChanged ();
        }
    }
}
