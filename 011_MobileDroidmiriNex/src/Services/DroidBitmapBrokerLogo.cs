/*
 * Wraps an Android Bitmap so it can serve as a broker logo.
 */
using Android.Graphics;
using Common.Domain.Broker;
namespace Mobile.Droid.miriNex.Services;
public sealed record DroidBitmapBrokerLogo(Bitmap Bitmap) : IBrokerLogo;
