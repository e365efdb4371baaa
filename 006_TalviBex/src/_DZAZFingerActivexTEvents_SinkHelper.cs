using System.Runtime.InteropServices;

namespace TalviBex
{
	/// <summary>
	/// The sink the event provider advises on the control's connection point: one per handler,
	/// it calls that handler when the control fires the event.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class _DZAZFingerActivexTEvents_SinkHelper : _DZAZFingerActivexTEvents
	{
		public _DZAZFingerActivexTEvents_OnCaptureEventHandler m_OnCaptureDelegate;
		public int m_dwCookie;

		internal _DZAZFingerActivexTEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnCaptureDelegate = null;
		}

		public void OnCapture()
		{
			if ( m_OnCaptureDelegate != null )
			{
				m_OnCaptureDelegate();
			}
		}
	}
}
