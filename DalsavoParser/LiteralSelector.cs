using System.Collections;

namespace DalsavoParser
{
	/// <summary>
	/// The selector of a message send. Codes 176 to 206 are the special selectors, sent by their
	/// own byte; 208 and up name a literal frame slot, 208 + index under 224, else 1280 + index.
	/// </summary>
	public class LiteralSelector : LeafNode
	{
		private int m_literalIndex;

		public LiteralSelector(Dalsavo.VSymbol selector, int code) : base(selector, code)
		{
			m_literalIndex = code < 256 ? code - 208 : code % 256;
		}

		public void EmitSend(CodeStack stack, int nArgs, ArrayList bytecodes)
		{
			EmitSend(stack, nArgs, bytecodes, false);
		}

		/// <summary>
		/// Takes the arguments off the stack model; the receiver's slot holds the answer. The
		/// shortest form the VM reads is chosen, and SizeOfSend must count the same bytes.
		/// </summary>
		public void EmitSend(CodeStack stack, int nArgs, ArrayList bytecodes, bool isSuper)
		{
			stack.Pop(nArgs);
			if (!isSuper && m_code < 208)
				bytecodes.Add(m_code);
			else if (!isSuper && m_code < 224 && nArgs <= 2)
				bytecodes.Add(m_code + 16 * nArgs);
			else if (m_literalIndex <= 31 && nArgs <= 7)
			{
				bytecodes.Add(isSuper ? 133 : 131);
				bytecodes.Add(nArgs << 5 | m_literalIndex);
			}
			else if (!isSuper && m_literalIndex <= 63 && nArgs <= 3)
			{
				bytecodes.Add(134);
				bytecodes.Add(nArgs << 6 | m_literalIndex);
			}
			else
			{
				bytecodes.Add(132);
				bytecodes.Add((isSuper ? 32 : 0) + nArgs);
				bytecodes.Add(m_literalIndex);
			}
		}

		/// <summary>
		/// A super send has no special form, so a special selector sent to super takes its
		/// literal frame slot here, before EmitSend reads it.
		/// </summary>
		public int SizeOfSend(CompilerUtil aCompilerUtil, int nArgs, bool isSuper)
		{
			if (isSuper && m_code < 208)
				m_literalIndex = aCompilerUtil.AddLiteralToLiteralFrame(m_key);
			if (!isSuper && (m_code < 208 || m_code < 224 && nArgs <= 2))
				return 1;
			if (m_literalIndex <= 31 && nArgs <= 7 || !isSuper && m_literalIndex <= 63 && nArgs <= 3)
				return 2;
			return 3;
		}
	}
}
