using System.Runtime.InteropServices;

namespace TalviBex
{
	/// <summary>
	/// The control's outgoing (source) event interface; its IID is the one the event provider
	/// looks up on the control's connection point container.
	/// </summary>
	[ComImport, Guid("D49D5374-2F65-4764-A9E0-8820C561A2EB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DZAZFingerActivexTEvents
	{
		[DispId(1)]
		void OnCapture();
	}
}
