/*
 * Event data carrying the custom native template ad that an event refers to.
 */
using System;

namespace GoogleMobileAds.Api
{
  public class CustomNativeEventArgs : EventArgs
  {
    public CustomNativeEventArgs(){}
    public CustomNativeTemplateAd nativeAd { get; set; }
  }
}
