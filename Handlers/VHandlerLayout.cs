/*
 * Wraps the Layout event of Windows Forms controls for VHandler. A LayoutEventHandler delegate,
 * bound by name to Perform on this object, is kept in m_eventHandler. Perform routes the sender
 * and LayoutEventArgs into the base class's PerformWithArgs.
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
    public class VHandlerLayout : VHandler
    {
        public VHandlerLayout(VBlockContext block)
            : base(block, Vm.HandlerClass())
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(LayoutEventHandler),
                this, "Perform");
        }

        public VHandlerLayout(VBlockContext block, bool synchFlag)
            : base(block, Vm.HandlerClass(), synchFlag)
        {
            // Builds the same delegate as the first constructor; only the base call differs, by
            // passing synchFlag.
            m_eventHandler = Delegate.CreateDelegate(
                typeof(LayoutEventHandler),
                this, "Perform");
        }

        protected VHandlerLayout(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        private void Perform(Object sender, LayoutEventArgs e)
        {
            base.PerformWithArgs(sender, e);
        }
    }
}
