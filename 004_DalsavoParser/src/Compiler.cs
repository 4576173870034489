using Dalsavo;
using Kernel;
using System.Collections;

namespace DalsavoParser
{
	public class Block : AbstractNode, IAbstractNode
	{
		private AbstractNode[] arguments;
		private Literal literal;
		private LiteralSelector code;
		private bool returns;
		private int byteSize;
		private AbstractNode[] statements;
		
		public Block(AbstractNode[] argNodes, AbstractNode[] statements, bool returns)
		{
			arguments = argNodes;
			this.returns = returns;
			this.statements = statements;
		}

		public override bool IsEmpty()
		{
			// Emptiness here means having no arguments, whatever the statements are.
			return arguments.Length == 0;
		}

		public void LiteralBytecodes(CodeStack stack, ArrayList bytecodes) {
			int stop = statements.Length - 1;
			// With zero or one statement there is nothing before the final statement, so nothing
			// is emitted here. Callers handle the final statement themselves.
			if(stop < 1) return;

			for(int i = 0;i < stop;i++) {
				statements[i].Bytecodes(stack, bytecodes);
			}
		}

		public override void Bytecodes(CodeStack stack, ArrayList bytecodes)
		{
		}

		public override void InlineBytecodes(CodeStack stack, ArrayList bytecodes)
		{
			if(IsReturnSelf()) {
				BlockFullBytecodes(stack, bytecodes);
				stack.Pop(1);
			} else {
				LiteralBytecodes(stack, bytecodes);
				statements[statements.Length - 1].Bytecodes(stack, bytecodes);
			}
		}

		public override void BlockFullBytecodes(CodeStack stack, ArrayList bytecodes)
		{
			LiteralBytecodes(stack, bytecodes);
			statements[statements.Length - 1].BlockBytecodes(stack, bytecodes);
		}

		/// <summary>
		/// Emission follows the same layout BlockSize counted: byte 137, the argument count, the
		/// blockCopy: send, the body length, the argument stores, the body, then byte 125 only for
		/// a block that does not return.
		/// </summary>
		public override void BlockBytecodes(CodeStack stack, ArrayList bytecodes)
		{
			bytecodes.Add((byte)137);
			stack.Push(this);
			literal.BlockBytecodes(stack, bytecodes);
			code.Bytecodes(stack, 1, bytecodes);
			BlockBytes(byteSize, 164, bytecodes);
			
			stack.Push(arguments.Length);
			
			// Arguments are stored last first, in the reverse of their declared order.
			for(int i = arguments.Length - 1;i >= 0;i--) {
				arguments[i].ReceiverBytecodes(stack, bytecodes);
			}
			
			BlockFullBytecodes(stack, bytecodes);
			
			if(!returns) bytecodes.Add((byte)125);

			stack.Pop(1);
		}

		public override void Gather(CompilerUtil aCompilerUtil)
		{
			foreach(AbstractNode node in arguments) {
				node.Gather(aCompilerUtil);
			}
			foreach(AbstractNode node in statements) {
				node.Gather(aCompilerUtil);
			}
		}

		/// <summary>
		/// An empty body is replaced by a single self node, so later code can always index the last
		/// statement.
		/// </summary>
		private void EnsureStatements()
		{
			if(statements.Length == 0) {
				statements = new AbstractNode[1];
				statements[0] = AbstractNode.selfNode;
			}
		}

		public override AbstractNode GetReceiver() {
			return arguments[0];
		}

		public AbstractNode[] GetArguments() {
			return arguments;
		}

		public AbstractNode[] GetStatements() {
			return statements;
		}
		
		public override bool IsNilNode(AbstractNode aNode)
		{
			if (returns) {
				return false;
			}
			// This is true only for a non-returning block whose sole statement is that exact node
			// instance.
			return (statements.Length == 1 && (object)statements[0] == (object)aNode);
		}

		public override int NumberOfArguments()
		{
			return arguments.Length;
		}

		public override void OptimizeIfTrue()
		{
			// The returns flag makes this run at most once, so the last statement is never wrapped
			// in a return node twice.
			if(returns) return;
			returns = true;
			EnsureStatements();
			this.statements[statements.Length - 1] = 
				this.statements[statements.Length - 1].ReturnNode();
		}

		public override bool IsReturnSelf()
		{
			return returns;
		}
		public override void OptimizeAddSelfReturn()
		{
			EnsureStatements();
			if (!returns)
			{
				// The comparison is by reference. Self is appended only when it is not already
				// last, so repeated calls never add it twice.
				if((object)statements[statements.Length - 1] != (object)AbstractNode.selfNode)
				{
					AbstractNode[] s = new AbstractNode[statements.Length + 1];
					for(int i = 0; i < statements.Length; i++)
					{
						s[i] = statements[i];
					}
					s[statements.Length] = AbstractNode.selfNode;
					statements = s;
				}
				OptimizeIfTrue();
			}
		}
		
		public override void CollectLiterals(CompilerUtil aCompilerUtil) 
		{
			if(code != null) code.CollectLiterals(aCompilerUtil);
			if(literal != null) literal.CollectLiterals(aCompilerUtil);
			foreach(AbstractNode node in arguments) {
				node.CollectLiterals(aCompilerUtil);
			}
			foreach(AbstractNode node in statements) {
				node.CollectLiterals(aCompilerUtil);
			}
		}
		
