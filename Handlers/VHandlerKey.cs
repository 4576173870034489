/*
 * Lets a VHandler receive events such as KeyDown or KeyUp. The delegate stored in m_eventHandler
 * has KeyEventHandler's signature and targets this object's Perform. Perform forwards the sender
 * and KeyEventArgs to the base handling code.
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
    public class VHandlerKey : VHandler
    {
        public VHandlerKey(VBlockContext block)
            : base(block, Vm.HandlerClass())
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(KeyEventHandler),
                this, "Perform");
        }

        /// <summary>
        /// Builds the same delegate as the one-argument constructor; synchFlag is only passed
        /// through to the base constructor.
        /// </summary>
        public VHandlerKey(VBlockContext block, bool synchFlag)
            : base(block, Vm.HandlerClass(), synchFlag)
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(KeyEventHandler),
                this, "Perform");
        }

        protected VHandlerKey(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The (Object, KeyEventArgs) signature must stay, since CreateDelegate matches this method
        /// against KeyEventHandler by name.
        /// </summary>
        private void Perform(Object sender, KeyEventArgs e)
        {
            base.PerformWithArgs(sender, e);
        }
    }
}
