/*
 * Base class of the AST nodes. Its defaults answer false to every type question, nil for values,
 * and nothing for emitting and sizing, so subclasses override only what they use. It also provides
 * shared bytecode helpers for jumps, pops and returns. Each helper is paired with a size method
 * that counts the bytes the helper writes, so code can be sized before it is emitted. Emitting for
 * effect defaults to emitting for value followed by a pop.
 */
using System;

using Dalsavo;

namespace DalsavoParser
{
	public abstract class ParseNode : BaseAST, IAbstractNode
	{
        /// <summary>
        /// These pseudo-variable nodes are static, so all nodes share them.
        /// </summary>
        protected static TempVar s_selfNode;

        protected static TempVar s_superNode;
		
		protected static TempVar s_nilNode;
		
        protected static TempVar s_trueNode;
		
        protected static TempVar s_falseNode;
		
        protected static TempVar s_contextNode;
		
        protected String m_name;

        protected int m_position;

		public ParseNode()
		{
		}

		/// <summary>
		/// The tree-building initialize hooks do nothing; a node's state comes only from its
		/// constructor.
		/// </summary>
		public override void initialize(int t, string txt)
		{
		}

		public override void initialize(AST t)
		{
		}
		
		public override void initialize(Token tok)
		{
		}

		public virtual VOop AsObject()
		{
			return Kernel.Vm.NilObject();
		}
		
		public virtual ReturnNode AsReturnNode()
		{
			return new ReturnNode(this);
		}

		public virtual bool IsReturnNode()
		{
			return false;
		}

        public virtual bool IsCascadeMessage()
		{
			return false;
		}

        /// <summary>
        /// Returning the node itself means that, in MakeCascade, a first element that is not a
        /// cascade message becomes the cascade receiver.
        /// </summary>
        public virtual IAbstractNode PrepareForCascade()
		{
			return this;
		}

        /// <summary>
        /// The condition value is always popped from the stack tracker. A distance of 0 emits just
        /// a pop. A false test with distance 1 to 8 takes one byte, 151 + dist, so distance 3 gives
        /// 154. Other distances use the two-byte long form: 172 when jumping on false, 168 when
        /// jumping on true.
        /// </summary>
        public void EmitJumpIf(bool condition, int dist, CodeStack stack, System.Collections.ArrayList bytecodes)
		{
			stack.Pop(1);
			if (dist == 0)
				EmitPop(stack, bytecodes);
			else if (!condition)
			{
				switch (dist)
				{
					
					case 0: 
					case 1: 
						bytecodes.Add((byte)152);
						return ;
					
					
					case 2: 
						bytecodes.Add((byte)153);
						return ;
					
					
					case 3: 
						bytecodes.Add((byte)154);
						return ;
					
					
					case 4: 
						bytecodes.Add((byte)155);
						return ;
					
					
					case 5: 
						bytecodes.Add((byte)156);
						return ;
					
					
					case 6: 
						bytecodes.Add((byte)157);
						return ;
					
					
					case 7: 
						bytecodes.Add((byte)158);
						return ;
					
					
					case 8: 
						bytecodes.Add((byte)159);
						return ;
					}
				
				EmitLongJump(dist, 172, bytecodes);
			}
			else
				EmitLongJump(dist, 168, bytecodes);
		}

		/// <summary>
		/// The tracker pop and EmitPop are paired because EmitPop itself does not touch the stack.
		/// </summary>
		public virtual void EmitForEffect(CodeStack stack, System.Collections.ArrayList bytecodes)
		{
		    EmitForValue(stack, bytecodes);
			stack.Pop();
			EmitPop(stack, bytecodes);
		}

		public virtual void EmitStatement(CodeStack stack, System.Collections.ArrayList bytecodes)
		{
			EmitForEffect(stack, bytecodes);
		}

