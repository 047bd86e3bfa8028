/*
 * Subclasses the Xamarin.Forms ScrollView and adds nothing: its constructor is empty.
 */
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared.Controls
{
    public class PagingScrollView : ScrollView
    {
        public PagingScrollView()
        {
        }
    }
}
