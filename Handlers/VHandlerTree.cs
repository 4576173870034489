/*
 * Hooks TreeViewEventHandler events, such as TreeView.AfterSelect or AfterCheck, into VHandler.
 * Each constructor stores in m_eventHandler a delegate to this instance's Perform. Perform
 * forwards the sender and TreeViewEventArgs to the base class's PerformWithArgs.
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
    public class VHandlerTree : VHandler
    {
        public VHandlerTree(VBlockContext block)
            : base(block, Vm.HandlerClass())
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(TreeViewEventHandler),
                this, "Perform");
        }

        public VHandlerTree(VBlockContext block, bool synchFlag)
            : base(block, Vm.HandlerClass(), synchFlag)
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(TreeViewEventHandler),
                this, "Perform");
        }

        protected VHandlerTree(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// CreateDelegate finds this method by name, so its parameter list has to stay (Object,
        /// TreeViewEventArgs) or construction throws ArgumentException.
        /// </summary>
        private void Perform(Object sender, TreeViewEventArgs e)
        {
            base.PerformWithArgs(sender, e);
        }
    }
}
