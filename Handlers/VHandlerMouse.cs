/*
 * Turns mouse events that use MouseEventHandler, such as MouseDown, MouseUp and MouseMove, into
 * VHandler calls. The constructors put a delegate to Perform into m_eventHandler. Perform passes
 * the sender and MouseEventArgs to the base.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Dalsavo;
using Kernel;
namespace Handlers
{
    [Serializable()]
    public class VHandlerMouse : VHandler
    {
        public VHandlerMouse(VBlockContext block)
            : base(block, Vm.HandlerClass())
        {
            // A missing or mismatched Perform makes CreateDelegate throw ArgumentException here,
            // during construction, not when the event fires.
            m_eventHandler = Delegate.CreateDelegate(
                typeof(MouseEventHandler),
                this, "Perform");
        }

        public VHandlerMouse(VBlockContext block, bool synchFlag)
            : base(block, Vm.HandlerClass(), synchFlag)
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(MouseEventHandler),
                this, "Perform");
        }

        protected VHandlerMouse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        private void Perform(Object sender, MouseEventArgs e)
        {
            base.PerformWithArgs(sender, e);
        }
    }
}
