/*
 * Event data for a failed ad load, carrying the error message as text.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public AdFailedToLoadEventArgs() { }
        public String Message { get; set; }
    }
}
