using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxTalviBex
{
    /// <summary>
    /// WinForms wrapper of the fingerprint control: the control's events reach it through
    /// AxTELTATROFingerActivexTEventMulticaster and are raised as this control's events.
    /// </summary>
    public class AxTELTATROFingerActivexT : AxHost
    {
        private object ocx;

        private AxTELTATROFingerActivexTEventMulticaster eventMulticaster;

        private TalviBex._DZAZFingerActivexTEvents_Event events;

        /// <summary>
        /// The control's object is handed in: AxHost under Mono creates no COM object (and the
        /// control's CLSID is not in these files), so the sink is hooked here as AxHost would
        /// after creating it.
        /// </summary>
        public AxTELTATROFingerActivexT(object ocx) : base(Guid.Empty.ToString())
        {
            this.ocx = ocx;
            this.CreateSink();
        }

        public event EventHandler OnCapture;

        /// <summary>
        /// Hooks the multicaster to the control's events through the event provider that the
        /// interop names for them, as the runtime makes it for a COM object.
        /// </summary>
        protected override void CreateSink()
        {
            this.eventMulticaster = new AxTELTATROFingerActivexTEventMulticaster(this);
            Type provider = ((ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(TalviBex._DZAZFingerActivexTEvents_Event), typeof(ComEventInterfaceAttribute))).EventProvider;
            this.events = (TalviBex._DZAZFingerActivexTEvents_Event)Activator.CreateInstance(provider, this.ocx);
            this.events.OnCapture += this.eventMulticaster.OnCapture;
        }

        protected override void DetachSink()
        {
            this.events.OnCapture -= this.eventMulticaster.OnCapture;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachSink();
            }
            base.Dispose(disposing);
        }

        internal void RaiseOnOnCapture(object sender, EventArgs e)
        {
            if (this.OnCapture != null)
            {
                this.OnCapture(sender, e);
            }
        }
    }
}
