/*
 * Converts one of four exact gravity strings into GravityFlags and throws for anything else.
 */
using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    internal static class GravityFlagsParser
    {
        internal static GravityFlags Parse(string value)
        {
            var result = GravityFlags.NoGravity;
            // The match is exact and case-sensitive. For example, "end|center_vertical" gives End
            // | CenterVertical, while "center" or "start | center_vertical" (with spaces) throws
            // ArgumentException.
            switch (value)
            {
                case "start":
                    result |= GravityFlags.Start;
                    break;
                case "end":
                    result |= GravityFlags.End;
                    break;
                case "start|center_vertical":
                    result |= GravityFlags.Start;
                    result |= GravityFlags.CenterVertical;
                    break;
                case "end|center_vertical":
                    result |= GravityFlags.End;
                    result |= GravityFlags.CenterVertical;
                    break;
                default:
                    throw new ArgumentException("Only 'start' and 'end' value are supported");
            }

            return result;
        }
    }
}
