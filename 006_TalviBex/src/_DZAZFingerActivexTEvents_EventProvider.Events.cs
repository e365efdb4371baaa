/*
 * Each added handler gets its own sink helper advised on the connection point, and the kept cookie
 * later unadvises it on removal or in Finalize; all three lock the provider, so the helper list
 * and connection point change together.
 */
using System.Threading;

namespace TalviBex
{
	/// <summary>
	/// The events of the _DZAZFingerActivexTEvents_EventProvider: each handler added is advised on
	/// the connection point through its own sink helper, and unadvised when removed.
	/// </summary>
	internal sealed partial class _DZAZFingerActivexTEvents_EventProvider
	{
		public event _DZAZFingerActivexTEvents_OnCaptureEventHandler OnCapture
		{
			add
			{
				Monitor.Enter( this );
				try
				{
					// The connection point is set up lazily and is null again after the last
					// handler is removed, so the next add sets it up anew.
					if ( m_ConnectionPoint == null )
					{
						Init();
					}
					_DZAZFingerActivexTEvents_SinkHelper helper = new _DZAZFingerActivexTEvents_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise( helper, out dwCookie );
					helper.m_dwCookie = dwCookie;
					helper.m_OnCaptureDelegate = value;
					m_aEventSinkHelpers.Add( helper );
				}
				finally
				{
					Monitor.Exit( this );
				}
			}
			remove
			{
				Monitor.Enter( this );
				try
				{
					if ( m_aEventSinkHelpers == null )
					{
						return;
					}
					int count = m_aEventSinkHelpers.Count;
					for ( int i = 0; i < count; i++ )
					{
						_DZAZFingerActivexTEvents_SinkHelper helper = (_DZAZFingerActivexTEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Only the first helper holding an equal delegate is removed, so a handler
						// added twice needs two removes.
						if ( helper.m_OnCaptureDelegate != null && helper.m_OnCaptureDelegate.Equals( value ) )
						{
							m_aEventSinkHelpers.RemoveAt( i );
							m_ConnectionPoint.Unadvise( helper.m_dwCookie );
							// count was read before RemoveAt, so a value of 1 means the list is
							// now empty.
							if ( count <= 1 )
							{
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
				finally
				{
					Monitor.Exit( this );
				}
			}
		}

		/// <summary>
		/// Unadvises every sink still on the connection point (Dispose calls it).
		/// </summary>
		public void Finalize()
		{
			Monitor.Enter( this );
			try
			{
				if ( m_ConnectionPoint != null )
				{
					foreach ( _DZAZFingerActivexTEvents_SinkHelper helper in m_aEventSinkHelpers )
					{
						m_ConnectionPoint.Unadvise( helper.m_dwCookie );
					}
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				Monitor.Exit( this );
			}
		}
	}
}
