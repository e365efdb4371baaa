/*
 * Receives the COM control's capture notification through its event interface and forwards it to
 * the wrapper, which raises it as a .NET event.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxTalviBex
{
    [ClassInterface(ClassInterfaceType.None)]
    public class AxTELTATROFingerActivexTEventMulticaster : TalviBex._DZAZFingerActivexTEvents
    {
        private AxTELTATROFingerActivexT parent;

        public AxTELTATROFingerActivexTEventMulticaster(AxTELTATROFingerActivexT parent)
        {
            this.parent = parent;
        }

        public virtual void OnCapture()
        {
            System.EventArgs e = new System.EventArgs();
            // The wrapper, not this sink, is passed as sender, so handlers receive the control
            // object.
            this.parent.RaiseOnOnCapture(this.parent, e);
        }
    }
}