        public virtual void EmitMethodBody(CodeStack stack, System.Collections.ArrayList bytecodes)
		{
            EmitForValue(stack, bytecodes);
		}

		public virtual void EmitReturnValue(CodeStack stack, System.Collections.ArrayList bytecodes)
		{
			EmitForValue(stack, bytecodes);
			// Opcode 124 follows the value; SizeForReturn counts it as the one extra byte.
			bytecodes.Add((byte)124);
		}

		public virtual void EmitForValue(CodeStack stack, System.Collections.ArrayList bytecodes)
		{
		}

		/// <summary>
		/// A distance of 0 emits nothing. A distance of 1 to 8 emits the single byte 143 + dist.
		/// Any other distance, including a negative one, uses the two-byte form based on 164.
		/// SizeOfJump gives the matching 0, 1 or 2.
		/// </summary>
		public void EmitJump(int dist, System.Collections.ArrayList bytecodes)
		{
			switch (dist)
			{

				case 0: 
					break;


				case 1: 
					bytecodes.Add((byte)144);
					break;


				case 2: 
					bytecodes.Add((byte)145);
					break;


				case 3: 
					bytecodes.Add((byte)146);
					break;


				case 4: 
					bytecodes.Add((byte)147);
					break;


				case 5: 
					bytecodes.Add((byte)148);
					break;


				case 6: 
					bytecodes.Add((byte)149);
					break;


				case 7: 
					bytecodes.Add((byte)150);
					break;


				case 8: 
					bytecodes.Add((byte)151);
					break;


				default: 
					EmitLongJump(dist, 164, bytecodes);
					break;
			}
		}

		public virtual void EmitBeforeStore(CodeStack stack, System.Collections.ArrayList bytecodes)
		{
		}

		public virtual void EmitExtended(int code, System.Collections.ArrayList bytecodes)
		{
		}

		/// <summary>
		/// The first byte is longcode plus distance / 256, and the second byte is distance % 256. A
		/// negative distance is moved up by 1024 and takes longcode - 4. For example, -10 with 164
		/// gives 163, 246, and 300 gives 165, 44. Distances above 1023 are reduced by one. A
		/// backward distance beyond 1024 stays negative and is reported through Kernel.Vm.Error.
		/// </summary>
		public virtual void EmitLongJump(int dist, int longcode, System.Collections.ArrayList bytecodes)
		{
            int highbits = longcode;
			int distance = dist;
			if (distance < 0)
			{
				distance += 1024;
				highbits -= 4;
			}
			else if (distance > 1023)
				-- distance;
			if (distance < 0)
				Kernel.Vm.Error("A block compiles more than 1K bytes of code");
            bytecodes.Add(distance / 256 + highbits);
			bytecodes.Add(distance % 256);
		}

		public void EmitOp(int op, System.Collections.ArrayList bytecodes)
		{
			// Adds an int rather than a byte; MethodNode.Compile converts both kinds.
			bytecodes.Add(op);
		}

        public virtual void EmitStore(CodeStack stack, System.Collections.ArrayList bytecodes)
		{
		}

		public virtual void EmitStorePop(CodeStack stack, System.Collections.ArrayList bytecodes)
		{
		}

		public virtual void RegisterLiterals(CompilerUtil aCompilerUtil)
		{
		}

		public virtual ParseNode GetReceiver()
		{
			return null;
		}

		public virtual bool IsBlockNode()
		{
			return false;
		}

		public virtual bool IsAssignment()
		{
			return false;
		}

		public virtual bool IsMessageNode()
		{
			return false;
		}

		public virtual bool IsVariableNode()
		{
			return false;
		}

		public virtual bool IsSameAs(ParseNode aNode)
		{
			return false;
		}

		public virtual bool IsLiteralNode()
		{
			return false;
		}

		public virtual bool IsSelfNode()
		{
            return false;
		}

		public virtual bool IsSuperNode()
		{
			return false;
		}
		
		public virtual bool IsNilNode()
		{
			return false;
		}

