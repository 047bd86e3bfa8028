/*
 * A list group header cell that shows a GroupResponsesHeader for groups with a title and passes
 * ResponsesVM to it for the sort buttons.
 */
using Xamarin.Forms;
using NorneRix.Framework;
namespace NorneRix.App
{
    public class GroupHeaderCell : ViewCell
    {
		/// <summary>
		/// Read when the binding context changes and handed to the header, whose buttons bind to
		/// it.
		/// </summary>
		public ResponsesPagingVM ResponsesVM;

        public GroupHeaderCell ()
        {
        }

        protected override void OnBindingContextChanged ()
        {
            base.OnBindingContextChanged ();

            if (BindingContext == null)
                return;

            var group = BindingContext as GroupedCollection<IChallangeContent>;

            if (group == null)
                return;

            // Untitled groups get no header: Android swaps in an empty ContentView, while iOS
            // returns and keeps whatever View the cell already had.
            if (Device.OS == TargetPlatform.Android) {

                if (string.IsNullOrWhiteSpace (group.Title)) {

                    View = new ContentView { Content = null };
                    return;
                }
            } else { //ios

                if (string.IsNullOrWhiteSpace (group.Title))
                    return;
            }

			var view = new GroupResponsesHeader (ResponsesVM);
            this.View = view;
			Height = view.HeightRequest;
        }
    }
}
