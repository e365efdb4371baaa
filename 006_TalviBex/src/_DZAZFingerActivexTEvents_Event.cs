using System.Runtime.InteropServices;

namespace TalviBex
{
	/// <summary>
	/// The control's events as .NET events; _DZAZFingerActivexTEvents_EventProvider carries them
	/// over the control's connection point.
	/// </summary>
	[ComEventInterface(typeof(_DZAZFingerActivexTEvents), typeof(_DZAZFingerActivexTEvents_EventProvider))]
	[ComVisible(false)]
	public interface _DZAZFingerActivexTEvents_Event
	{
		event _DZAZFingerActivexTEvents_OnCaptureEventHandler OnCapture;
	}
}
