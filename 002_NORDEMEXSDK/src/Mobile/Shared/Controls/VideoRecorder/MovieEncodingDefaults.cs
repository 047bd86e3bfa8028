namespace NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder
{
    /// <summary>
    /// This class holds the default encoding settings.
    /// </summary>
    public class MovieEncodingDefaults
    {
        /// <summary>
        /// The width.
        /// </summary>
        public readonly double Width = 480.0;
 
        /// <summary>
        /// The height.
        /// </summary>
        public readonly double Height = 480.0;
 
        /// <summary>
        /// The frame rate.
        /// </summary>
        public readonly double FrameRate = 24.0;
 
        /// <summary>
        /// The bit rate (Note: Units are in Bits per Second)
        /// </summary>        
        public readonly double Bitrate = 950000.0;
 
        /// <summary>
        /// The audio bit rate (Note: Units are in Bits per Second)
        /// </summary>        
        public readonly double AudioBitRate = 62300.00;
 
        /// <summary>
        /// The audio sample rate (Note: Units are in Hz)
        /// </summary>        
        public readonly double AudioSampleRate = 44100.00;
 
        /// <summary>
        /// The number of audio channels.
        /// </summary>        
        public readonly double AudioNoOfChannels = 1.0;
    }
}
