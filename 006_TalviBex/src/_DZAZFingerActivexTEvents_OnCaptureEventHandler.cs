using System.Runtime.InteropServices;

namespace TalviBex
{
	/// <summary>
	/// Handler of the control's OnCapture event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DZAZFingerActivexTEvents_OnCaptureEventHandler();
}
