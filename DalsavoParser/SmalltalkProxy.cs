/*
 * Turns Smalltalk source text into parsed nodes and compiled methods. The three-argument
 * ParseMethod lexes, parses and converts the text itself through a factory. Every other call
 * forwards to a World built around this object. The constructor hands World the parser's token
 * type codes, so they are set before any forwarded call reaches it.
 */
using Kernel;
using Dalsavo;
using DalsavoSmalltalk;
using System.IO;

namespace DalsavoParser
{
	public class SmalltalkProxy : z_bo_z, ICompiler, IParser
	{
		/// <summary>
		/// The World that every member except the three-argument ParseMethod forwards to.
		/// </summary>
		ICompilerProxy m_compilerProxy;

		public SmalltalkProxy( )
		{
			m_compilerProxy = new World( this );
			m_compilerProxy.SetTypeChar(SmalltalkParser.LIT_CHAR);
			m_compilerProxy.SetTypeDec(SmalltalkParser.LIT_DEC);
			m_compilerProxy.SetTypeIdent(SmalltalkParser.Identifier);
			m_compilerProxy.SetTypeInt(SmalltalkParser.LIT_INT);
			m_compilerProxy.SetTypePseudoReceiver(SmalltalkParser.PSEUDO_RECEIVER);
			m_compilerProxy.SetTypeReservedSymbol(SmalltalkParser.RESERVED_SYMBOL);
			m_compilerProxy.SetTypeStr(SmalltalkParser.LIT_STR);
		}

		public IAbstractNode ParseMethod(string text, bool install, ICompileFactory f)
		{
			IAbstractNode node = null;
			DalsavoSmalltalk.SmalltalkLexer l = new DalsavoSmalltalk.SmalltalkLexer(new StringReader( text ));
			DalsavoSmalltalk.SmalltalkParser p = new DalsavoSmalltalk.SmalltalkParser(l);
			p.method();
			CommonAST ast = (CommonAST) p.getAST();
			// A null tree means the parser built nothing from the text, so conversion is skipped
			// and the caller gets null.
			if( ast == null )
			{
				return null;
			}
			DalsavoSmalltalk.Smalltalk2Normal t = new DalsavoSmalltalk.Smalltalk2Normal();
			node = t.start(ast,f);
			// A method to install answers self when it returns nothing else; one not installed,
			// such as a doIt, answers its last statement's value.
			if( !install ) node.Remove(); else node.Install();
			return node;
		}

		public VCompiledMethod CompileMethod(string text)
		{
			return m_compilerProxy.CompileMethod(text);
		}

		public VCompiledMethod CompileMethod(VBehavior currentClass, string text, bool install)
		{
			return m_compilerProxy.CompileMethod(currentClass,text,install);
		}

		public IAbstractNode ParseMethod(string text)
		{
			return m_compilerProxy.ParseMethod(text);
		}

		public VClass ParseSubclass(VBehavior currentClass, string text)
		{
			return m_compilerProxy.ParseSubclass(currentClass,text);
		}
	}
}
