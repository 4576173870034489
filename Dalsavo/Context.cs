/*
 * Models an execution frame for the interpreter. VContext keeps a program counter, a link to the
 * sending context and an operand stack whose lower slots double as temporaries; VBlockContext adds
 * the home method context, the pc where the block body starts and its argument count. A stack
 * pointer of -1 marks an empty stack, and ContextReset and Reset both return a context to that
 * state. Serialization writes each class's fields after its base's under fixed keys, which the
 * protected constructors read back.
 */
using System;
using System.Runtime.Serialization;

using Kernel;
using static Kernel.VmBase;

namespace Dalsavo
{
	//
	// Context
	//
	
	[Serializable]
	public abstract class VContext : VOop
	{
		public int pc;
		private VContext m_sender;
		/// <summary>
		/// Temporaries are read and written by index in this same array through TempAt and
		/// TempAtPut.
		/// </summary>
		public VOop[] m_stack;
		public int m_stackp;

		public VContext(VClass aClass) : base(aClass)
		{
			// The stack starts with 32 slots and is never resized here, so indexes from 32 up
			// throw IndexOutOfRangeException.
			m_stack = new VOop[32];
		}
		
		protected VContext(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			pc = info.GetInt32("pc");
			m_sender = (VContext)info.GetValue("sender", typeof(VContext));
			m_stack = (VOop[])info.GetValue("stack", typeof(VOop[]));
			m_stackp = info.GetInt32("stackp");
		}
		
		public override VContext AsContext()
		{
			return this;
		}
		
		public void ContextReset()
		{
			// A pc and stack pointer of -1 mean nothing has run and nothing has been pushed; the
			// first push must raise m_stackp to 0.
			pc = -1;
			m_sender = null;
			m_stackp = -1;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("pc", pc);
			info.AddValue("sender", m_sender, typeof(VContext));
			info.AddValue("stack", m_stack, typeof(VOop[]));
			info.AddValue("stackp", m_stackp);
		}
		
		public abstract VMethodContext HomeContext();
		
		public VContext Sender()
		{
			return m_sender;
		}
		
		public void Sender(VContext aContext)
		{
			m_sender = aContext;
		}
		
		public VOop TempAt(uint n)
		{
			return m_stack[n];
		}
		
		public void TempAtPut(uint n, VOop val)
		{
			m_stack[n] = val;
		}
	}
	
	//
	// BlockContext
	//
	
	[Serializable]
	public class VBlockContext : VContext
	{
		protected VMethodContext m_home;
		protected int m_initpc;
		protected int m_nargs;
		protected VProcess m_process;
		
		public VBlockContext(VProcess process, VContext context, int pc, int args) : base(blockContextClass)
		{
			// ContextReset runs before the fields are set, so the pc assignment below overrides
			// its -1.
			ContextReset();
			m_process = process;
			// Taking the home of the given context means a block made inside another block still
			// points at the enclosing method context.
			m_home = context.HomeContext();
			m_initpc = this.pc = pc;
			m_nargs = args;
		}
		
		protected VBlockContext(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_home = (VMethodContext)info.GetValue("home", typeof(VMethodContext));
			m_initpc = info.GetInt32("initpc");
			m_nargs = info.GetInt32("nargs");
		}
		
		public override VBlockContext AsBlockContext()
		{
			return this;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("home", m_home, typeof(VMethodContext));
			info.AddValue("initpc", m_initpc);
			info.AddValue("nargs", m_nargs);
		}

		public override VMethodContext HomeContext()
		{
			return m_home;
		}
		
		public override bool IsBlock()
		{
			return true;
		}
		
		public int Nargs()
		{
			return m_nargs;
		}
		
		/// <summary>
		/// Restarting a block jumps back to the body's first instruction and empties the stack.
		/// </summary>
		public void Reset()
		{
			pc = m_initpc;
			m_stackp = -1;
		}
		
		public override VOop Value()
		{
			return nilObject;
		}
	}
}
