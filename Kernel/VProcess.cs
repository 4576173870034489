/*
 * Runs compiled bytecode methods and blocks for a message-passing object system, one process per
 * VProcess instance. The fields hold the registers of the running context: instruction pointer,
 * stack pointer, stack array, literals, bytecodes and receivers. Interpret fetches and dispatches
 * bytecodes from those registers. Sends go through SendSelector, SendSuper or Perform to
 * SendSelectorToClass, which looks up the method and then either invokes a reflected host method
 * as a primitive or activates a new VMethodContext. NewActiveContext saves the outgoing context's
 * registers before loading the new ones, and ReturnValue loads the sender's registers and pushes
 * the result there. Any exception thrown while a bytecode runs halts the process and is reported
 * through Vm.RaiseProcessException.
 */
using System;
using System.Linq;
using Dalsavo;
using System.Reflection;
using System.Reflection.Emit;

namespace Kernel
{
	//==========================================================================================
	public class VProcess : VmBase
	{
		/// <summary>
		/// Null means the process has finished or been halted; the Interpret loop stops as soon as
		/// this is null.
		/// </summary>
		private VContext m_activeContext;          // the current executing context
		/// <summary>
		/// Number of message arguments above the receiver on the stack, so the receiver sits at
		/// m_sp - m_argCount; set before each SendSelector, SendSuper or ValueBlock call.
		/// </summary>
		private uint m_argCount;            // the argument count
		/// <summary>
		/// Loaded from the home context's method, so a block runs the bytecodes of the method that
		/// defined it, starting at its own pc.
		/// </summary>
		private byte[] m_byteCodes;          // code frome current method or block
		/// <summary>
		/// Supplies the temporaries for the temp bytecodes, and its sender is the return target of
		/// bytecodes 120 to 124.
		/// </summary>
		private VMethodContext m_homeContext;    // if not in block, home VMethod context
		//  else home VMethodContext of CurrentBlockContext
		private VOop[] m_literals;           // literals of the current method
		/// <summary>
		/// Set by every send bytecode just before dispatch and read by FindNewMethodInClass; a
		/// literal is assigned here directly as a VOop.
		/// </summary>
		private VOop m_selector;        // selector of the message being sent
		private VCompiledMethod m_method;     // current method
		/// <summary>
		/// Result of the last LookupSelector; ActivateNewMethod takes the argument count and
		/// bytecodes of the new context from it.
		/// </summary>
		private VCompiledMethod m_newMethod;   // method found by the last lookup

		/// <summary>
		/// When non-null after lookup, ExecuteNewMethod calls this reflected host method or
		/// constructor instead of activating bytecodes.
		/// </summary>
		private MethodBase m_primitiveMethod;	// used by MessageSend for a C# invoke
		/// <summary>
		/// Set to the object in the receiver slot by each send path, then used as the receiver of
		/// the new method context; FetchContextRegisters resets it to the home receiver.
		/// </summary>
		private VOop m_receiver;		// last receiver object
		/// <summary>
		/// Held weakly so the process does not keep the requesting host object alive; getRequestor
		/// yields null once it has been collected.
		/// </summary>
		private WeakReference m_requestor;
		/// <summary>
		/// Target of the instance-variable bytecodes and of push-self; for a block this is the
		/// receiver of the enclosing method.
		/// </summary>
		private VOop m_homeReceiver;				// cache for home receiver object
		/// <summary>
		/// FetchContextRegisters points this at the active context's own stack array, so pushes
		/// write straight into that context. The 32-slot array from Initialize is only used before
		/// any context is active.
		/// </summary>
		private VOop[] m_stack;				// stack of the active context

		/// <summary>
		/// Signature matching InvokeMethod, to which m_controlDelegate is bound in Initialize.
		/// </summary>
		private delegate object ControlDelegate(MethodInfo method, object this_object, object[] parms);

		// Inlined Execution caches
		private int m_ip;				// instruction pointer
		/// <summary>
		/// Index of the top stack element; -1 means empty, and every push pre-increments it.
		/// </summary>
		private int m_sp;   		// stack pointer
		/// <summary>
		/// Reset at the start of each Interpret call, so count limits the bytecodes run per call
		/// rather than over the whole process.
		/// </summary>
		private int m_spinCount;			// number of bytecodes interpreted in current spin
		private ControlDelegate m_controlDelegate;

