/*
 * Backs one menu entry, pairing a page id with a title, an image name and a badge count. Only
 * BadgeCount raises PropertyChanged, so bound views refresh when the badge changes but not when
 * Title, ImageName or PageId are set. The image source is built lazily from ImageName on first
 * read and then cached.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class AppMenuItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public AppMenuItem(PageId pageId, string title)
        {
            PageId = pageId;
            Title = title;
        }

        public string Title { get; set; }

        public string ImageName { get; set; }

        private int _badgeCount = 0;

        public int BadgeCount
        {
            get
            {
                return _badgeCount;
            }
            set
            {
                _badgeCount = value;
                // Raised on every set, even when the new count equals the old one.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("BadgeCount"));
                }
            }
        }

        private ImageSource imageSource;

        public ImageSource Source
        {
            get
            {
                // Cached after the first read, so changing ImageName later does not change the
                // returned image.
                return imageSource ?? (imageSource = ImageSource.FromFile(
                    ResourceHelper.GetImageName("LeftBar", ImageName, ".png")));
            }
        }

        public PageId PageId { get; set; }

        public override string ToString()
        {
            return Title;
        }

    }

}
