using Dalsavo;
using Kernel;
using System.Collections;

namespace DalsavoParser
{
	public class Block : ParseNode, IAbstractNode
	{
		private ParseNode[] arguments;
		private Literal argCountLiteral;
		private LiteralSelector blockCopySelector;
		private bool returns;
		private int byteSize;
		private ParseNode[] statements;
		
		public Block(ParseNode[] argNodes, ParseNode[] statements, bool returns)
		{
			arguments = argNodes;
			this.returns = returns;
			// An empty block answers nil, so its one statement is the nil node.
			this.statements = statements.Length == 0 ? new ParseNode[] { s_nilNode } : statements;
		}

		public override bool IsEmpty()
		{
			// Emptiness here means having no arguments, whatever the statements are.
			return arguments.Length == 0;
		}

		public void EmitLeadingStatements(CodeStack stack, ArrayList bytecodes) {
			int stop = statements.Length - 1;
			// With zero or one statement there is nothing before the final statement, so nothing
			// is emitted here. Callers handle the final statement themselves.
			if(stop < 1) return;

			for(int i = 0;i < stop;i++) {
				statements[i].EmitForEffect(stack, bytecodes);
			}
		}

		public override void EmitForEffect(CodeStack stack, ArrayList bytecodes)
		{
		}

		/// <summary>
		/// A block literal whose value is not used emits nothing, so it takes no bytes.
		/// </summary>
		public override int SizeForEffect(CompilerUtil aCompilerUtil)
		{
			return 0;
		}

		public override void EmitStatement(CodeStack stack, ArrayList bytecodes)
		{
			if(IsReturnNode()) {
				EmitMethodBody(stack, bytecodes);
				stack.Pop(1);
			} else {
				EmitLeadingStatements(stack, bytecodes);
				statements[statements.Length - 1].EmitForEffect(stack, bytecodes);
			}
		}

		public override void EmitMethodBody(CodeStack stack, ArrayList bytecodes)
		{
			EmitLeadingStatements(stack, bytecodes);
			statements[statements.Length - 1].EmitForValue(stack, bytecodes);
		}

		/// <summary>
		/// Emission follows the same layout SizeForValue counted: byte 137, the argument count, the
		/// blockCopy: send, the body length, the argument stores, the body, then byte 125 only for
		/// a block that does not return.
		/// </summary>
		public override void EmitForValue(CodeStack stack, ArrayList bytecodes)
		{
			bytecodes.Add((byte)137);
			stack.Push(this);
			argCountLiteral.EmitForValue(stack, bytecodes);
			blockCopySelector.EmitSend(stack, 1, bytecodes);
			EmitLongJump(byteSize, 164, bytecodes);
			
			stack.Push(arguments.Length);
			
			// Arguments are stored last first, in the reverse of their declared order.
			for(int i = arguments.Length - 1;i >= 0;i--) {
				arguments[i].EmitStorePop(stack, bytecodes);
			}
			
			EmitMethodBody(stack, bytecodes);
			
			if(!returns) bytecodes.Add((byte)125);

			stack.Pop(1);
		}

		public override void RegisterLiterals(CompilerUtil aCompilerUtil)
		{
			foreach(ParseNode node in arguments) {
				node.RegisterLiterals(aCompilerUtil);
			}
			foreach(ParseNode node in statements) {
				node.RegisterLiterals(aCompilerUtil);
			}
		}

		/// <summary>
		/// An empty body is replaced by a single self node, so later code can always index the last
		/// statement.
		/// </summary>
		private void EnsureStatements()
		{
			if(statements.Length == 0) {
				statements = new ParseNode[1];
				statements[0] = ParseNode.s_selfNode;
			}
		}

		public override ParseNode GetReceiver() {
			return arguments[0];
		}

		public ParseNode[] GetArguments() {
			return arguments;
		}

		public ParseNode[] GetStatements() {
			return statements;
		}
		
		public override bool IsBlockOf(ParseNode aNode)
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

		public override void Cleanup()
		{
			// The returns flag makes this run at most once, so the last statement is never wrapped
			// in a return node twice.
			if(returns) return;
			returns = true;
			EnsureStatements();
			this.statements[statements.Length - 1] = 
				this.statements[statements.Length - 1].AsReturnNode();
		}

		public override bool IsReturnNode()
		{
			return returns;
		}
		public override void Optimize()
		{
			EnsureStatements();
			if (!returns)
			{
				// The comparison is by reference. Self is appended only when it is not already
				// last, so repeated calls never add it twice.
				if((object)statements[statements.Length - 1] != (object)ParseNode.s_selfNode)
				{
					ParseNode[] s = new ParseNode[statements.Length + 1];
					for(int i = 0; i < statements.Length; i++)
					{
						s[i] = statements[i];
					}
					s[statements.Length] = ParseNode.s_selfNode;
					statements = s;
				}
				Cleanup();
			}
		}
		
		public override void AllocateTemps(CompilerUtil aCompilerUtil) 
		{
			if(blockCopySelector != null) blockCopySelector.AllocateTemps(aCompilerUtil);
			if(argCountLiteral != null) argCountLiteral.AllocateTemps(aCompilerUtil);
			foreach(ParseNode node in arguments) {
				node.AllocateTemps(aCompilerUtil);
			}
			foreach(ParseNode node in statements) {
				node.AllocateTemps(aCompilerUtil);
			}
		}
		
