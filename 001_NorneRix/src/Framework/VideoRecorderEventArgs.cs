/*
 * Carries one recorder event to its handlers: the cached clip, the clip length (zero unless set)
 * and whether recording succeeded.
 */
using System;

using NorneRix.DataObjects;

using Xamarin.Forms;

using XLabs.Ioc;
using XLabs.Platform.Services;
using XLabs.Platform.Services.IO;
using XLabs.Platform.Services.Media;

namespace NorneRix.Framework
{
    public sealed class VideoRecorderEventArgs : EventArgs
    {
        public CachedContent VideoContent;
        public TimeSpan VideoLength = TimeSpan.Zero;
        public bool Success;
    }
}