		/// <summary>
		/// True for a block whose one statement is just aNode.
		/// </summary>
		public virtual bool IsBlockOf(ParseNode aNode)
		{
			return false;
		}

		/// <summary>
		/// True for a node that can stand as an inlined block: a block without arguments.
		/// </summary>
		public virtual bool IsEmpty()
		{
			return false;
		}

		public virtual int NumberOfArguments()
		{
			return 0;
		}

		public virtual bool IsTrueNode()
		{
			return false;
		}
		
		public virtual bool IsFalseNode()
		{
			return false;
		}
		
		public virtual bool IsThisContextNode()
		{
			return false;
		}

		public virtual bool IsTempNode()
		{
			return false;
		}

		public virtual bool IsArgumentNode()
		{
			return false;
		}

		public virtual bool IsSpecialLiteral()
		{
			return false;
		}

		public virtual VOop LiteralValue()
		{
			return Kernel.Vm.NilObject();
		}

		public virtual VOop ConstantValue()
		{
			return Kernel.Vm.NilObject();
		}

		public virtual void MarkReferenced()
		{
		}

		public virtual void MarkAssigned()
		{
		}

		public virtual int GetIndex()
		{
			return 0;
		}

		public int GetPosition()
		{
			return m_position;
		}

		public void EmitPop(CodeStack stack, System.Collections.ArrayList bytecodes)
		{
			bytecodes.Add((byte)135);
		}

		public virtual void Optimize()
		{
		}

		public virtual void Cleanup()
		{
		}

		/// <summary>
		/// Install and Remove only forward to Optimize and Cleanup.
		/// </summary>
		public void Install()
		{
			Optimize();
		}

		public void Remove()
		{
			Cleanup();
		}
		
		public virtual void AllocateTemps(CompilerUtil aCompilerUtil)
		{
		}

		/// <summary>
		/// Mirrors EmitJumpIf: 1 byte for a pop, 2 bytes for any true jump, and for a false jump 1
		/// byte at distances 1 to 8, otherwise 2.
		/// </summary>
		public int SizeOfJumpIf(bool condition, int dist)
		{
			if (dist == 0)
				return 1;
			else if (condition)
				return 2;
			else
			{
				switch (dist)
				{

					case 1: 
					case 2: 
					case 3: 
					case 4: 
					case 5: 
					case 6: 
					case 7: 
					case 8: 
						return 1;
					}
				return 2;
			}
		}

		public virtual int SizeForEffect(CompilerUtil aCompilerUtil)
		{
			// The extra byte is the pop written by the default EmitForEffect.
			return SizeForValue(aCompilerUtil) + 1;
		}
		public virtual int SizeForStatement(CompilerUtil aCompilerUtil)
		{
			return SizeForEffect(aCompilerUtil);
		}
		public virtual int SizeForMethodBody(CompilerUtil aCompilerUtil)
		{
			return SizeForValue(aCompilerUtil);
		}
		public virtual int SizeForReturn(CompilerUtil aCompilerUtil)
		{
			return SizeForValue(aCompilerUtil) + 1;
		}
		public virtual int SizeOfStore(CompilerUtil aCompilerUtil)
		{
			return 0;
		}
		public virtual int SizeOfStorePop(CompilerUtil aCompilerUtil)
		{
			return 0;
		}
		public virtual int SizeForValue(CompilerUtil aCompilerUtil)
		{
			return 0;
		}

		public int SizeOfJump(int dist)
		{
			switch (dist)
			{

				case 0: 
					return 0;

				case 1: 
				case 2: 
				case 3: 
				case 4: 
				case 5: 
				case 6: 
				case 7: 
				case 8: 
					return 1;

				default: 
					return 2;
			}
		}

		/// <summary>
		/// The base implementation discards the value.
		/// </summary>
		public virtual void SetValue(VOop ignored)
		{
		}
	}
}
