/*
 * Defines a dual COM interface exposing one launch method, dispatch ID 1, to clients.
 */
using System;
using System.Runtime.InteropServices;

namespace FLaunch
{
	[ComVisible(true)]
	[Guid("B3FF2941-0A51-480b-B60F-8652F978CD78")]
	[InterfaceType (ComInterfaceType.InterfaceIsDual)]
    public interface IFLaunch
    {
		[DispId(1)]
		int LaunchNormeria(string targetUrl);
    }

}
