/*
 * Marker attribute with no members; it conveys meaning only by being present.
 */
using System;

namespace Evmetor.Client.WinApps.POS.Common
{
    public class IsCharValueAttribute : System.Attribute
    {

    }

}
