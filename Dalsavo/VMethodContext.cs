/*
 * Activation record for one method call, holding the compiled method and its receiver. It answers
 * itself as its own home context.
 */
using System;
using Kernel;
using System.Runtime.Serialization;

namespace Dalsavo {
	[Serializable()]
		public class VMethodContext : VContext
	{
        public VCompiledMethod mthd;
        public VOop receiver;

        public VMethodContext(VOop aReceiver, VCompiledMethod aMethod)
            : base(Kernel.VmBase.methodContextClass)
            {
            ContextReset();
            mthd = aMethod;
            receiver = aReceiver;
            // Advances the stack pointer past the method's temporaries so pushes land above them;
            // a method with 3 temps starts 3 slots higher than ContextReset left it.
            m_stackp += aMethod.Ntemps(); //Leave room for locals
            }

		protected VMethodContext(SerializationInfo info, StreamingContext context) : 
			base(info, context)
			{
			mthd = (VCompiledMethod)info.GetValue("method", typeof(VCompiledMethod));
			receiver = (VOop)info.GetValue("receiver", typeof(VOop));
            // As in the main constructor, the stack pointer is advanced by the method's
            // temporaries, here on top of whatever value the base constructor left.
            m_stackp += mthd.Ntemps();
			}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
			base.GetObjectData(info, context);
			info.AddValue("method", mthd, typeof(VCompiledMethod));
			info.AddValue("receiver", receiver, typeof(VOop));
			}

		public override VMethodContext HomeContext()
			{return this;}

		public VOop GetReceiver ()
			{return receiver;}  
	} 
}