		/// <summary>
		/// This must count exactly the statements LiteralBytecodes emits, which is all but the
		/// last. With three statements it sums the sizes of the first two.
		/// </summary>
		public int LiteralSize(CompilerUtil aCompilerUtil)
		{
			int stop, i, size;
			
			stop = statements.Length - 1;
			
			if(stop < 1) return 0;

			size = 0;
			
			for(i = 0;i < stop;i++) {
				size = size + statements[i].ByteCodeSize(aCompilerUtil);
			}

			return size;
		}

		public override int InlineSize(CompilerUtil aCompilerUtil)
		{
			if(returns) {
				return BlockFullSize(aCompilerUtil);
			} else {
				return LiteralSize(aCompilerUtil) + 
					statements[statements.Length - 1].ByteCodeSize(aCompilerUtil);
			}
		}

		public override int BlockFullSize(CompilerUtil aCompilerUtil)
		{
			return (LiteralSize(aCompilerUtil) + 
				statements[statements.Length - 1].BlockSize(aCompilerUtil));
		}

		public override int BlockSize(CompilerUtil aCompilerUtil)
		{
			ArrayList args;
			int byteSize;
			
			literal = aCompilerUtil.CreateLiteral(new Dalsavo.VInteger(arguments.Length), false);
			code = aCompilerUtil.CreateLiteralSelector(Vm.InternSymbol("blockCopy:"));
			
			// byteSize is the body size plus, for a block that does not return, one byte for the
			// trailing pop. It is stored in this.byteSize for BlockBytecodes to emit later.
			// BlockSize must therefore run before BlockBytecodes, which also relies on literal and
			// code being set here.
			byteSize = BlockFullSize(aCompilerUtil)
						+(returns ? 0 : 1);  // add one for byte code to pop the result of the block (won't be executed of course except if the block is sent value)		
			
			args = new ArrayList();
			
			foreach(AbstractNode node in arguments) {
				args.Add(node);
			}
			
			foreach(AbstractNode node in args) {
				byteSize += node.ReceiverBytesSize(aCompilerUtil);
			}
			
			this.byteSize = byteSize;
			// The total is 1 leading byte, the argument-count literal, the blockCopy: send, 2
			// bytes for the encoded body length, then the body. It must match what BlockBytecodes
			// emits byte for byte.
			return (
				1 + 
				this.literal.BlockSize(aCompilerUtil)+
				this.code.ByteCodeSize(aCompilerUtil, 1, false) + 
				2+byteSize);
		}
		
		/// <summary>
		/// The node is wrapped as the single statement of a block with no arguments that does not
		/// return.
		/// </summary>
		public static Block NullBlock(AbstractNode aNode) {
			AbstractNode[] args = new AbstractNode[0];
			AbstractNode[] stmts = new AbstractNode[1];
			stmts[0] = aNode;

			return new Block(args, stmts, false);
		}
	}
	
	public class Cascade : AbstractNode
	{
		private AbstractNode[] messages;
		private AbstractNode receiver;

		public Cascade(AbstractNode receiver, AbstractNode[] messages)
		{
			this.receiver = receiver;
			this.messages = messages;
		}
		
		public override void BlockBytecodes(CodeStack stack, ArrayList bytecodes)
		{
			receiver.BlockBytecodes(stack, bytecodes);
			
			// Each message but the last has its result popped. Only the last message's result
			// stays as the value of the cascade.
			for(int i = 0;i < messages.Length - 1;i++) {
				bytecodes.Add((byte)136);
				stack.Push(this);
				messages[i].BlockBytecodes(stack, bytecodes);
				stack.Pop();
				PopBytecodes(stack, bytecodes);
			}

			messages[messages.Length - 1].BlockBytecodes(stack, bytecodes);
		}

		public override void Gather(CompilerUtil aCompilerUtil)
		{
			receiver.Gather(aCompilerUtil);
			foreach(AbstractNode node in messages) {
				node.Gather(aCompilerUtil);
			}
		}
		public AbstractNode Receiver() {
			return receiver;
		}

		public override void CollectLiterals(CompilerUtil aCompilerUtil)
		{
			receiver.CollectLiterals(aCompilerUtil);
			foreach(AbstractNode node in messages) {
				node.CollectLiterals(aCompilerUtil);
			}
		}

		public override int BlockSize(CompilerUtil aCompilerUtil)
		{
			int size;
			
			// Each message except the last adds two bytes beyond its own size. This must stay in
			// step with the 136 byte and the pop that BlockBytecodes emits for each intermediate
			// message.
			size = receiver.BlockSize(aCompilerUtil) + ((messages.Length - 1) * 2);
			
			foreach(AbstractNode node in messages) {
				size = size + node.BlockSize(aCompilerUtil);
			}
			
			return size;
		}
	}

	internal class EmptyNode : AbstractNode
	{
		public EmptyNode()
		{
		}
		public override void Bytecodes(CodeStack stack, ArrayList bytecodes)
		{
		}
		public override void BlockBytecodes(CodeStack stack, ArrayList bytecodes)
		{
		}
	}
}
