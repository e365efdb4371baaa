// Stand-in for the fingerprint ActiveX control (its COM object), which can't be had here: the
// control's side of its events, a connection point container with one connection point for the
// _DZAZFingerActivexTEvents interface, which accepts sinks and calls them when the event fires.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using TalviBex;

namespace FingerActivexStandIn
{
    public class FingerActivexControl : IConnectionPointContainer, IConnectionPoint
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        private const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);

        private readonly Dictionary<int, _DZAZFingerActivexTEvents> sinks = new Dictionary<int, _DZAZFingerActivexTEvents>();
        private int lastCookie;

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_DZAZFingerActivexTEvents).GUID)
            {
                throw new COMException("no connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            _DZAZFingerActivexTEvents sink = pUnkSink as _DZAZFingerActivexTEvents;
            if (sink == null)
            {
                throw new COMException("the sink does not implement _DZAZFingerActivexTEvents", CONNECT_E_CANNOTCONNECT);
            }
            lock (sinks)
            {
                pdwCookie = ++lastCookie;
                sinks.Add(pdwCookie, sink);
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (sinks)
            {
                if (!sinks.Remove(dwCookie))
                {
                    throw new COMException("no connection with cookie " + dwCookie, CONNECT_E_NOCONNECTION);
                }
            }
        }

        /// <summary>
        /// Fires OnCapture, as the control does when it has captured a finger, on every advised
        /// sink; returns how many sinks it reached.
        /// </summary>
        public int RaiseOnCapture()
        {
            _DZAZFingerActivexTEvents[] advised;
            lock (sinks)
            {
                advised = sinks.Values.ToArray();
            }
            foreach (_DZAZFingerActivexTEvents sink in advised)
            {
                sink.OnCapture();
            }
            return advised.Length;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new NotImplementedException();
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }
}