		/// <summary>
		/// This must count exactly the statements EmitLeadingStatements emits, which is all but the
		/// last. With three statements it sums the sizes of the first two.
		/// </summary>
		public int SizeOfLeadingStatements(CompilerUtil aCompilerUtil)
		{
			int stop, i, size;
			
			stop = statements.Length - 1;
			
			if(stop < 1) return 0;

			size = 0;
			
			for(i = 0;i < stop;i++) {
				size = size + statements[i].SizeForEffect(aCompilerUtil);
			}

			return size;
		}

		public override int SizeForStatement(CompilerUtil aCompilerUtil)
		{
			if(returns) {
				return SizeForMethodBody(aCompilerUtil);
			} else {
				return SizeOfLeadingStatements(aCompilerUtil) + 
					statements[statements.Length - 1].SizeForEffect(aCompilerUtil);
			}
		}

		public override int SizeForMethodBody(CompilerUtil aCompilerUtil)
		{
			return (SizeOfLeadingStatements(aCompilerUtil) + 
				statements[statements.Length - 1].SizeForValue(aCompilerUtil));
		}

		public override int SizeForValue(CompilerUtil aCompilerUtil)
		{
			int byteSize;
			
			argCountLiteral = aCompilerUtil.CreateLiteral(new Dalsavo.VInteger(arguments.Length), false);
			blockCopySelector = aCompilerUtil.CreateLiteralSelector(Vm.InternSymbol("blockCopy:"));
			
			// byteSize is the body size plus, for a block that does not return, one byte for the
			// trailing pop. It is stored in this.byteSize for EmitForValue to emit later.
			// SizeForValue must therefore run before EmitForValue, which also relies on argCountLiteral and
			// blockCopySelector being set here.
			byteSize = SizeForMethodBody(aCompilerUtil)
						+(returns ? 0 : 1);  // add one for byte code to pop the result of the block (won't be executed of course except if the block is sent value)		
			
			foreach(ParseNode node in arguments) {
				byteSize += node.SizeOfStorePop(aCompilerUtil);
			}
			
			this.byteSize = byteSize;
			// The total is 1 leading byte, the argument-count literal, the blockCopy: send, 2
			// bytes for the encoded body length, then the body. It must match what EmitForValue
			// emits byte for byte.
			return (
				1 + 
				this.argCountLiteral.SizeForValue(aCompilerUtil)+
				this.blockCopySelector.SizeOfSend(aCompilerUtil, 1, false) + 
				2+byteSize);
		}
		
		/// <summary>
		/// The node is wrapped as the single statement of a block with no arguments that does not
		/// return.
		/// </summary>
		public static Block NullBlock(ParseNode aNode) {
			ParseNode[] args = new ParseNode[0];
			ParseNode[] stmts = new ParseNode[1];
			stmts[0] = aNode;

			return new Block(args, stmts, false);
		}
	}
	
	public class Cascade : ParseNode
	{
		private ParseNode[] messages;
		private ParseNode receiver;

		public Cascade(ParseNode receiver, ParseNode[] messages)
		{
			this.receiver = receiver;
			this.messages = messages;
		}
		
		public override void EmitForValue(CodeStack stack, ArrayList bytecodes)
		{
			receiver.EmitForValue(stack, bytecodes);
			
			// Each message but the last has its result popped. Only the last message's result
			// stays as the value of the cascade.
			for(int i = 0;i < messages.Length - 1;i++) {
				bytecodes.Add((byte)136);
				stack.Push(this);
				messages[i].EmitForValue(stack, bytecodes);
				stack.Pop();
				EmitPop(stack, bytecodes);
			}

			messages[messages.Length - 1].EmitForValue(stack, bytecodes);
		}

		public override void RegisterLiterals(CompilerUtil aCompilerUtil)
		{
			receiver.RegisterLiterals(aCompilerUtil);
			foreach(ParseNode node in messages) {
				node.RegisterLiterals(aCompilerUtil);
			}
		}
		public ParseNode Receiver() {
			return receiver;
		}

		public override void AllocateTemps(CompilerUtil aCompilerUtil)
		{
			receiver.AllocateTemps(aCompilerUtil);
			foreach(ParseNode node in messages) {
				node.AllocateTemps(aCompilerUtil);
			}
		}

		public override int SizeForValue(CompilerUtil aCompilerUtil)
		{
			int size;
			
			// Each message except the last adds two bytes beyond its own size. This must stay in
			// step with the 136 byte and the pop that EmitForValue emits for each intermediate
			// message.
			size = receiver.SizeForValue(aCompilerUtil) + ((messages.Length - 1) * 2);
			
			foreach(ParseNode node in messages) {
				size = size + node.SizeForValue(aCompilerUtil);
			}
			
			return size;
		}
	}

	internal class EmptyNode : ParseNode
	{
		public EmptyNode()
		{
		}
		public override void EmitForEffect(CodeStack stack, ArrayList bytecodes)
		{
		}
		public override void EmitForValue(CodeStack stack, ArrayList bytecodes)
		{
		}
	}
}
