using System;
using AxTalviBex;
using FingerActivexStandIn;
using Xunit;

namespace Enterprise.Tests.Fingerprint
{
    // The wrapper is a WinForms control: run under an X display (xvfb-run, as test.sh does).
    public class FingerprintControlTests
    {
        [Fact]
        public void ControlEventReachesWrapperHandlerUntilRemovedAndDisposeUnadvises()
        {
            var control = new FingerActivexControl();
            var wrapper = new AxTELTATROFingerActivexT(control);
            int calls = 0;
            object sender = null;
            EventHandler handler = (s, e) => { calls++; sender = s; };
            wrapper.OnCapture += handler;

            // The return value is the number of receivers the raise reached; one wrapper is
            // attached here, so it is 1.
            Assert.Equal(1, control.RaiseOnCapture());
            Assert.Equal(1, calls);
            // The wrapper passes itself as sender, not the control it wraps.
            Assert.Same(wrapper, sender);

            wrapper.OnCapture -= handler;
            control.RaiseOnCapture();
            Assert.Equal(1, calls);

            wrapper.Dispose();
            // After Dispose the control reaches no receivers, so the wrapper no longer listens at
            // all.
            Assert.Equal(0, control.RaiseOnCapture());
        }

        [Fact]
        public void DisposeUnadvisesOnlyItsOwnWrapper()
        {
            var control = new FingerActivexControl();
            var first = new AxTELTATROFingerActivexT(control);
            var second = new AxTELTATROFingerActivexT(control);
            int calls = 0;
            second.OnCapture += (s, e) => calls++;

            // Two wrappers share one control; disposing the first must leave the second's
            // subscription attached.
            first.Dispose();

            Assert.Equal(1, control.RaiseOnCapture());
            Assert.Equal(1, calls);
            second.Dispose();
        }
    }
}
