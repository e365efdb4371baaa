using System;
using AxTalviBex;
using FingerActivexStandIn;

namespace Fingerprint
{
    /// <summary>
    /// Creates the fingerprint control's wrapper over the control's stand-in, subscribes to its
    /// event and prints what the stand-in raises.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            FingerActivexControl control = new FingerActivexControl();
            AxTELTATROFingerActivexT wrapper = new AxTELTATROFingerActivexT(control);
            int captures = 0;
            wrapper.OnCapture += (sender, e) => Console.WriteLine("OnCapture #" + (++captures) + " from " + sender.GetType().Name);
            for (int i = 0; i < 3; i++)
            {
                Console.WriteLine("stand-in raised OnCapture to " + control.RaiseOnCapture() + " sink(s)");
            }
            wrapper.Dispose();
            Console.WriteLine("after Dispose, OnCapture reaches " + control.RaiseOnCapture() + " sink(s)");
        }
    }
}