		//==========================================================================================
		// Constructors
		//==========================================================================================
		internal VProcess() { Initialize(); }
		//------------------------------------------------------------------------------------------
		internal VProcess(VBlockContext block, EventArgs args)
			{
			// m_activeContext is still null here, so NewActiveContext stores nothing and gives the
			// block a null sender. A return from this block therefore ends the process.
			Initialize();
			m_requestor = null;
			// The block is reset before anything is pushed onto its stack, in the same order
			// ValueBlock uses.
			block.Reset();
			NewActiveContext(block);
			// The push goes through m_sp, which now addresses the block's stack. All event
			// arguments arrive as a single wrapped value, whatever the block's declared count.
			if (block.Nargs() > 0)
				Push(VOop.NewVOop(args));
			}
		//------------------------------------------------------------------------------------------
		internal VProcess(VCompiledMethod method)
			{
			Initialize();
			// A nil receiver and, because no context is active yet, a null sender, so the method
			// runs as a top-level activation whose return ends the process.
			VMethodContext aContext = new VMethodContext(nilObject,method);
			NewActiveContext(aContext);
			}
		//------------------------------------------------------------------------------------------
		internal VProcess(VOop receiver, VSymbol selector, VOop[] arguments)
			{
			// Sends the message as the perform: bytecodes do: receiver and arguments on the stack.
			Initialize();
			// Receiver and arguments go onto the initial 32-slot stack in send order. If the
			// method is a primitive, its result replaces the receiver at slot 0 and no context is
			// activated, so getStackTop returns it right away.
			Push(receiver);
			foreach (VOop o in arguments) Push(o);
			Perform(receiver, selector);
			}
		//==========================================================================================
		// Private Code
		//==========================================================================================
		private void ActivateNewMethod()
			{
			// create a new VMethodContext for the receiver and the found method
			VMethodContext newMC = new VMethodContext(m_receiver, m_newMethod);

			// pop args off of sender and assign to temps
			int n = m_newMethod.Nargs();
			// k starts just below the first argument. With two arguments at m_sp-1 and m_sp,
			// m_stack[m_sp-1] becomes temp 0 and m_stack[m_sp] becomes temp 1.
			int k = m_sp - n;
			int j = -1;
			for (int i=0; i<n; i++)
				newMC.m_stack[++j] = m_stack[++k];
			// This must happen before NewActiveContext, which saves m_sp into the sender; the
			// saved stack pointer then sits below the receiver slot, where ReturnValue will push
			// the result.
			m_sp = m_sp - (n + 1);	// pop args and receiver off stack

			// Saves the sender's registers, makes it the new context's sender and switches the
			// interpreter registers to the new method.
			NewActiveContext(newMC);

			}
		//------------------------------------------------------------------------------------------
		private void MakeBlockContext()
			{
			int nargs;

			// Bytecode 200 expects the home context just below the top of the stack and the
			// block's argument count, as an integer, on top.
			VContext aHome = m_stack[m_sp - 1].AsContext();
			nargs = m_stack[m_sp].IntGet();

			// The saved pc is m_ip + 2, and Interpret pre-increments before fetching, so the
			// block's first bytecode is three bytes after the creation bytecode. The home method
			// carries on with the byte right after it.
			VBlockContext newBC = new VBlockContext(this,aHome,m_ip + 2,nargs);

			// This sender is provisional; NewActiveContext overwrites it with whichever context is
			// active when the block is run.
			newBC.Sender(m_activeContext);
			// The two operands are replaced by the new block, a net pop of one.
			m_stack[--m_sp] = newBC;
			}
		//------------------------------------------------------------------------------------------
		private object InvokeMethod(MethodInfo method, object this_object, object[] parms)
			{
			// Target of m_controlDelegate; a plain reflective call on the given object.
			return method.Invoke(this_object,parms);
			}
		//------------------------------------------------------------------------------------------
		private void ExecuteNewMethod()
			{
			// ExecutePrimitive returns true on every path, so a method with a primitive never has
			// its bytecodes activated.
			if (m_primitiveMethod != null && ExecutePrimitive())
				return;

			ActivateNewMethod();
			}
		//------------------------------------------------------------------------------------------
		private void FetchContextRegisters(VContext aContext)
			{
			// The bytecodes, literals and receivers come from the home context, but the pc and
			// stack come from aContext itself. A block therefore shares its method's temps and
			// receiver while keeping its own stack.
			m_homeContext = aContext.HomeContext();
			m_method = m_homeContext.mthd;
			m_byteCodes = m_method.ByteCodes();
			m_literals = m_method.Literals();

			m_ip = aContext.pc;
			// m_receiver is reset as well, so a receiver left over from the previous send does not
			// carry into the new context.
			m_homeReceiver = m_receiver = m_homeContext.receiver;
			// The stack is shared by reference, so m_stack changes reach the context, but m_sp
			// only reaches it through StoreContextRegisters.
			m_stack = aContext.m_stack;
			m_sp = aContext.m_stackp;
			}
		//------------------------------------------------------------------------------------------
		private void FindNewMethodInClass(VBehavior aClass)
			{
			// Lookup starts at the given class. For normal sends that is the receiver's class; for
			// super sends it is the superclass chosen in SendSuper.
			m_newMethod = aClass.LookupSelector(m_selector);
			if (m_newMethod == null)
				{
				// A failed lookup writes to standard error and throws. Inside Interpret the catch
				// halts the process; from the send constructor the exception reaches the caller.
				Console.Error.WriteLine(
					"Class " + aClass.GetName() +
					" does not understand message #" + m_selector.ToString());
				throw new VmException("method " + m_selector.ToString() + " not found");
				}
			// Overwritten on every lookup, so the primitive of an earlier send is not reused.
			m_primitiveMethod = m_newMethod.PrimitiveMethod();
			}
		//------------------------------------------------------------------------------------------
		internal object getRequestor()
			{
			// Null both when no requestor was ever set and when the weakly held target has been
			// collected.
			return (m_requestor == null  ||  !m_requestor.IsAlive) ? null : m_requestor.Target;
			}
		//------------------------------------------------------------------------------------------
		internal void halt()
			{
			// With no active context, Interpret stops after the current bytecode and returns true;
			// the registers are not saved back into any context.
			m_activeContext = null;
			}
		//------------------------------------------------------------------------------------------
		private void Initialize()
			{
			m_activeContext = null;
			// ip and sp start at -1 so that the first fetch reads index 0 and the first push
			// writes slot 0.
			m_byteCodes = new byte[0];
			m_controlDelegate = new ControlDelegate(InvokeMethod);
			m_ip = -1;
			m_sp = -1;
			m_receiver = null;
			m_requestor = null;
			m_stack = new VOop[32];
			}
		//------------------------------------------------------------------------------------------
		internal void JumpIfFalse(int offset)
			{
			// The condition is read without popping. false jumps and then pops, true just pops,
			// and any other object is sent value with no arguments. In that case this method
			// neither jumps nor pops, and the send takes the value as its receiver.
			VOop temp = m_stack[m_sp];
			// The offset is added to m_ip, which points at the last byte of the jump instruction.
			// Example: 154 at index 10 makes m_ip 13, and the next fetch runs index 14, skipping
			// three bytes.
			if (temp == falseObject)
				m_ip += offset;
			else if (temp != trueObject)
				{
				m_selector = stdSelectorValue;
				m_argCount = 0;
				SendSelector();
				return;
				}

			--m_sp;
			}
		//------------------------------------------------------------------------------------------
		internal void JumpIfTrue(int offset)
			{
			// Mirror of JumpIfFalse: true jumps, false falls through, and both are popped; other
			// objects are sent value and left for that send to consume.
			VOop temp = m_stack[m_sp];
			if (temp == trueObject)
				m_ip += offset;
			else if (temp != falseObject)
				{
				m_selector = stdSelectorValue;
				m_argCount = 0;
				SendSelector();
				return;
				}

			--m_sp;
			}
		//------------------------------------------------------------------------------------------
		internal void NewActiveContext(VContext aContext)
			{
			// Order matters here: the outgoing registers are stored before FetchContextRegisters
			// overwrites m_ip and m_sp, and the sender is taken from m_activeContext before it is
			// replaced.
			StoreContextRegisters(m_activeContext);
			FetchContextRegisters(aContext);	// load ip and sp of the new context into 'this'
			aContext.Sender(m_activeContext);
			m_activeContext = aContext;
			// Continues executing in inlined Execution
			// bypassing dispatch until activeContext = nil
			}
		//------------------------------------------------------------------------------------------
		private void SendSelector()
			{
			// The receiver is under its arguments; with two arguments it is at m_sp - 2. Lookup
			// starts at its class.
			m_receiver = m_stack[m_sp - m_argCount];
			SendSelectorToClass(m_receiver.m_class);
			}
		//------------------------------------------------------------------------------------------
		private bool ExecutePrimitive()
			{
			// The argument count comes from the reflected parameters, not from m_argCount, so the
			// host signature decides how many stack entries are consumed.
			int nargs = m_primitiveMethod.GetParameters().Length;
			object[] args;
			// Up to seven parameters reuse the shared arrays in VmBase instead of
			// allocating each call. Their entries are cleared after the call so they do not keep
			// host objects alive.
			switch (nargs)
				{
				case 0:
					args = VmBase.args0;
					break;
				case 1:
					args = VmBase.args1;
					break;
				case 2:
					args = VmBase.args2;
					break;
				case 3:
					args = VmBase.args3;
					break;
				case 4:
					args = VmBase.args4;
					break;
				case 5:
					args = VmBase.args5;
					break;
				case 6:
					args = VmBase.args6;
					break;
				case 7:
					args = VmBase.args7;
					break;
				default:
					args = new object[nargs];
					break;
				}
			int i;
			for (i=0; i<nargs; i++)
				args[nargs-i-1] = m_stack[m_sp - i].AsObject();
			// m_sp now points at the receiver slot, which the instance call uses as its target and
			// which is then overwritten with the result.
			m_sp -= nargs;
			object returnValue;
			// Constructors and static methods ignore the receiver object, but its slot still
			// receives the returned value.
			if (m_primitiveMethod.IsConstructor)
				returnValue = ((ConstructorInfo) m_primitiveMethod).Invoke(args);
			else if (m_primitiveMethod.IsStatic)
				returnValue = m_primitiveMethod.Invoke(null,args);
			else
				returnValue = m_primitiveMethod.Invoke(m_stack[m_sp].AsObject(),args);
			// The wrapped result replaces the receiver, so a primitive send leaves the stack
			// exactly as a bytecode method's return would.
			m_stack[m_sp] = VOop.NewVOop(returnValue);

			if (nargs <= 7)
				for (i=0; i<nargs; i++)
					args[i] = null;

			return true;
			}
		//------------------------------------------------------------------------------------------
		private void Perform(VOop receiver, VSymbol selector)
			{
			// The receiver is passed in directly, but the stack must still hold receiver then
			// arguments, because both the primitive path and ActivateNewMethod read them from
			// there.
			m_receiver = receiver;
			m_selector = selector;
			SendSelectorToClass(m_receiver.m_class);
			}
		//------------------------------------------------------------------------------------------
		private void ValueBlock()
			{
			// A block takes exactly as many values as it declares. The block is reset before its
			// arguments are pushed onto its stack.
			VBlockContext aBlock = m_stack[m_sp - m_argCount].AsBlockContext();

			// The block's declared argument count; it must equal the count given by the calling
			// bytecode, or a VmException is thrown and the process halts.
			int providedArgs = aBlock.Nargs();
			if (providedArgs != m_argCount)
				throw new VmException("wrong number of block arguments");
			// i starts just below the first argument. With one argument the block is at m_sp-1 and
			// the value at m_sp is copied into the block's first stack slot.
			int i = m_sp - providedArgs;

			aBlock.Reset();

			for (int j=0; j<providedArgs; j++)
				{
				// The arguments are written through the block's own m_stackp, since the block is
				// not active yet and m_sp still addresses the caller's stack.
				aBlock.m_stack[++aBlock.m_stackp] = m_stack[++i];
				}

			// The block and its arguments leave the caller's stack before the switch, so the saved
			// stack pointer points where the block's result will be pushed.
			m_sp -= providedArgs + 1;

			// The caller becomes the block's sender, so a local return (bytecode 125) comes back
			// to it.
			NewActiveContext(aBlock);
			}
		//------------------------------------------------------------------------------------------
		internal void PushAll(object[] args)
			{
			// Each host value is wrapped through VOop.NewVOop and pushed in array order, so
			// element 0 becomes the first argument.
			for (int i=0; i<args.Length; i++)
				Push(VOop.NewVOop(args[i]));
			}
		//------------------------------------------------------------------------------------------
		internal void Push(VOop anObject)
			{
			// No bounds check; overflowing the stack array throws, and inside Interpret that halts
			// the process.
			m_stack[++m_sp] = anObject;
			}
		//------------------------------------------------------------------------------------------
		private void ReturnValue(VOop resultObj, VContext returnContext)
			{
			// A null return context ends the process. Otherwise the sender's registers are
			// reloaded and the result is pushed at its saved stack pointer; the returning
			// context's own registers are not stored.
			if (returnContext != null)
				{
				FetchContextRegisters(returnContext);
				m_stack[++m_sp] = resultObj;
				}
			m_activeContext = returnContext;
			// Continues executing in inlined Execution
			// bypassing dispatch until activeContext = nil
			}
		//------------------------------------------------------------------------------------------
		private void SendSelectorToClass(VBehavior aClass)
			{
			FindNewMethodInClass(aClass);
			ExecuteNewMethod();
			}
		//------------------------------------------------------------------------------------------
		internal void setRequestor(Object aRequestor)
			{
			m_requestor = new WeakReference(aRequestor);
			}
		//------------------------------------------------------------------------------------------
		internal VOop getStackTop()
			{
			// Returns nil for an empty stack, so a caller can read a result even if nothing was
			// left.
			return (m_sp < 0) ? nilObject : m_stack[m_sp];
			}
		//------------------------------------------------------------------------------------------
		private void StoreContextRegisters(VContext aContext)
			{
			// Null on the very first activation, when there is no outgoing context to save.
			if (aContext != null)
				{
				aContext.pc = m_ip;
				aContext.m_stackp = m_sp;
				}
			}
		//------------------------------------------------------------------------------------------
		private void SendSuper()
			{
			// m_argCount has the number of message args
			m_receiver = m_stack[m_sp - m_argCount];
			// Lookup starts at the superclass of the method's own class: the compiler adds it to
			// the literals of a method that sends to super, after the other classes there.
			SendSelectorToClass(m_literals.OfType<VBehavior>().Last().GetSuperclass());
			}
		//------------------------------------------------------------------------------------------
		private void UnusedBytecode(byte bc)
			{
			}
		//------------------------------------------------------------------------------------------
		internal bool Interpret(int count)
			{
			// count bounds the bytecodes run in this call; the loop also ends as soon as the
			// process finishes or halts.
			m_spinCount = 0;
			while (m_spinCount < count && m_activeContext != null)
				{
				try
					{
					m_spinCount++;
					// m_ip is advanced before the fetch, so a stored pc is the index of the last
					// byte consumed and execution resumes at pc + 1.
					++m_ip;
					byte bc = m_byteCodes[m_ip];

					VOop l,m;
					uint lo, op;
					uint j;
					byte b;

					switch (bc)
						{
						/*0*/case 0: 
							// Opcodes 0 to 15 push instance variables 0 to 15 of the home
							// receiver.
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(0); break;

						/*1*/case 1: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(1); break;

						/*2*/case 2: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(2); break;

						/*3*/case 3: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(3); break;

						/*4*/case 4: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(4); break;

						/*5*/case 5: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(5); break;

						/*6*/case 6: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(6); break;

						/*7*/case 7: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(7); break;
	
						/*8*/case 8: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(8); break;

						/*9*/case 9: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(9); break;

						/*10*/case 10: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(10); break;

						/*11*/case 11: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(11); break;

						/*12*/case 12: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(12); break;

						/*13*/case 13: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(13); break;

						/*14*/case 14: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(14); break;

						/*15*/case 15: 
							m_stack[++m_sp] = m_homeReceiver.InstanceAt(15); break;

						/*16*/case 16: 
							// Opcodes 16 to 31 push temporaries 0 to 15 of the home context;
							// method arguments occupy the first temps.
							m_stack[++m_sp] = m_homeContext.TempAt(0); break;

						/*17*/case 17: 
							m_stack[++m_sp] = m_homeContext.TempAt(1); break;

						/*18*/case 18: 
							m_stack[++m_sp] = m_homeContext.TempAt(2); break;

						/*19*/case 19: 
							m_stack[++m_sp] = m_homeContext.TempAt(3); break;

						/*20*/case 20: 
							m_stack[++m_sp] = m_homeContext.TempAt(4); break;

						/*21*/case 21: 
							m_stack[++m_sp] = m_homeContext.TempAt(5); break;

						/*22*/case 22: 
							m_stack[++m_sp] = m_homeContext.TempAt(6); break;

						/*23*/case 23: 
							m_stack[++m_sp] = m_homeContext.TempAt(7); break;

						/*24*/case 24: 
							m_stack[++m_sp] = m_homeContext.TempAt(8); break;
	
						/*25*/case 25: 
							m_stack[++m_sp] = m_homeContext.TempAt(9); break;
	
						/*26*/case 26: 
							m_stack[++m_sp] = m_homeContext.TempAt(10); break;

						/*27*/case 27: 
							m_stack[++m_sp] = m_homeContext.TempAt(11); break;

						/*28*/case 28: 
							m_stack[++m_sp] = m_homeContext.TempAt(12); break;

						/*29*/case 29: 
							m_stack[++m_sp] = m_homeContext.TempAt(13); break;

						/*30*/case 30: 
							m_stack[++m_sp] = m_homeContext.TempAt(14); break;

						/*31*/case 31: 
							m_stack[++m_sp] = m_homeContext.TempAt(15); break;

						/*32*/case 32: 
							// Opcodes 32 to 63 push literal 0 to 31 itself.
							m_stack[++m_sp] = m_literals[0]; break;

						/*33*/case 33: 
							m_stack[++m_sp] = m_literals[1]; break;

						/*34*/case 34: 
							m_stack[++m_sp] = m_literals[2]; break;

						/*35*/case 35: 
							m_stack[++m_sp] = m_literals[3]; break;

						/*36*/case 36: 
							m_stack[++m_sp] = m_literals[4]; break;

						/*37*/case 37: 
							m_stack[++m_sp] = m_literals[5]; break;

						/*38*/case 38: 
							m_stack[++m_sp] = m_literals[6]; break;

						/*39*/case 39: 
							m_stack[++m_sp] = m_literals[7]; break;

						/*40*/case 40: 
							m_stack[++m_sp] = m_literals[8]; break;
	
						/*41*/case 41: 
							m_stack[++m_sp] = m_literals[9]; break;
	
						/*42*/case 42: 
							m_stack[++m_sp] = m_literals[10]; break;

						/*43*/case 43: 
							m_stack[++m_sp] = m_literals[11]; break;

						/*44*/case 44: 
							m_stack[++m_sp] = m_literals[12]; break;

						/*45*/case 45: 
							m_stack[++m_sp] = m_literals[13]; break;

						/*46*/case 46: 
							m_stack[++m_sp] = m_literals[14]; break;
	
						/*47*/case 47: 
							m_stack[++m_sp] = m_literals[15]; break;
	
						/*48*/case 48: 
							m_stack[++m_sp] = m_literals[16]; break;

						/*49*/case 49: 
							m_stack[++m_sp] = m_literals[17]; break;

						/*50*/case 50: 
							m_stack[++m_sp] = m_literals[18]; break;

						/*51*/case 51: 
							m_stack[++m_sp] = m_literals[19]; break;

						/*52*/case 52: 
							m_stack[++m_sp] = m_literals[20]; break;

						/*53*/case 53: 
							m_stack[++m_sp] = m_literals[21]; break;

						/*54*/case 54: 
							m_stack[++m_sp] = m_literals[22]; break;

						/*55*/case 55: 
							m_stack[++m_sp] = m_literals[23]; break;

						/*56*/case 56: 
							m_stack[++m_sp] = m_literals[24]; break;
	
						/*57*/case 57: 
							m_stack[++m_sp] = m_literals[25]; break;
	
						/*58*/case 58: 
							m_stack[++m_sp] = m_literals[26]; break;

						/*59*/case 59: 
							m_stack[++m_sp] = m_literals[27]; break;

						/*60*/case 60: 
							m_stack[++m_sp] = m_literals[28]; break;

						/*61*/case 61: 
							m_stack[++m_sp] = m_literals[29]; break;

						/*62*/case 62: 
							m_stack[++m_sp] = m_literals[30]; break;

						/*63*/case 63: 
							m_stack[++m_sp] = m_literals[31]; break;

						/*64*/case 64: 
							// Opcodes 64 to 95 push the Value held by literals 0 to 31, as with
							// literal variables.
							m_stack[++m_sp] = m_literals[0].Value(); break;

						/*65*/case 65: 
							m_stack[++m_sp] = m_literals[1].Value(); break;

						/*66*/case 66: 
							m_stack[++m_sp] = m_literals[2].Value(); break;

						/*67*/case 67: 
							m_stack[++m_sp] = m_literals[3].Value(); break;
	
						/*68*/case 68: 
							m_stack[++m_sp] = m_literals[4].Value(); break;

						/*69*/case 69: 
							m_stack[++m_sp] = m_literals[5].Value(); break;

						/*70*/case 70: 
							m_stack[++m_sp] = m_literals[6].Value(); break;

						/*71*/case 71: 
							m_stack[++m_sp] = m_literals[7].Value(); break;

						/*72*/case 72: 
							m_stack[++m_sp] = m_literals[8].Value(); break;
	
						/*73*/case 73: 
							m_stack[++m_sp] = m_literals[9].Value(); break;
	
						/*74*/case 74: 
							m_stack[++m_sp] = m_literals[10].Value(); break;

						/*75*/case 75: 
							m_stack[++m_sp] = m_literals[11].Value(); break;

						/*76*/case 76: 
							m_stack[++m_sp] = m_literals[12].Value(); break;

						/*77*/case 77: 
							m_stack[++m_sp] = m_literals[13].Value(); break;

						/*78*/case 78: 
							m_stack[++m_sp] = m_literals[14].Value(); break;
	
						/*79*/case 79: 
							m_stack[++m_sp] = m_literals[15].Value(); break;
	
						/*80*/case 80: 
							m_stack[++m_sp] = m_literals[16].Value(); break;

						/*81*/case 81: 
							m_stack[++m_sp] = m_literals[17].Value(); break;

						/*82*/case 82: 
							m_stack[++m_sp] = m_literals[18].Value(); break;

						/*83*/case 83: 
							m_stack[++m_sp] = m_literals[19].Value(); break;

						/*84*/case 84: 
							m_stack[++m_sp] = m_literals[20].Value(); break;

						/*85*/case 85: 
							m_stack[++m_sp] = m_literals[21].Value(); break;

						/*86*/case 86: 
							m_stack[++m_sp] = m_literals[22].Value(); break;
	
						/*87*/case 87: 
							m_stack[++m_sp] = m_literals[23].Value(); break;

						/*88*/case 88: 
							m_stack[++m_sp] = m_literals[24].Value(); break;
	
						/*89*/case 89: 
							m_stack[++m_sp] = m_literals[25].Value(); break;

						/*90*/case 90: 
							m_stack[++m_sp] = m_literals[26].Value(); break;

						/*91*/case 91: 
							m_stack[++m_sp] = m_literals[27].Value(); break;

						/*92*/case 92: 
							m_stack[++m_sp] = m_literals[28].Value(); break;

						/*93*/case 93: 
							m_stack[++m_sp] = m_literals[29].Value(); break;

						/*94*/case 94: 
							m_stack[++m_sp] = m_literals[30].Value(); break;
	
						/*95*/case 95: 
							m_stack[++m_sp] = m_literals[31].Value(); break;

						/*96*/case 96: 
							// Opcodes 96 to 103 pop the top into instance variables 0 to 7.
							m_homeReceiver.InstanceAtPut(0,m_stack[m_sp--]); break;
							
						/*97*/case 97: 
							m_homeReceiver.InstanceAtPut(1,m_stack[m_sp--]); break;

						/*98*/case 98: 
							m_homeReceiver.InstanceAtPut(2,m_stack[m_sp--]); break;
	
						/*99*/case 99: 
							m_homeReceiver.InstanceAtPut(3,m_stack[m_sp--]); break;
	
						/*100*/case 100: 
							m_homeReceiver.InstanceAtPut(4,m_stack[m_sp--]); break;
	
						/*101*/case 101: 
							m_homeReceiver.InstanceAtPut(5,m_stack[m_sp--]); break;
	
						/*102*/case 102: 
							m_homeReceiver.InstanceAtPut(6,m_stack[m_sp--]); break;
	
						/*103*/case 103: 
							m_homeReceiver.InstanceAtPut(7,m_stack[m_sp--]); break;
							
						/*104*/case 104: 
							// Opcodes 104 to 111 pop the top into temporaries 0 to 7 of the home
							// context.
							m_homeContext.TempAtPut(0,m_stack[m_sp--]); break;
	
						/*105*/case 105: 
							m_homeContext.TempAtPut(1,m_stack[m_sp--]); break;
	
						/*106*/case 106: 
							m_homeContext.TempAtPut(2,m_stack[m_sp--]); break;
	
						/*107*/case 107: 
							m_homeContext.TempAtPut(3,m_stack[m_sp--]); break;
	
						/*108*/case 108: 
							m_homeContext.TempAtPut(4,m_stack[m_sp--]); break;
	
						/*109*/case 109: 
							m_homeContext.TempAtPut(5,m_stack[m_sp--]); break;
	
						/*110*/case 110: 
							m_homeContext.TempAtPut(6,m_stack[m_sp--]); break;
	
						/*111*/case 111: 
							m_homeContext.TempAtPut(7,m_stack[m_sp--]); break;
	
						/*112*/case 112: 
							m_stack[++m_sp] = m_homeReceiver; break;
	
						/*113*/case 113: 
							// Opcodes 113 to 119 push the shared true, false, nil and the small
							// integer constants held in VmBase.
							m_stack[++m_sp] = trueObject; break;

						/*114*/case 114: 
							m_stack[++m_sp] = falseObject; break;

						/*115*/case 115: 
							m_stack[++m_sp] = nilObject; break;
							
						/*116*/case 116: 
							m_stack[++m_sp] = minusOneObject; break;
							
						/*117*/case 117: 
							m_stack[++m_sp] = zeroObject; break;
							
						/*118*/case 118: 
							m_stack[++m_sp] = oneObject; break;
							
						/*119*/case 119: 
							m_stack[++m_sp] = twoObject; break;
							
						/*120*/case 120: 
							// Opcodes 120 to 124 return to the home context's sender. Inside a
							// block this leaves the enclosing method as well, not just the block.
							ReturnValue(m_homeReceiver,m_homeContext.Sender()); break;
							
						/*121*/case 121: 
							ReturnValue(trueObject,m_homeContext.Sender()); break;
							
						/*122*/case 122: 
							ReturnValue(falseObject,m_homeContext.Sender()); break;
							
						/*123*/case 123: 
							ReturnValue(nilObject,m_homeContext.Sender()); break;
							
						/*124*/case 124: 
							ReturnValue(m_stack[m_sp],m_homeContext.Sender()); break;
							
						/*125*/case 125: 
							// Unlike 124, this returns to the active context's sender, so from a
							// block it goes back to whoever ran the block.
							ReturnValue(m_stack[m_sp],m_activeContext.Sender()); break;
							
						/*126*/case 126: case 127: 
							UnusedBytecode(m_byteCodes[m_ip]); break;

						/*128*/case 128: 
							// implements: push the addressed variable or literal
							op = m_byteCodes[++m_ip];
							// The operand's low six bits give an index from 0 to 63, and its top
							// two bits choose the kind. Example: 0x45 is kind 1 (temp), index 5,
							// which pushes temp 5.
							lo = op & 0x3F;
							switch ((op >> 6) & 3)
								{
								case 0: //in: MM_OPTYPE_HA:
									m_stack[++m_sp] = m_homeReceiver.InstanceAt(lo);
									break;

								case 1: //in: MM_OPTYPE_TA:
									m_stack[++m_sp] = m_homeContext.TempAt(lo);
									break;

								case 2: //in: MM_OPTYPE_LA:
									m_stack[++m_sp] = m_literals[lo];
									break;

								case 3: //in: MM_OPTYPE_LVA:
									m_stack[++m_sp] = m_literals[lo].Value();
									break;
								}
							break;

						/*129*/case 129: 
							// implements: store m_stack[m_sp] into the addressed variable
							op = m_byteCodes[++m_ip];
							lo = op & 0x3F;
							// There is no case for kind 2 (plain literal), so that operand stores
							// nothing and leaves the stack unchanged.
							switch ((op >> 6) & 3)
								{
								case 0: //in: MM_OPTYPE_HA:
									m_homeReceiver.InstanceAtPut(lo,m_stack[m_sp]);
									break;

								case 1: //in: MM_OPTYPE_TA:
									m_homeContext.TempAtPut(lo,m_stack[m_sp]);
									break;

								case 3: //in: MM_OPTYPE_LVA:
									m_literals[lo].Value(m_stack[m_sp]);
									break;
								}
							break;

						/*130*/case 130: 
							// implements: pop m_stack[m_sp--] into the addressed variable
							op = m_byteCodes[++m_ip];
							lo = op & 0x3F;
							// Kind 2 likewise has no case here, so the value is neither stored nor
							// popped.
							switch ((op >> 6) & 3)
								{
								case 0: //in: MM_OPTYPE_HA:
									m_homeReceiver.InstanceAtPut(lo,m_stack[m_sp--]);
									break;

								case 1: //in: MM_OPTYPE_TA:
									m_homeContext.TempAtPut(lo,m_stack[m_sp--]);
									break;

								case 3: //in: MM_OPTYPE_LVA:
									m_literals[lo].Value(m_stack[m_sp--]);
									break;
								}
							break;

						/*131*/case 131: 
							// implements: send literal selector
							op = m_byteCodes[++m_ip];
							// The operand packs the literal index in its low five bits (0 to 31)
							// and the argument count in its top three (0 to 7). Example: 0x62
							// sends literal 2 with three arguments.
							m_selector = m_literals[op & 0x1F];
							m_argCount = op >> 5;
							SendSelector();
							break;

						/*132*/case 132: 
							// implements: extended operation, switch(op >> 5)
							op = m_byteCodes[++m_ip];
							// Two operand bytes follow. The first one's top three bits choose the
							// action and its low five bits give the send argument count, while the
							// second byte indexes literals or instance variables up to 255.
							lo = m_byteCodes[++m_ip];
							j = op >> 5;
							if (j == 0)		// send
								{
								m_selector = m_literals[lo];
								m_argCount = op & 0x1F;
								SendSelector();
								}
							else if (j == 1)	// super send
								{
								m_selector = m_literals[lo];
								m_argCount = op & 0x1F;
								SendSuper();
								}
							else if (j == 2)
								// push receiver variable
								m_stack[++m_sp] = m_homeReceiver.InstanceAt(lo);
							else if (j == 3)
								// push literal constant
								m_stack[++m_sp] = m_literals[lo];
							else if (j == 4)
								// Push Literal Variable
								m_stack[++m_sp] = m_literals[lo].Value();
							else if (j == 5)
								// Store into receiver variable
								m_homeReceiver.InstanceAtPut(lo, m_stack[m_sp]);
							else if (j == 6) 
								// Pop into receiver variable
								m_homeReceiver.InstanceAtPut(lo, m_stack[m_sp--]);
							else if (j == 7)
								// Pop into Literal Variable
								m_literals[lo].Value(m_stack[m_sp--]);
							break;

						/*133*/case 133: 
							// implements: super send of literal selector
							op = m_byteCodes[++m_ip];
							// Same operand layout as 131, but lookup starts above the method's own
							// class.
							m_selector = m_literals[op & 0x1F];
							m_argCount = op >> 5;
							SendSuper();
							break;

						/*134*/case 134: 
							// implements: send literal selector
							op = m_byteCodes[++m_ip];
							// A different split: the low six bits index literals 0 to 63 and the
							// top two bits give zero to three arguments.
							m_selector = m_literals[op & 0x3F];
							m_argCount = op >> 6;
							SendSelector();
							break;

						/*135*/case 135: 
							// implements: m_sp--
							m_sp--;
							break;

						/*136*/case 136: 
							// implements: temp = m_stack[m_sp]; m_stack[++m_sp] = temp;
							VOop temp = m_stack[m_sp];
							m_stack[++m_sp] = temp;
							break;

						/*137*/case 137: 
							// implements: m_stack[++m_sp] = m_activeContext;
							m_stack[++m_sp] = m_activeContext;
							break;

						/*138*/case 138: case 139: case 140: case 141: 
						     case 142: case 143: 
							// Opcodes 138 to 143 are reserved.
							UnusedBytecode(m_byteCodes[m_ip]);
							break;

						/*144*/case 144: // implements: m_ip++;
							// Opcodes 144 to 151 jump forward unconditionally, skipping 1 to 8
							// bytes after the jump opcode.
							m_ip++;
							break;

						/*145*/case 145: // implements: m_ip += 2
							m_ip += 2;
							break;

						/*146*/case 146: m_ip += 3; break;	// implements: // ip += 3;

						/*147*/case 147: m_ip += 4; break;	// implements: // ip += 4;

						/*148*/case 148: m_ip += 5; break;	// implements: // ip += 5;

						/*149*/case 149: m_ip += 6; break;	// implements: // ip += 6;

						/*150*/case 150: m_ip += 7; break;	// implements: // ip += 7;

						/*151*/case 151: m_ip += 8; break;	// implements: // ip += 8;

						/*152*/case 152: // implements: JumpIfFalse(1);
							// Opcodes 152 to 159 are the short forms of jump-if-false, skipping 1
							// to 8 bytes.
							JumpIfFalse(1);
							break;

						/*153*/case 153: // implements: JumpIfFalse(2);
							JumpIfFalse(2);
							break;

						/*154*/case 154: JumpIfFalse(3); break;	// implements: // JumpIfFalse(3);

						/*155*/case 155: JumpIfFalse(4); break;	// implements: // JumpIfFalse(4);

						/*156*/case 156: JumpIfFalse(5); break;	// implements: // JumpIfFalse(5);

						/*157*/case 157: JumpIfFalse(6); break;	// implements: // JumpIfFalse(6);

						/*158*/case 158: JumpIfFalse(7); break;	// implements: // JumpIfFalse(7);

						/*159*/case 159: JumpIfFalse(8); break;	// implements: // JumpIfFalse(8);

						/*160*/case 160: 
							// implements: m_ip += ( m_byteCodes[++m_ip] - 1024);
							b = m_byteCodes[++m_ip];
							// Opcodes 160 to 167 jump by the operand byte plus a fixed bias from
							// -1024 to +768, a range of -1024 to +1023 counted from the operand
							// byte. Example: 162 with operand 10 moves m_ip by -502.
							m_ip += (b - 1024);
							break;

						/*161*/case 161: 
							// implements: m_ip += ( m_byteCodes[++m_ip] - 768);
							b = m_byteCodes[++m_ip];
							m_ip += (b - 768);
							break;

						/*162*/case 162: //in: m_ip += ( m_byteCodes[++m_ip] - 512);
							b = m_byteCodes[++m_ip];
							m_ip += (b - 512);
							break;

						/*163*/case 163: 
							// implements: m_ip += ( m_byteCodes[++m_ip] - 256);
							b = m_byteCodes[++m_ip];
							m_ip += (b -  256);
							break;

						/*164*/case 164: 
							// implements: m_ip += ( m_byteCodes[++m_ip] -   0);
							b = m_byteCodes[++m_ip];
							// The zero-bias form jumps forward 0 to 255 bytes.
							m_ip += ( b );
							break;

						/*165*/case 165: //in: m_ip += ( m_byteCodes[++m_ip] + 256);
							b = m_byteCodes[++m_ip];
							m_ip += (b + 256);
							break;

						/*166*/case 166: //in: m_ip += ( m_byteCodes[++m_ip] + 512);
							b = m_byteCodes[++m_ip];
							m_ip += (b + 512);
							break;

						/*167*/case 167: //in: m_ip += ( m_byteCodes[++m_ip] + 768);
							b = m_byteCodes[++m_ip];
							m_ip += (b + 768);
							break;

						/*168*/case 168: 
							// implements:  JumpIfTrue(m_byteCodes[++m_ip]); return;
							b = m_byteCodes[++m_ip];
							// Opcodes 168 to 171 add a bias of 0, 256, 512 or 768 to the operand,
							// so conditional jumps only go forward, up to 1023 bytes.
							JumpIfTrue(b);
							break;

						/*169*/case 169: 
							// implements: JumpIfTrue(m_byteCodes[++m_ip] + 256); return;
							m_ip++;
							JumpIfTrue( m_byteCodes[m_ip] + 256);
							break;

						/*170*/case 170: //in: JumpIfTrue(m_byteCodes[++m_ip] + 512); return;
							m_ip++;
							JumpIfTrue( m_byteCodes[m_ip] + 512);
							break;

						/*171*/case 171: //in: JumpIfTrue(m_byteCodes[++m_ip] + 768); return;
							m_ip++;
							JumpIfTrue( m_byteCodes[m_ip] + 768);
							break;

						/*172*/case 172: //in: JumpIfFalse(m_byteCodes[++m_ip]); return;
							// Opcodes 172 to 175 are the jump-if-false forms of 168 to 171, with
							// the same biases.
							b = m_byteCodes[++m_ip];
							JumpIfFalse(b);
							break;

						/*173*/case 173: //in: JumpIfFalse(m_byteCodes[++m_ip] + 256); return;
							m_ip++;
							JumpIfFalse( m_byteCodes[m_ip] + 256);
							break;

						/*174*/case 174: //in: JumpIfFalse(m_byteCodes[++m_ip] + 512); return;
							m_ip++;
							JumpIfFalse( m_byteCodes[m_ip] + 512);
							break;

						/*175*/case 175: //in: JumpIfFalse(m_byteCodes[++m_ip] + 768); return;
							m_ip++;
							JumpIfFalse( m_byteCodes[m_ip] + 768);
							break;

						/*176*/case 176: //in: m_selector = PlusSelector; 
							// Fast path: when both operands are numbers, the result replaces the
							// receiver slot and the stack shrinks by one. Example: 3 and 4 become
							// a single 7. Otherwise the binary selector is sent with one argument.
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsNumber() && m.IsNumber())
								// implements: m_stack[--m_sp] = l.Add(m);
								m_stack[--m_sp] = l.Add(m);
							else
								{
								// the receiver and argument are in m_stack[m_sp-1]
								// and m_stack[m_sp]
								m_selector = VmBase.stdSelectorAdd;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*177*/case 177: //in: m_selector = MinusSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsNumber() && m.IsNumber())
								// implements: m_stack[--m_sp] = l.Sub(m);
								m_stack[--m_sp] = l.Sub(m);
							else
								{
								m_selector = VmBase.stdSelectorSubtract;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*178*/case 178: //in: m_selector = LessThanSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsNumber() && m.IsNumber())
								// implements: m_stack[--m_sp] = l.Lt(m);
								m_stack[--m_sp] = l.Lt(m);
							else
								{
								m_selector = VmBase.stdSelectorLt;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*179*/case 179: //in: m_selector = GreaterThanSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsNumber() && m.IsNumber())
								// implements: m_stack[--m_sp] = l.Gt(m);
								m_stack[--m_sp] = l.Gt(m);
							else
								{
								m_selector = VmBase.stdSelectorGt;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*180*/case 180: //in: m_selector = LessEqualSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsNumber() && m.IsNumber())
								// implements: m_stack[--m_sp] = l.Le(m);
								m_stack[--m_sp] = l.Le(m);
							else
								{
								m_selector = VmBase.stdSelectorLe;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*181*/case 181: //in: m_selector = GreaterEqualSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsNumber() && m.IsNumber())
								// implements: m_stack[--m_sp] = l.Ge(m);
								m_stack[--m_sp] = l.Ge(m);
							else
								{
								m_selector = VmBase.stdSelectorGe;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*182*/case 182: //in: m_selector = EqualSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsNumber() && m.IsNumber())
								// implements: m_stack[--m_sp] = l.Eq(m);
								m_stack[--m_sp] = l.Eq(m);
							else
								{
								m_selector = VmBase.stdSelectorEq;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*183*/case 183: //in: m_selector = NotEqualSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsNumber() && m.IsNumber())
								// implements: m_stack[--m_sp] = l.Ne(m);
								m_stack[--m_sp] = l.Ne(m);
							else
								{
								m_selector = VmBase.stdSelectorNe;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*184*/case 184: //in: m_selector = TimesSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsNumber() && m.IsNumber())
								// implements: m_stack[--m_sp] = l.Mul(m);
								m_stack[--m_sp] = l.Mul(m);
							else
								{
								m_selector = VmBase.stdSelectorMultiply;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*185*/case 185: //in: m_selector = DivideSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsNumber() && m.IsNumber())
								// implements: m_stack[--m_sp] = l.Div(m);
								m_stack[--m_sp] = l.Div(m);
							else
								{
								m_selector = VmBase.stdSelectorDivide;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*186*/case 186: //in: m_selector = ModSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsNumber() && m.IsNumber())
								// implements: m_stack[--m_sp] = l.Mod(m);
								m_stack[--m_sp] = l.Mod(m);
							else
								{
								m_selector = VmBase.stdSelectorMod;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*187*/case 187: case 188: 
							UnusedBytecode(m_byteCodes[m_ip]);
							break;

						/*189*/case 189: //in: m_selector = IntDivSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsNumber() && m.IsNumber())
								// implements: m_stack[--m_sp] = l.DivInt(m);
								m_stack[--m_sp] = l.DivInt(m);
							else
								{
								m_selector = VmBase.stdSelectorDivideInt;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*190*/case 190: //in: m_selector = BitAndSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							// The bitwise forms need integers, not just numbers, before taking the
							// inline path.
							if (l.IsInteger() && m.IsInteger())
								// implements: m_stack[--m_sp] = l.BitAnd(m);
								m_stack[--m_sp] = l.BitAnd(m);
							else
								{
								m_selector = VmBase.stdSelectorBitAnd;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*191*/case 191: //in: m_selector = BitOrSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							if (l.IsInteger() && m.IsInteger())
								// implements: m_stack[--m_sp] = l.BitOr(m);
								m_stack[--m_sp] = l.BitOr(m);
							else
								{
								m_selector = VmBase.stdSelectorBitOr;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*192*/case 192: //in: m_selector = AtSelector;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							// The index is 1-based, so index 1 reads slot 0 through InstanceAt.
							// Non-integer indexes and non-object receivers fall back to sending
							// at:.
							if (l.IsObject() && m.IsInteger())
								// implements: m_stack[--m_sp] = l.InstanceAt(m.IntGet() - 1);
								m_stack[--m_sp] = (l.InstanceAt(m.IntGet() - 1));
							else
								{
								m_selector = VmBase.stdSelectorAt;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*193*/case 193: //in: m_selector = AtPutSelector;
							l = m_stack[m_sp - 2];
							m = m_stack[m_sp - 1];
							VOop n = m_stack[m_sp];
							// The inline store leaves the stored value where the receiver was,
							// dropping the receiver and the index, just as an at:put: send would.
							if (l.IsObject() && m.IsInteger())
								{
								l.InstanceAtPut(m.IntGet() - 1,n);
								m_sp -= 2;
								m_stack[m_sp] = n;
								}
							else
								{
								m_selector = VmBase.stdSelectorAtPut;
								m_argCount = 2;
								SendSelector();
								}
							break;

							/*194*/case 194: case 195: case 196: case 197:
							// Opcodes 194 to 197 are reserved.
							UnusedBytecode(m_byteCodes[m_ip]);
							break;

						/*198*/case 198: // implements: equality of the wrapped objects
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							// Compares the unwrapped host objects with Equals directly, with no
							// message send, and pushes the shared true or false.
							m_stack[--m_sp] = (l.AsObject().Equals(m.AsObject())) ? trueObject : falseObject;
							break;

						/*199*/case 199: 
							{ //in: m_stack[m_sp] = m_stack[m_sp].GetClass();
							l = m_stack[m_sp];
							// The top value is replaced by its class; the stack depth stays the
							// same.
							m_stack[m_sp] = l.GetClass();
							}
							break;

						/*200*/case 200: // implements: block creation
							MakeBlockContext();
							break;

						/*201*/case 201:
							// implements: l = m_stack[m_sp]; m_selector = stdSelectorValue;
							l = m_stack[m_sp];
							// A block receiver runs directly with zero arguments, with no lookup;
							// any other receiver is sent value.
							if(l.IsBlock())
								{
								m_argCount = 0;
								ValueBlock();
								}
							else
								{
								m_selector = VmBase.stdSelectorValue;
								m_argCount = 0;
								SendSelector();
								}
							break;

						/*202*/case 202:
							// implements: l = m_stack[m_sp - 1]; m_selector = stdSelectorValueArg;
							l = m_stack[m_sp - 1];
							// The receiver sits under one argument; a block runs directly, and
							// anything else is sent the one-argument value selector.
							if(l.IsBlock())
								{
								m_argCount = 1;
								ValueBlock();
								}
							else
								{
								m_selector = VmBase.stdSelectorValueArg;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*203*/case 203:
							// implements: l = m_stack[m_sp - 1];
							// implements: m = m_stack[m_sp]; m_selector = stdSelectorValueWithArguments;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							// The argument array is popped and its elements are pushed as separate
							// arguments. Example: a two-argument block with a two-element array
							// ends with the block at m_sp-2; ValueBlock rejects a count mismatch.
							if (l.IsBlock() && m.IsArray())
								{
								object[] temps = (object[])m.AsObject();
								m_argCount = (uint) temps.Length;
								// Pop the argument array off the stack
								m_sp = m_sp - 1;
								// Push each element of the array as an argument
								PushAll(temps);
								ValueBlock();
								}
							else
								{
								m_selector = VmBase.stdSelectorValueWithArguments;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*204*/case 204:
							// implements: l = m_stack[m_sp - 1];
							// implements: m = m_stack[m_sp]; m_selector = stdSelectorPerform;
							l = m_stack[m_sp - 1];
							m = m_stack[m_sp];
							// l is the receiver under a selector symbol. After the symbol is
							// popped the receiver is on top, and Perform sends it the symbol with
							// no arguments.
							if (m.IsSymbol())
								{
								m_argCount = 0;
								m_sp = m_sp - 1;
								Perform(l,m.AsSymbol());
								}
							else
								{
								m_selector = VmBase.stdSelectorPerform;
								m_argCount = 1;
								SendSelector();
								}
							break;

						/*205*/case 205:
							// implements: l = m_stack[m_sp - 2];
							// implements: m = m_stack[m_sp - 1]; m_selector = stdSelectorPerformArg;
							l = m_stack[m_sp - 2];
							m = m_stack[m_sp - 1];
							if (m.IsSymbol())
								{
								m_argCount = 1;
								// The argument is moved down over the symbol's slot, so the stack
								// holds receiver then argument before Perform.
								m_stack[m_sp - 1] = m_stack[m_sp];
								m_sp = m_sp - 1;
								Perform(l,m.AsSymbol());
								}
							else
								{
								m_selector = VmBase.stdSelectorPerformArg;
								m_argCount = 2;
								SendSelector();
								}
							break;

						/*206*/case 206:
							// implements: l = m_stack[m_sp - 2];
							// implements: m = m_stack[m_sp - 1]; m_selector = stdSelectorPerformWithArguments;
							l = m_stack[m_sp - 2];
							m = m_stack[m_sp - 1];
							n = m_stack[m_sp];
							// Symbol and array are popped together so the receiver is on top; the
							// array elements are then pushed as arguments, in order, before the
							// send.
							if (m.IsSymbol() && n.IsArray())
								{
								object[] temps = (object[])n.AsObject();
								m_argCount = (uint) temps.Length;
								// Pop the selector and the argument array off the stack
								m_sp = m_sp - 2;
								// Push each element of the array as an argument
								PushAll(temps);
								Perform(l, m.AsSymbol());
								}
							else
								{
								m_selector = VmBase.stdSelectorPerformWithArguments;
								m_argCount = 2;
								SendSelector();
								}
							break;
	
						/*207*/case 207: 
							// Opcode 207 is reserved.
							UnusedBytecode(m_byteCodes[m_ip]);
							break;

						/*208*/case 208: 
							// implements: m_selector = m_literals[0]; 
							m_selector = m_literals[0]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*209*/case 209: 
							// implements: m_selector = m_literals[1]; 
							m_selector = m_literals[1]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*210*/case 210: 
							// implements: m_selector = m_literals[2]; 
							m_selector = m_literals[2]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*211*/case 211: 
							// implements: m_selector = m_literals[3]; 
							m_selector = m_literals[3]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*212*/case 212: 
							// implements: m_selector = m_literals[4]; 
							m_selector = m_literals[4]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*213*/case 213: 
							// implements: m_selector = m_literals[5]; 
							m_selector = m_literals[5]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*214*/case 214: 
							// implements: m_selector = m_literals[6]; 
							m_selector = m_literals[6]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*215*/case 215: 
							// implements: m_selector = m_literals[7]; 
							m_selector = m_literals[7]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*216*/case 216: 
							// implements: m_selector = m_literals[8]; 
							m_selector = m_literals[8]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*217*/case 217: 
							// implements: m_selector = m_literals[9]; 
							m_selector = m_literals[9]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*218*/case 218: 
							// implements: m_selector = m_literals[10]; 
							m_selector = m_literals[10]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*219*/case 219: 
							// implements: m_selector = m_literals[11]; 
							m_selector = m_literals[11]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*220*/case 220: 
							// implements: m_selector = m_literals[12]; 
							m_selector = m_literals[12]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*221*/case 221: 
							// implements: m_selector = m_literals[13]; 
							m_selector = m_literals[13]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*222*/case 222: 
							// implements: m_selector = m_literals[14]; 
							m_selector = m_literals[14]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*223*/case 223: 
							// implements: m_selector = m_literals[15]; 
							m_selector = m_literals[15]; 
							m_argCount = 0; 
							SendSelector(); 
							break;

						/*224*/case 224: 
							// implements: m_selector = m_literals[0]; 
							m_selector = m_literals[0]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*225*/case 225: 
							// implements: m_selector = m_literals[1]; 
							m_selector = m_literals[1]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*226*/case 226: 
							// implements: m_selector = m_literals[2]; 
							m_selector = m_literals[2]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*227*/case 227: 
							// implements: m_selector = m_literals[3]; 
							m_selector = m_literals[3]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*228*/case 228: 
							// implements: m_selector = m_literals[4]; 
							m_selector = m_literals[4]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*229*/case 229: 
							// implements: m_selector = m_literals[5]; 
							m_selector = m_literals[5]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*230*/case 230: 
							// implements: m_selector = m_literals[6]; 
							m_selector = m_literals[6]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*231*/case 231: 
							// implements: m_selector = m_literals[7]; 
							m_selector = m_literals[7]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*232*/case 232: 
							// implements: m_selector = m_literals[8]; 
							m_selector = m_literals[8]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*233*/case 233: 
							// implements: m_selector = m_literals[9]; 
							m_selector = m_literals[9]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*234*/case 234: 
							// implements: m_selector = m_literals[10]; 
							m_selector = m_literals[10]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*235*/case 235: 
							// implements: m_selector = m_literals[11]; 
							m_selector = m_literals[11]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*236*/case 236: 
							// implements: m_selector = m_literals[12]; 
							m_selector = m_literals[12]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*237*/case 237: 
							// implements: m_selector = m_literals[13]; 
							m_selector = m_literals[13]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*238*/case 238: 
							// implements: m_selector = m_literals[14]; 
							m_selector = m_literals[14]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*239*/case 239: // m_selector = m_literals[15]; 
							m_selector = m_literals[15]; 
							m_argCount = 1; 
							SendSelector(); 
							break;

						/*240*/case 240: 
							// implements: m_selector = m_literals[0]; 
							m_selector = m_literals[0]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*241*/case 241: 
							// implements: m_selector = m_literals[1]; 
							m_selector = m_literals[1]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*242*/case 242: 
							// implements: m_selector = m_literals[2]; 
							m_selector = m_literals[2]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*243*/case 243: 
							// implements: m_selector = m_literals[3]; 
							m_selector = m_literals[3]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*244*/case 244: 
							// implements: m_selector = m_literals[4]; 
							m_selector = m_literals[4]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*245*/case 245: 
							// implements: m_selector = m_literals[5]; 
							m_selector = m_literals[5]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*246*/case 246: 
							// implements: m_selector = m_literals[6]; 
							m_selector = m_literals[6]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*247*/case 247: 
							// implements: m_selector = m_literals[7]; 
							m_selector = m_literals[7]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*248*/case 248: 
							// implements: m_selector = m_literals[8]; 
							m_selector = m_literals[8]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*249*/case 249: 
							// implements: m_selector = m_literals[9]; 
							m_selector = m_literals[9]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*250*/case 250: 
							// implements: m_selector = m_literals[10]; 
							m_selector = m_literals[10]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*251*/case 251: 
							// implements: m_selector = m_literals[11]; 
							m_selector = m_literals[11]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*252*/case 252: 
							// implements: m_selector = m_literals[12]; 
							m_selector = m_literals[12]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*253*/case 253: 
							// implements: m_selector = m_literals[13]; 
							m_selector = m_literals[13]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*254*/case 254: 
							// implements: m_selector = m_literals[14]; 
							m_selector = m_literals[14]; 
							m_argCount = 2; 
							SendSelector(); 
							break;

						/*255*/case 255: 
							// implements: m_selector = m_literals[15]; 
							m_selector = m_literals[15]; 
							m_argCount = 2; 
							SendSelector(); 
							break;
						}
					}
				catch (Exception e)
					{
					// Any exception, including a failed lookup or a wrong block argument count,
					// halts the process before it is reported; the stack and ip stay as they were
					// when it failed.
					byte b = m_byteCodes[m_ip];
					m_activeContext = null;
					Vm.RaiseProcessException(this, e);
					};
				};
			// True means the process finished or was halted; false means the slice of count
			// bytecodes ran out with work still left.
			return m_activeContext == null;
			}
		}//class
	}//namespace
