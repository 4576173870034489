/*
 * Routes SplitterEventHandler events, such as SplitterMoved and SplitterMoving, through VHandler.
 * Construction stores a delegate to this instance's Perform in m_eventHandler. Perform gives the
 * sender and SplitterEventArgs to PerformWithArgs.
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
    public class VHandlerSplitter : VHandler
    {
        public VHandlerSplitter(VBlockContext block)
            : base(block, Vm.HandlerClass())
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(SplitterEventHandler),
                this, "Perform");
        }

        public VHandlerSplitter(VBlockContext block, bool synchFlag)
            : base(block, Vm.HandlerClass(), synchFlag)
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(SplitterEventHandler),
                this, "Perform");
        }

        /// <summary>
        /// Restores only what the base serialized; GetObjectData below writes nothing further,
        /// which keeps the two sides matched.
        /// </summary>
        protected VHandlerSplitter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The name-based binding in the constructors requires these parameters to match
        /// SplitterEventHandler.
        /// </summary>
        private void Perform(Object sender, SplitterEventArgs e)
        {
            base.PerformWithArgs(sender, e);
        }
    }
}
