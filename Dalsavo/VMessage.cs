/*
 * Stores a receiver, a selector symbol and an argument array as a VM message object, so a send can
 * be kept or serialized and run later. Eval performs it through the receiver's Perform and answers
 * its result.
 */
using System;
using Kernel;
using System.Runtime.Serialization;


namespace Dalsavo {
	[Serializable()]
		public class VMessage : VOop {

		private VOop[] arguments;
		private VOop receiver;
		private VSymbol selector;

		public VMessage(VOop receiver, VSymbol selector, VOop[] arguments)
			: base(Kernel.VmBase.messageClass)
			{this.arguments = arguments; this.receiver = receiver; this.selector = selector;}

		protected VMessage(SerializationInfo info, StreamingContext context) : 
			base(info, context)
			{
			  arguments = (VOop[])info.GetValue("arguments", typeof(VOop[]));
			  receiver = (VOop)info.GetValue("receiver", typeof(VOop));
			  selector = (VSymbol)info.GetValue("selector", typeof(VSymbol));
			}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
		  base.GetObjectData(info, context);
		  info.AddValue("arguments", arguments, typeof(VOop[]));
		  info.AddValue("receiver", receiver, typeof(VOop));
		  info.AddValue("selector", selector, typeof(VSymbol));
		  }


		public VOop Eval() {return receiver.Perform(selector, arguments);}

	}
}
