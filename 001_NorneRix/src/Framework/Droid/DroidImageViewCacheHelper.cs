/*
 * Keeps downloaded images as decoded Android bitmaps in a static, process-wide list of at most 25
 * entries keyed by URL, guarded by one lock. Prepare starts a download for a URL not yet cached
 * without awaiting it. addBitmapToCacheAsync fetches the bytes over HTTP, decodes them on a pool
 * thread and adds the item, and GetFromCache looks items up by exact URL. Each item raises
 * OnBitmapUpdated whenever its bitmap is assigned, which is how callers waiting on an image learn
 * it has arrived.
 */
using System;
using System.Collections.Generic;
using Java.Lang;
using Android.Graphics;
using Android.Widget;
using System.Threading.Tasks;

namespace NorneRix.Framework.Droid
{
    public class DroidImageViewCacheItem
    {
        public string Url;
        public DateTime DateCached;

        Bitmap _bitmap;

        public Bitmap bitmap
        {
            get { return _bitmap; }
            set { 
                _bitmap = value;
                if(OnBitmapUpdated!=null)
                    OnBitmapUpdated(this,null);
            }
        }

        public event EventHandler OnBitmapUpdated;
    }

    public class DroidImageViewCacheHelper: IFormsImageViewCacheHelper
    {

        #region IImageViewCacheHelper implementation


        public void ClearCache()
        {
            lock(CacheLock)
            {
                Cache.Clear ();
            }
        }

        public void Prepare (string url)
        {
            if (url == null) {
                return;
            }

            var cached = GetFromCache(url);


            if (cached != null) {
                return;
            }

            // The task is not awaited, so two Prepare calls for the same URL made before either
            // finishes both download; AddToCache keeps only the first entry for that URL.
            addBitmapToCacheAsync (url, null);
        }

        public void PrintCache ()
        {
            foreach (var item in Cache) {
                if (item.bitmap != null) {
                    Console.WriteLine ("{0} : {1}", item.Url, item.bitmap.AllocationByteCount);
                } else {
                    Console.WriteLine ("{0} : no data", item.Url);
                }
            }
        }

        public void Invalidate (string url)
        {
            if (url == null) {
                return;
            }

            lock (CacheLock) {
                // Matches by substring, not equality: invalidating "a.png" also removes an entry
                // for "img/a.png".
                Cache.RemoveAll (it => it.Url.Contains(url));
            }
        }

        #endregion

        private static List<DroidImageViewCacheItem> Cache = new List<DroidImageViewCacheItem>();
        private static object CacheLock = new object ();
        #region Caching methods


        private static void AddToCache(DroidImageViewCacheItem item)
        {
            if (item == null) {
                return;
            }

            lock(CacheLock)


            {
                var c = Cache.Find (it => it.Url == item.Url);

                // For a URL already cached, the existing entry keeps its bitmap and takes the new
                // date, and its bitmap is reassigned so OnBitmapUpdated fires for its subscribers.
                if (c != null) {
                    c.DateCached = item.DateCached;
                    c.bitmap = c.bitmap;
                    return;
                }

                Cache.Add (item);
                // Eviction is first-in, first-out: lookups never reorder the list, so adding a
                // 26th entry disposes and drops the earliest-added one.
                if (Cache.Count > 25) {


                    Cache [0].bitmap?.Dispose ();
                    Cache.RemoveAt (0);
                }
            }
        }

        public static DroidImageViewCacheItem GetFromCache(string url)
        {
            if (url == null) {
                return null;
            }

            lock (CacheLock) {

                return Cache.Find(it=>it.Url == url);
            }
        }

        public static async Task addBitmapToCacheAsync(string url, EventHandler onBitmapUpdated)
        {

            var cacheItem = new DroidImageViewCacheItem { 
                Url =url, 
                DateCached = DateTime.UtcNow };


            if (url != null) {

                using(var httpClient = new System.Net.Http.HttpClient())
                {

                    try
                    {
                        var bytes = await httpClient.GetByteArrayAsync(url);
                        Bitmap bitmap = null;
                        await Task.Run(async () =>
                        {
                            bitmap = await Android.Graphics.BitmapFactory.DecodeByteArrayAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
                        });

                        cacheItem.bitmap = bitmap;
                        AddToCache(cacheItem);
                    }catch{
                        Console.WriteLine("Error trying to retrieve image :"+url);
                    }
                }
            }
        


            // When a bitmap was decoded, the handler is attached to the item and runs on its next
            // assignment; when no bitmap was produced, it is called at once with the item.
            if (onBitmapUpdated != null )
            {
                if(cacheItem.bitmap!=null)
                    cacheItem.OnBitmapUpdated += onBitmapUpdated;
                else
                    onBitmapUpdated(cacheItem, null);
            }
        }


        #endregion
    }


}
