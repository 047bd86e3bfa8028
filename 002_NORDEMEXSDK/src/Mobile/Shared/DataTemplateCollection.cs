/*
 * An observable collection of IDataTemplateWrapper items that notifies bound views of changes. It
 * adds no behaviour of its own to the base collection.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using NORDEMEX.Infrastructure.HyperSemantic;
using NORDEMEX.SDK.Mobile.Shared.ViewModels.PropertyGrid;


namespace NORDEMEX.SDK.Mobile.Shared
{
    public class DataTemplateCollection : ObservableCollection<IDataTemplateWrapper>
    {
        public DataTemplateCollection() : base()
        {

        }
    }
}
