using System.Collections;

namespace DalsavoParser
{
	/// <summary> Title: LeafNode<p>
	/// 
	/// Description: A node in the AST tree that represents a Literal or a Variable
	/// access of some sort.<p>
	/// 
	/// </summary>
	
    public class LeafNode : ParseNode
	{
		protected Dalsavo.VOop m_key;
		
		protected int m_code;
		
		public LeafNode(Dalsavo.VOop key, int code)
		{
			m_key = key;
			m_code = code;
		}
		
		public override Dalsavo.VOop AsObject()
		{
			return m_key;
		}
		
		public int GetCode()
		{
			return m_code;
		}
		
		/// <summary>
		/// Leaves for effect emit nothing, since a bare literal or variable has no side effect.
		/// </summary>
		public override void EmitForEffect(CodeStack stack, System.Collections.ArrayList bytecodes)
		{
		}
		
		/// <summary>
		/// Codes under 16 use byte index 0 and 16 to 31 use index 1; codes 32 to 95 map to index
		/// code/32 + 1, e.g. 70 gives index 3 and offset 6. Codes of 256 and up split into index
		/// code/256 - 1 and offset code % 256.
		/// </summary>
		public override void EmitExtended(int mode, System.Collections.ArrayList bytecodes)
		{
			int offset = 0;
			int byteIndex = 0;
			if (m_code < 256)
			{
				if (m_code < 16)
				{
					byteIndex = 0;
					offset = m_code;
				}
				else if (m_code < 32)
				{
					// 16-31
					byteIndex = 1;
					offset = m_code - 16;
				}
				else if (m_code < 96)
				{
					byteIndex = m_code / 32 + 1;
					offset = m_code % 32;
				}
				else
				{
                    Kernel.Vm.Error("Sends should be handled in LiteralSelector");
				}
			}
			else
			{
				offset = m_code % 256;
				byteIndex = m_code / 256 - 1;
			}
			
			// The operand byte holds an offset of 6 bits. Larger offsets take the three-byte form
			// 132, whose kinds are: push receiver variable 2, push literal 3, push literal variable
			// 4, store receiver variable 5, pop into receiver variable 6, pop into literal variable 7.
			if (offset <= 63)
			{
				bytecodes.Add(mode);
				bytecodes.Add(byteIndex * 64 + offset);
			}
			else
			{
				bytecodes.Add(132);
				bytecodes.Add((mode == 128 ? (byteIndex == 0 ? 2 : byteIndex + 1) : mode == 129 ? 5 : (byteIndex == 0 ? 6 : 7)) << 5);
				bytecodes.Add(offset);
			}
		}
		
		public override Dalsavo.VOop LiteralValue()
		{
			return m_key;
		}
		
		public override int SizeForEffect(CompilerUtil aCompilerUtil)
		{
			return 0;
		}
		
		/// <summary>
		/// One byte for codes under 256, two when the offset fits in 6 bits, else three.
		/// </summary>
		public override int SizeForValue(CompilerUtil aCompilerUtil)
		{
			if (m_code < 256)
				return 1;
			else if (m_code % 256 <= 63)
				return 2;
			else
				return 3;
		}
	}
}
