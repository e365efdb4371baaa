/*
 * Links .NET event handlers to a COM object's event source. The constructor only stores the object
 * as a connection point container, while Init looks up the connection point for this event
 * interface and creates the empty sink helper list, so both fields stay null until Init runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace TalviBex
{
	/// <summary>
	/// The class provides the implementation of the 
	/// _DZAZFingerActivexTEvents source interface
	/// </summary>
	internal sealed partial class _DZAZFingerActivexTEvents_EventProvider : TalviBex._DZAZFingerActivexTEvents_Event, System.IDisposable
	{
		#region _DZAZFingerActivexTEvents_EventProvider Implementation
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
	private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pPoint = null;
			Guid aGUID = new Guid( new byte[] {(byte)0x74, (byte)0x53, (byte)0x9D, (byte)0xD4, (byte)0x65, (byte)0x2F, (byte)0x64, (byte)0x47, (byte)0xA9, (byte)0xE0, (byte)0x88, (byte)0x20, (byte)0xC5, (byte)0x61, (byte)0xA2, (byte)0xEB} );
			// A container without this interface ID returns a failing HRESULT, which interop
			// raises as an exception.
			m_ConnectionPointContainer.FindConnectionPoint( ref aGUID, out pPoint );
			m_ConnectionPoint = pPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public _DZAZFingerActivexTEvents_EventProvider( object pContainer )
		{
			// The cast throws InvalidCastException if pContainer does not implement
			// IConnectionPointContainer.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer;
		}

		public void Dispose()
		{
			Finalize();
			// Stops the garbage collector from running Finalize again after Dispose has already
			// called it.
			GC.SuppressFinalize( this );
		}
		#endregion
	}

	
}
