/*
 * Holds a method compiled for the virtual machine: its bytecodes, literal frame, argument,
 * temporary, selector and stack counts, an optional .NET primitive and its source text. The
 * accessors hand these arrays and values out directly. Serialization writes a tag naming the
 * primitive's reflection kind, and the deserialization constructor reads the primitive back as
 * that type or sets null. IsEqualTo compares only array lengths and counts, and IsSenderOf scans
 * only the selector literals at the front of the literal frame.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

using Kernel;
using static Kernel.VmBase;

namespace Dalsavo
{
	//
	// CompiledMethod
	//
	
	[Serializable]
	public class VCompiledMethod : VObject
	{
		private byte[] m_byteCodes;
		private VOop[] m_literals;
		private int m_nArgs;
		private int m_nSelectors;
		private int m_nStack;
		private int m_nTemps;
		/// <summary>
		/// A ConstructorInfo or MethodInfo, or null when the method has no primitive.
		/// </summary>
		private MethodBase m_primitiveMethod;
		private string m_text;
		
		public VCompiledMethod(byte[] bytecodes, VOop[] literals, int nArgs,
				int nTemps, int nSelectors, int nStack,
				MethodBase primitiveMethod, string text) : base(compiledMethodClass)
		{
			m_byteCodes = bytecodes;
			m_literals = literals;
			m_nArgs = nArgs;
			m_nSelectors = nSelectors;
			m_nStack = nStack;
			m_nTemps = nTemps;
			m_primitiveMethod = primitiveMethod;
			m_text = text;
		}
		
		protected VCompiledMethod(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_byteCodes = (byte[])info.GetValue("bytecodes", typeof(byte[]));
			m_literals = (VOop[])info.GetValue("literals", typeof(VOop[]));
			m_nArgs = info.GetInt32("nArgs");
			m_nSelectors = info.GetInt32("nSelectors");
			m_nStack = info.GetInt32("nStack");
			m_nTemps = info.GetInt32("nTemps");
			string methodtyp = info.GetString("methodtyp");
			// An unknown tag, including "null", leaves no primitive.
			switch ( methodtyp ) {
			case "constructorinfo":
					m_primitiveMethod = (ConstructorInfo)info.GetValue("primitiveMethod", typeof(ConstructorInfo));
				break;

			case "methodinfo":
					m_primitiveMethod = (MethodInfo)info.GetValue("primitiveMethod", typeof(MethodInfo));
				break;

			default:
				m_primitiveMethod = null;
				break;
			}
			m_text = info.GetString("text");
		}
		
		public byte[] ByteCodes()
		{
			return m_byteCodes;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("bytecodes", m_byteCodes, typeof(byte[]));
			info.AddValue("literals", m_literals, typeof(VOop[]));
			info.AddValue("nArgs", m_nArgs);
			info.AddValue("nSelectors", m_nSelectors);
			info.AddValue("nStack", m_nStack);
			info.AddValue("nTemps", m_nTemps);
			if ( m_primitiveMethod == null ) {
				info.AddValue("methodtyp", "null");
			}
			else if ( m_primitiveMethod is ConstructorInfo ) {
				info.AddValue("methodtyp", "constructorinfo");
				info.AddValue("primitiveMethod", m_primitiveMethod, typeof(ConstructorInfo));
			}
			else if ( m_primitiveMethod is MethodInfo ) {
				info.AddValue("methodtyp", "methodinfo");
				info.AddValue("primitiveMethod", m_primitiveMethod, typeof(MethodInfo));
			}
			info.AddValue("text", m_text);
		}
		
		public bool IsEqualTo(VCompiledMethod aMethod)
		{
			bool result = true;
		
			// Only lengths and counts are compared, never byte or literal contents, so two methods
			// with the same shape but different code compare equal.
			if ( m_byteCodes.Length != aMethod.m_byteCodes.Length )
				result = false;
			if ( m_literals.Length != aMethod.m_literals.Length )
				result = false;
			if ( m_nArgs != aMethod.m_nArgs )
				result = false;
			if ( m_nSelectors != aMethod.m_nSelectors )
				result = false;
			if ( m_nStack != aMethod.m_nStack )
				result = false;
			if ( m_nTemps != aMethod.m_nTemps )
				result = false;
				
			return result;
		}
		
		public bool IsSenderOf(VSymbol aSymbol)
		{
			// The first m_nSelectors literals are the message selectors this method sends;
			// literals after them are not checked.
			for ( int i = 0; i < m_nSelectors; i++ ) {
				if ( m_literals[i].Equals(aSymbol) )
					return true;
			}
			
			return false;
		}		
		
		public VOop[] Literals()
		{
			return m_literals;
		}
		
		public int Nargs()
		{
			return m_nArgs;
		}
		
		public int Ntemps()
		{
			return m_nTemps;
		}
		
		public MethodBase PrimitiveMethod()
		{
			return m_primitiveMethod;
		}
		
		public string Text()
		{
			return m_text;
		}
	}
}
