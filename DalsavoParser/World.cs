/*
 * Compiler entry point. Each call builds a fresh CompileFactory for the target class and text,
 * copies the stored token type codes into it, and parses through IParser. Compiling then turns the
 * MethodNode into a VCompiledMethod. The SetType methods must be called first, because every
 * literal the factory builds depends on those codes.
 */
using System;

using Dalsavo;

namespace DalsavoParser
{
	public class World : Kernel.z_bo_z, ICompilerProxy
	{
		private IParser m_parser;
		
        private int m_typeChar;
        private int m_typeDec;
        private int m_typeIdent;
        private int m_typeInt;
        private int m_typePseudoReceiver;
        private int m_typeReservedSymbol;
        private int m_typeStr;
		
		public World(IParser parser)
		{
            m_parser = parser;
		}
		
		// ICompilerProxy methods
		
		public VCompiledMethod CompileMethod(String text)
		{
			// Compiles against the class of the nil object without installing.
			return CompileMethod(Kernel.VmBase.nilObject.m_class, text, false);
		}
		
		public VCompiledMethod CompileMethod(VBehavior currentClass, String text, bool install)
		{
			MethodNode code = (MethodNode)m_parser.ParseMethod(text, install,
                                SetTypes(new CompileFactory(currentClass, text)));
			// A null parse result is returned as null, before any compiling.
			if (code == null)
				return null;
			VCompiledMethod method = code.Compile();
			// Installation only adds the already compiled method under its selector.
			if (install)
				currentClass.AddMethod(code.GetSelector(), method);
			return method;
		}
		
		public IAbstractNode ParseMethod(string text)
		{
			return m_parser.ParseMethod(text, false,
                          SetTypes(new CompileFactory(Kernel.VmBase.nilObject.m_class, text)));
		}
		
		public VClass ParseSubclass(VBehavior currentClass, String text)
		{
			// Prefixing "dummy\n" lets the definition parse as the body of a unary method, while
			// the factory keeps the unprefixed text. The first statement's AsObject must be a
			// VMessage whose Eval yields a VClass; any other shape throws InvalidCastException.
			MethodNode code = (MethodNode) m_parser.ParseMethod("dummy\n" + text, false,
                        SetTypes(new CompileFactory(currentClass, text)));
			if (code == null)
				return null;
			Block block = code.GetBlock();
			VMessage message = (VMessage)block.GetStatements()[0].AsObject();
			return (VClass) message.Eval();
		}

        /// <summary>
        /// Copies every stored token code; a code never set stays 0.
        /// </summary>
        private CompileFactory SetTypes(CompileFactory f)
        {
	        f.TypeChar = m_typeChar;
	        f.TypeDec = m_typeDec;
	        f.TypeIdent = m_typeIdent;
	        f.TypeInt = m_typeInt;
		    f.TypePseudoReceiver = m_typePseudoReceiver;
	        f.TypeReservedSymbol = m_typeReservedSymbol;
				f.TypeStr = m_typeStr;
            return f;
        }

        public void SetTypeChar(int n)
        {
            m_typeChar = n;
        }

        public void SetTypeDec(int n)
        {
            m_typeDec = n;
        }

        public void SetTypeIdent(int n)
        {
            m_typeIdent = n;
        }

        public void SetTypeInt(int n)
        {
            m_typeInt = n;
        }

        public void SetTypePseudoReceiver(int n)
        {
            m_typePseudoReceiver = n;
        }

        public void SetTypeReservedSymbol(int n)
        {
            m_typeReservedSymbol = n;
        }

        public void SetTypeStr(int n)
        {
            m_typeStr = n;
        }
	}
}
