/*
 * Shows a list cell whose content is chosen by the type of its binding context. With no context it
 * shows a centered placeholder image with a label over it. With a context and a positive width, it
 * builds a player or inbox view sized to that width, or falls back to a label bound to Title.
 * Setting WidthRequest re-runs this choice, so a cell whose context arrived before its width still
 * gets built. When the cell appears, it logs an impression hit for the two view model types that
 * support one.
 */
using NorneRix.Framework;
using NorneRix.DataObjects;
using Xamarin.Forms;

namespace NorneRix.App
{
    public class ChallangeContentCell:ViewCell
    {
        public ChallangeContentCell()
        {
        }

        /// <summary>
        /// The default of -1 marks the width as not yet known, and OnBindingContextChanged skips
        /// building content while the width is zero or less.
        /// </summary>
        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create<NewsfeedCell, double>(p => p.WidthRequest, -1);

        public double WidthRequest
        {
            get { return this.GetValue<double>(WidthRequestProperty); }
            set
            {
                SetValue(WidthRequestProperty, value);
                // Rebuilds the content with the new width, because the binding context may already
                // be set by the time the width is assigned.
                OnBindingContextChanged();
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // A null context means there is nothing to show, so a fixed placeholder layout is used
            // instead.
            if (BindingContext == null)
            {
                Image tempImage = new Image{
                    Source = "channeldetailview_no_challenge",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    HeightRequest = 250,
                    WidthRequest = 250,
                };

                Label backInfo = new Label
                {
                    Text = "No Challenge View",
                    LineBreakMode = LineBreakMode.WordWrap, 
                    FontSize = 20,
                    FontFamily = AppMasterStyle.AppFontFamilyRegular,
                    XAlign = TextAlignment.Center,
                    YAlign = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 250,
                    HeightRequest = 250
                };
                var re = new RelativeLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                // The constraints center the 250 by 250 image; for example, a parent 400 wide and
                // 600 high gives x = 75 and y = 175.
                re.Children.Add(tempImage,
                    Constraint.RelativeToParent(parent =>
                    {

                        return (parent.Width - 250) / 2;

                    }),
                    Constraint.RelativeToParent(parent =>
                    {

                        return (parent.Height - 250) / 2;

                    }));

                // The label uses the same 250 box and offsets as the image, so its centered text
                // sits on top of the image.
                re.Children.Add(backInfo,
                    Constraint.RelativeToParent(parent =>
                    {

                        return (parent.Width - 250) / 2;

                    }),
                    Constraint.RelativeToParent(parent =>
                        {

                            return (parent.Height - 250) / 2;

                        }));


                View = re;
            }
            else
            {
                // Returning here leaves the previous View in place until a positive width arrives
                // through the WidthRequest setter.
                if (WidthRequest <= 0)
                {
                    return;
                }

                if (BindingContext is BetVM)
                {
                    // Each known view model type maps to its own view, built with the current
                    // width.
                    ChallangeItemPlayer view = new ChallangeItemPlayer(WidthRequest);
                    View = view;
                }
                else if (BindingContext is ContentViewModel)
                {
                    ResponseItemPlayer view = new ResponseItemPlayer(WidthRequest);
                    View = view;
                }
				else if (BindingContext is VideoReplyViewModel)
				{
					InboxVideoCell view = new InboxVideoCell(WidthRequest);
					View = view;
				}
                else
                {
                    // The literal text is shown only until the binding replaces it with the
                    // context's Title.
                    var view = new Label { Text = "Response found" };
                    view.SetBinding(Label.TextProperty, "Title");
                    View = view;
                }
            }
           
        }

		protected override void OnAppearing ()
		{
			base.OnAppearing ();

			// Impressions are logged on appearance rather than on binding, so a cell is counted
			// when it is shown; for a BetVM the hit goes through its RalviBex member.
			var x = BindingContext as BetVM;
			if (x != null) {
				x.RalviBex.LogHit (BetHitType.Impression);
			}

			var y = BindingContext as ContentViewModel;
			if (y != null) {

				y.LogHit (BetResponseHitType.Impression);
			}
		}
    }
}
