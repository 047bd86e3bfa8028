/*
 * Builds player and image addresses from a Content record. The playlist item's address falls back
 * from HlsUrl to Url and then to a cached local file. Image URLs take sizes in dp and convert them
 * to pixels once. Photos then get a size suffix, Facebook photos get query parameters, and other
 * types keep their URL unchanged.
 */
using System;
using System.Linq;
using NORDEMEX.Infrastructure.HyperMedia;
using NorneRix.DataObjects;
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public static class ContentExtensions
    {
        public static PlaylistItem ToNORDEMEXPlayListItem(this Content content, bool autoplay = false)
        {
            if (content == null)
            {
                return null;
            }

            var item = new PlaylistItem();
            item.AutoPlay = autoplay;
            item.ServerAddress = content.HlsUrl;
            if (String.IsNullOrWhiteSpace(item.ServerAddress))
            {
                item.ServerAddress = content.Url;
            }

            // This runs only when both remote addresses are blank. The temp file path comes from
            // whatever IContentFileHelper is registered with DependencyService.
            if(String.IsNullOrWhiteSpace(item.ServerAddress)
                && content is CachedContent)
            {
                var helper = DependencyService.Get<IContentFileHelper>();
                item.ServerAddress = helper.GetTempFilePath((content as CachedContent).LocalFilename);
            }

            return item;
        }

        public static string GenerateUrl(this Content content, int sizeInDp)
        {
            return GenerateUrl(content, sizeInDp, sizeInDp);
        }

        public static string GenerateUrl(this Content content, int widthInDp = 0, int heightInDp = 0)
        {
            int width = (int)DeviceHelper.ApproximateDpToPixels(widthInDp);
            int height = (int)DeviceHelper.ApproximateDpToPixels(heightInDp);

            if (content.Type == ContentType.FacebookPhoto)
            {
                return GenerateFacebookUrl(content.Url, width, height);
            }
            else if (content.Type == ContentType.Photo)
            {
                return GenerateYBMUrl(content.Url, width, height);
            }
            else
            {
                return content.Url;
            }
        }

        static string GenerateYBMUrl(string url, int width = 0, int height = 0)
        {
            // Only the larger side picks the bucket. For example, 120×80 pixels gives 120 and the
            // "-200" suffix. With no sizes given, mix is 0, so the smallest "-50" variant is
            // returned. Anything above 600 gets the bare URL.
            int mix = Math.Max(width, height);
            string generated;

            if (mix <= 50)
            {
                generated = string.Format("{0}-50", url);
            }
            else if (mix <= 200)
            {
                generated = string.Format("{0}-200", url);
            }
            else if (mix <= 600)
            {
                generated = string.Format("{0}-600", url);

            }else
            {
                generated = url;
            }
            
            return generated;
        }

        static string GenerateFacebookUrl(string url, int width = 0, int height = 0)
        {
            // Non-positive sizes are left out of the query. For example, width 300 and height 0
            // gives url?width=300. With neither size positive, the URL is returned as is.
            if (width > 0 && height > 0)
            {
                return string.Format("{0}?width={1}&height={2}", url, width, height);
            }else if (width > 0)
            {
                return string.Format("{0}?width={1}", url, width);
            }else if (height > 0)
            {
                return string.Format("{0}?height={1}", url, height);            
            }

            return url;
        }
    }
}
