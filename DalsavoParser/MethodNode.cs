/*
 * Holds a parsed method and produces its VCompiledMethod. Compile drives the body block through
 * passes on the shared CompilerUtil in a fixed order: register literals, allocate temps, size, and
 * emit. It reads counts from the CompilerUtil between those passes.
 */
using System;
using System.Reflection;

using Dalsavo;

namespace DalsavoParser
{
	public class MethodNode : ParseNode
	{
		private ParseNode[] m_arguments;
		private Block m_block;
		private CompilerUtil m_compilerUtil;
		private MethodBase m_primitiveMethod;
		private VSymbol m_selector;
		private ParseNode[] m_temps;
		private String m_text;

		public MethodNode(VSymbol selector, IAbstractNode[] arguments, IAbstractNode[] temps, Block aBlock, CompilerUtil aCompilerUtil, MethodBase primitiveMethod, String text)
		{
			this.m_arguments = new ParseNode[arguments.Length];
			for (int i = 0; i < m_arguments.Length; i++)
				this.m_arguments[i] = (ParseNode)arguments[i];
			m_block = aBlock;
			m_compilerUtil = aCompilerUtil;
			m_primitiveMethod = primitiveMethod;
			m_selector = selector;
			m_temps = new ParseNode[temps.Length];
			for (int k = 0; k < m_temps.Length; k++)
				m_temps[k] = (ParseNode) temps[k];
			m_text = text;
		}
		public Block GetBlock()
		{
			return m_block;
		}
		public VCompiledMethod Compile()
		{
			int parameterCount = m_arguments.Length;
			m_block.RegisterLiterals(m_compilerUtil);
			// The literal count is read right after registration. The literal array itself is read
			// after temp allocation and sizing.
			int literalCount = m_compilerUtil.Literals().Length;
			m_block.AllocateTemps(m_compilerUtil);
			// The sizing total is not kept, but the pass runs before the temp count is read and
			// before emission.
			m_block.SizeForMethodBody(m_compilerUtil);
			int tempCount = m_compilerUtil.NextTempOffset();
			VOop[] literals = m_compilerUtil.Literals();
			
			CodeStack stack = new CodeStack();
			System.Collections.ArrayList bytecodes = new System.Collections.ArrayList();
			m_block.EmitMethodBody(stack, bytecodes);
			int stackSize = stack.Size();
			
			byte[] bytes = new byte[bytecodes.Count];
			for(int i = 0; i < bytecodes.Count ; i++)
			{
			    // Emitters add both byte and int entries. An int is cast to byte and, in an
			    // unchecked context, keeps its low 8 bits. An entry of any other type stays 0.
			    if (bytecodes[i] is byte) bytes[i] = (byte) bytecodes[i];
			    if (bytecodes[i] is int) bytes[i] = (byte) (int)bytecodes[i];
			}
			return new VCompiledMethod(bytes, literals, parameterCount, tempCount, literalCount, stackSize, m_primitiveMethod, m_text);
		}
		/// <summary>
		/// Optimize and Cleanup act only on the body block.
		/// </summary>
		public override void Optimize()
		{
			m_block.Optimize();
		}
		public override void Cleanup()
		{
			m_block.Cleanup();
		}
		public VSymbol GetSelector()
		{
			return m_selector;
		}
	}
}
