/*
 * Connects KeyPress events to VHandler. Each constructor creates a KeyPressEventHandler aimed at
 * this instance's Perform and keeps it in m_eventHandler. The callback hands the sender and
 * KeyPressEventArgs to PerformWithArgs in the base class.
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
    public class VHandlerKeyPress : VHandler
    {
        public VHandlerKeyPress(VBlockContext block)
            : base(block, Vm.HandlerClass())
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(KeyPressEventHandler),
                this, "Perform");
        }

        public VHandlerKeyPress(VBlockContext block, bool synchFlag)
            : base(block, Vm.HandlerClass(), synchFlag)
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(KeyPressEventHandler),
                this, "Perform");
        }

        protected VHandlerKeyPress(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Adds nothing to the serialized data, so the protected deserialization constructor only
        /// calls base. A new field would need writing here and reading there.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        private void Perform(Object sender, KeyPressEventArgs e)
        {
            base.PerformWithArgs(sender, e);
        }
    }
}
