using System.Collections;

using Dalsavo;

namespace DalsavoParser
{
	/// <summary>
	/// ^expression: the value, then a return from the home method.
	/// </summary>
	public class ReturnNode : ParseNode
	{
		private ParseNode m_expression;

		public ReturnNode(IAbstractNode expression)
		{
			m_expression = (ParseNode)expression;
		}

		public override VOop AsObject()
		{
			return m_expression.AsObject();
		}

		public override bool IsReturnNode()
		{
			return true;
		}

		/// <summary>
		/// Nothing follows a return, so its value is never popped.
		/// </summary>
		public override void EmitForEffect(CodeStack stack, ArrayList bytecodes)
		{
			EmitForValue(stack, bytecodes);
		}

		public override void EmitForValue(CodeStack stack, ArrayList bytecodes)
		{
			m_expression.EmitReturnValue(stack, bytecodes);
		}

		public override void RegisterLiterals(CompilerUtil aCompilerUtil)
		{
			m_expression.RegisterLiterals(aCompilerUtil);
		}

		public override void AllocateTemps(CompilerUtil aCompilerUtil)
		{
			m_expression.AllocateTemps(aCompilerUtil);
		}

		public override int SizeForEffect(CompilerUtil aCompilerUtil)
		{
			return SizeForValue(aCompilerUtil);
		}

		public override int SizeForValue(CompilerUtil aCompilerUtil)
		{
			return m_expression.SizeForReturn(aCompilerUtil);
		}
	}
}
