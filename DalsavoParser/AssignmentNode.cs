/*
 * Turns an assignment into bytecode. The variable emits its own setup first, then the value
 * expression is pushed, then the variable stores it. When the assignment is a statement, the store
 * also pops the value. When the assignment is used as an expression, the value is left on the
 * stack. The size methods add the value's size to the size of the matching store.
 */
using System.Collections;

using Dalsavo;

namespace DalsavoParser
{
	/// <summary> Title: AssignmentNode<p>
	/// 
	/// Description: Abstract syntax tree node that represents a variable assignment.</p>
	/// 
	/// </summary>
	public class AssignmentNode : ParseNode
	{
		private CompilerUtil m_encoder;
		
		private ParseNode m_value;
		
		private TempVar m_variable;
		
		public AssignmentNode(TempVar variable, ParseNode val, CompilerUtil encoder)
		{
			m_variable = variable;
			m_value = val;
			m_encoder = encoder;
		}
		
		public override void EmitForEffect(CodeStack stack, System.Collections.ArrayList bytecodes)
		{
			// This order matters: the value must land on the stack after the variable's setup
			// code, so that the store that follows consumes it.
			m_variable.EmitBeforeStore(stack, bytecodes);
			m_value.EmitForValue(stack, bytecodes);
			m_variable.EmitStorePop(stack, bytecodes);
		}
		
		public override void EmitForValue(CodeStack stack, System.Collections.ArrayList bytecodes)
		{
			m_variable.EmitBeforeStore(stack, bytecodes);
			m_value.EmitForValue(stack, bytecodes);
			// Uses a plain store instead of a store-pop so the assigned value stays on the stack
			// for the enclosing expression.
			m_variable.EmitStore(stack, bytecodes);
		}
		
		public override void RegisterLiterals(CompilerUtil aCompilerUtil)
		{
			// Only the value side can carry literals or temporaries, so only it is visited here
			// and in AllocateTemps.
			m_value.RegisterLiterals(aCompilerUtil);
		}
		
		public override bool IsAssignment()
		{
			return true;
		}
		
		public override void AllocateTemps(CompilerUtil aCompilerUtil)
		{
			m_value.AllocateTemps(aCompilerUtil);
		}
		
		public override int SizeForEffect(CompilerUtil aCompilerUtil)
		{
			return m_value.SizeForValue(aCompilerUtil) + m_variable.SizeOfStorePop(aCompilerUtil);
		}
		
        public override int SizeForValue(CompilerUtil aCompilerUtil)
		{
			return m_value.SizeForValue(aCompilerUtil) + m_variable.SizeOfStore(aCompilerUtil);
		}
	}
}
