/*
 * Adapts AssemblyLoadEventHandler, the delegate type of AppDomain.AssemblyLoad, onto the shared
 * VHandler code. Each constructor builds a delegate bound to this instance's Perform and keeps it
 * in m_eventHandler. When that delegate fires, Perform hands the arguments to the base class.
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
    public class VHandlerAssemblyLoad : VHandler
    {
        public VHandlerAssemblyLoad(VBlockContext block)
            : base(block, Vm.HandlerClass())
        {
            // Binding is by method name, so renaming Perform or changing its parameters fails only
            // at run time, when CreateDelegate throws ArgumentException.
            m_eventHandler = Delegate.CreateDelegate(
                typeof(AssemblyLoadEventHandler),
                this, "Perform");
        }

        public VHandlerAssemblyLoad(VBlockContext block, bool synchFlag)
            : base(block, Vm.HandlerClass(), synchFlag)
        {
            m_eventHandler = Delegate.CreateDelegate(
                typeof(AssemblyLoadEventHandler),
                this, "Perform");
        }

        protected VHandlerAssemblyLoad(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        private void Perform(Object sender, AssemblyLoadEventArgs e)
        {
            base.PerformWithArgs(sender, e);
        }
    }
}
