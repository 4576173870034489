/*
 * Bridges Windows Forms ControlEventHandler events, such as ControlAdded and ControlRemoved, into
 * VHandler. The constructors store a delegate to Perform in m_eventHandler. Perform relays the
 * sender and ControlEventArgs to the base class's PerformWithArgs.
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
    public class VHandlerControl : VHandler
    {
        public VHandlerControl(VBlockContext block)
            : base(block, Vm.HandlerClass())
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(ControlEventHandler),
                this, "Perform");
        }

        public VHandlerControl(VBlockContext block, bool synchFlag)
            : base(block, Vm.HandlerClass(), synchFlag)
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(ControlEventHandler),
                this, "Perform");
        }

        /// <summary>
        /// Deserialization restores only base state, because this class has no fields of its own.
        /// GetObjectData likewise writes nothing extra, so the two must change together.
        /// </summary>
        protected VHandlerControl(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        private void Perform(Object sender, ControlEventArgs e)
        {
            base.PerformWithArgs(sender, e);
        }
    }
}
