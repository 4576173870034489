/*
 * Builds the AST for one method's source as the parser asks for each construct. Each Make method
 * takes parser output, often an ArrayList, casts its elements to ParseNode, and wraps them in a
 * node class. Every literal, variable and temporary goes through one CompilerUtil that every
 * created node also receives, so one method's nodes share a single literal table and temp
 * allocator. The public token type fields must be set after construction and before parsing,
 * because MakeLiteral decides how to build a literal by comparing against them.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Globalization;

namespace DalsavoParser
{
	public class CompileFactory : ICompileFactory
	{
		/// <summary>
		/// Pattern codes passed to MakeMessage as msgType; the get..._Pattern methods hand them to
		/// the parser.
		/// </summary>
		public const int Msg_Normal = 0;
		public const int Msg_IfTrue = 1;
		public const int Msg_IfFalse = 2;
		public const int Msg_IfTrue_Else = 3;
		public const int Msg_IfFalse_Else = 4;
		public const int Msg_LogicalAnd = 5;
		public const int Msg_LogicalOr = 6;
		public const int Msg_WhileFalse = 7;
		public const int Msg_WhileTrue = 8;
		public const int Msg_WhileFalseDoNothing = 9;
		public const int Msg_WhileTrueDoNothing = 10;
		public const int Msg_IndexFromTo = 11;
		public const int Msg_IndexFromToBy = 12;
		public const int Msg_SelectExpr = 13;
		public const int Msg_SelectExprDefault = 14;
		public const int Msg_IfNull = 15;
		public const int Msg_IfNotNull = 16;
		public const int Msg_IfNullElse = 17;
		public const int Msg_IfNotNullElse = 18;

		private IAbstractNode[] m_args;
		
		private Dalsavo.VBehavior m_behavior;
		
		/// <summary>
		/// A single instance is created per factory, and MethodNode.Compile later reads the
		/// literals and temp count from it.
		/// </summary>
		private CompilerUtil m_compilerUtil;
		
		private IAbstractNode[] m_temps;
		
		private String m_text;

        //Token types
        public int TypeChar;
        public int TypeDec;
        public int TypeIdent;
        public int TypeInt;
        public int TypeStr;
        public int TypePseudoReceiver;
        public int TypeReservedSymbol;
		
		/// <summary> Creates a new CompileFactory object.
		/// 
		/// </summary>
		public CompileFactory(Dalsavo.VBehavior aBehavior, String text)
		{
			m_args = new IAbstractNode[0];
			m_behavior = aBehavior;
            m_compilerUtil = new CompilerUtil(m_behavior, null);
			m_temps = new IAbstractNode[0];
			m_text = text;
		}
		
		public IAbstractNode MakeAssignment(IAbstractNode aVariable, IAbstractNode parseNode)
		{
			return new AssignmentNode((TempVar) aVariable, (ParseNode) parseNode, m_compilerUtil);
		}
		
		public IAbstractNode MakeBlock(ArrayList argList, ArrayList stmtList, bool returns)
		{
			// Each element is cast to ParseNode, so an element of any other type throws
			// InvalidCastException.
			ParseNode[] arguments = new ParseNode[argList.Count];
			int i;
			for (i = 0; i < argList.Count; i++)
				arguments[i] = (ParseNode) argList[i];
			
			ParseNode[] stmts = new ParseNode[stmtList.Count];
			for (int j = 0; j < stmtList.Count; j++)
				stmts[j] = (ParseNode) stmtList[j];
			
			return new Block(arguments, stmts, returns);
		}
		
		/// <summary>
		/// If msgs is empty, the given receiver is used unchanged. Otherwise it is replaced by
		/// whatever the first message hands over.
		/// </summary>
		public IAbstractNode MakeCascade(IAbstractNode receiver, ArrayList msgs)
		{
			ParseNode[] args = new ParseNode[msgs.Count];
			for (int i = 0; i < msgs.Count; i++)
			{
				args[i] = (ParseNode) msgs[i];
				// Each cascaded message hands over its receiver before the cascade node takes it.
				// The first one hands over what every message of the cascade is sent to.
				IAbstractNode handedOver = args[i].PrepareForCascade();
				if (i == 0)
					receiver = handedOver;
			}
			return new Cascade((ParseNode) receiver, args);
		}
		
		public IAbstractNode CreateReturn(IAbstractNode expression)
		{
            return new ReturnNode(expression);
		}
		
		public void Error(String msg)
		{
			Kernel.Vm.Error(msg);
		}

        /// <summary>
        /// Maps -1, 0, 1 and 2 to shared VM objects and any other Int32 value to a new VInteger. A
        /// value outside Int32 range, for example "2147483648", raises OverflowException and
        /// becomes a VBigInteger built from the text. A FormatException is not caught here and
        /// reaches MakeLiteral's catch.
        /// </summary>
        private Dalsavo.VOop ParseInteger(String buffer)
        {
            try
            {
                int value = Int32.Parse(buffer);
                switch (value)
                {
                    case -1:
                        return Kernel.Vm.MinusOneObject();
                    case 0:
                        return Kernel.Vm.ZeroObject();
                    case 1:
                        return Kernel.Vm.OneObject();
                    case 2:
                        return Kernel.Vm.TwoObject();
                    default:
                        return new Dalsavo.VInteger(value);
                }
            }
            catch (OverflowException e)
            {
                return new Dalsavo.VBigInteger(buffer);
            }
        }

		public IAbstractNode MakeArray(ArrayList arrayList)
		{
			Object[] contents = new Object[arrayList.Count];
			for (int i = 0; i < arrayList.Count; i++)
				contents[i] = ((IAbstractNode) arrayList[i]).AsObject();
			return m_compilerUtil.CreateLiteral(new Dalsavo.VMappedObject(Kernel.Vm.ArrayClass(), contents));
		}
		
		public IAbstractNode MakeLiteral(String txt, int type)
		{
			try
			{
                // The checks run in a fixed order. All type fields start at 0, so on a factory
                // whose types were never set, every token matches TypeChar first. The character
                // taken is the one after the token's one-character prefix.
                if (type == TypeChar)
                    return m_compilerUtil.CreateLiteral(new Dalsavo.VMappedObject(Kernel.Vm.CharClass(), txt[1]));
				
				if (type == TypeDec)
				{
                    // Invariant culture makes "1.5" parse the same on every machine locale.
                    return m_compilerUtil.CreateLiteral(new Dalsavo.VDecimal(Decimal.Parse(txt, System.Globalization.CultureInfo.InvariantCulture)));
				}
				
				if (type == TypeIdent)
				{
					return m_compilerUtil.CreateLiteral(Kernel.Vm.InternSymbol(txt));
				}
				
                if (type == TypeInt)
				{
					return m_compilerUtil.CreateLiteral(ParseInteger(txt));
				}
			
                // Pseudo receivers and reserved symbols become variables at level 0, not literals.
                if (type == TypePseudoReceiver || type == TypeReservedSymbol)
				{
					return m_compilerUtil.CreateVar(txt, 0);
				}
			
                if (type == TypeStr)
				{
					// Strips the outer quotes and collapses doubled quotes, so 'it''s' becomes
					// it's.
					return m_compilerUtil.CreateLiteral(new Dalsavo.VMappedObject(Kernel.Vm.StringClass(), txt.Substring(1, txt.Length - 2).Replace("''", "'")));
				}
			
				return m_compilerUtil.CreateLiteral(Kernel.Vm.InternSymbol(txt));
			}
			catch (Exception e)
			{
				// Any failure becomes a string literal of the raw token text. This covers bad
				// number formats, decimal overflow, and a token too short to index.
				return m_compilerUtil.CreateLiteral(new Dalsavo.VMappedObject(Kernel.Vm.StringClass(), txt));
			}
		}
		
		public IAbstractNode MakeMessage(IAbstractNode aReceiver, String aSelector, ArrayList arguments, int msgType)
		{
			// The selector is interned, and the arguments go through as the parser's ArrayList
			// without conversion.
			return new MessageNode((ParseNode) aReceiver, Kernel.Vm.InternSymbol(aSelector), arguments, msgType, m_compilerUtil);
		}
		
		public IAbstractNode MakeMethod(String selector, ArrayList argList, ArrayList tempList, String primitive, ArrayList stmtList, bool ret)
		{
			MethodBase primitiveMethod = null;
			
			char[] cleanit = new char[]{'<', ' ', '\'', '>'};
			char[] splitit = new char[]{' '};
			
			// The body statements become an argumentless block; method arguments and temps are
			// held separately by MethodNode.
			Block stmts = (Block) MakeBlock(new ArrayList(), stmtList, ret);
			
			IAbstractNode[] arguments = new IAbstractNode[argList.Count];
			for (int i = 0; i < argList.Count; i++)
				arguments[i] = (IAbstractNode) argList[i];
			
			IAbstractNode[] temps = new IAbstractNode[tempList.Count];
			for (int i = 0; i < tempList.Count; i++)
				temps[i] = (IAbstractNode) tempList[i];
			
			// Traced example: "<primitive: 'A' 'B'>" loses its 11-character prefix, then the trim
			// removes the outer brackets, quotes and spaces, giving "A' 'B". The Replace turns
			// that into "A B", and the split gives ["A", "B"] for FindMethod. Text without the
			// prefix leaves primitiveMethod null.
			if (primitive.StartsWith("<primitive:"))
			{
				primitive = primitive.Substring(11);
				primitive = primitive.Trim(cleanit);
				primitive = primitive.Replace("' '", " ");
				String[] nameparts = primitive.Split(splitit);
				primitiveMethod = Kernel.Vm.FindMethod(nameparts);
			}
			return new MethodNode(Kernel.Vm.InternSymbol(selector),
                    arguments, temps, stmts, m_compilerUtil, primitiveMethod, m_text);
		}

		public IAbstractNode MakeReturn(IAbstractNode expression)
		{
			return CreateReturn(expression);
		}

		public IAbstractNode MakeTemporary(String txt, int level)
		{
			return m_compilerUtil.CreateTemporary(txt, level);
		}
		
		public IAbstractNode MakeVariable(String txt, int level)
		{
			return m_compilerUtil.CreateVar(txt, level);
		}
		
		/// <summary>
		/// Each pattern getter returns its constant unchanged.
		/// </summary>
		public int getNormalPattern()
		{
			return Msg_Normal;
		}
		
		public int getIfTrue_Pattern()
		{
			return Msg_IfTrue;
		}
		
		public int getIfFalse_Pattern()
		{
			return Msg_IfFalse;
		}
		
		public int getIfTrue_Else_Pattern()
		{
			return Msg_IfTrue_Else;
		}
		
		public int getIfFalse_Else_Pattern()
		{
			return Msg_IfFalse_Else;
		}
		
		public int getLogicalAnd_Pattern()
		{
			return Msg_LogicalAnd;
		}
		
		public int getLogicalOr_Pattern()
		{
			return Msg_LogicalOr;
		}
		
		public int getWhileFalse_Pattern()
		{
			return Msg_WhileFalse;
		}
		
		public int getWhileTrue_Pattern()
		{
			return Msg_WhileTrue;
		}
		
		public int getWhileFalseDoNothing_Pattern()
		{
			return Msg_WhileFalseDoNothing;
		}
		
		public int getWhileTrueDoNothing_Pattern()
		{
			return Msg_WhileTrueDoNothing;
		}
		
		public int getIndexFromTo_Pattern()
		{
			return Msg_IndexFromTo;
		}
		
		public int getIndexFromToBy_Pattern()
		{
			return Msg_IndexFromToBy;
		}
		
		public int getSelectExpr_Pattern()
		{
			return Msg_SelectExpr;
		}
		
		public int getSelectExprDefault_Pattern()
		{
			return Msg_SelectExprDefault;
		}
		
		public int getIfNull_Pattern()
		{
			return Msg_IfNull;
		}
		
		public int getIfNotNull_Pattern()
		{
			return Msg_IfNotNull;
		}
		
		public int getIfNullElse_Pattern()
		{
			return Msg_IfNullElse;
		}
		
		public int getIfNotNullElse_Pattern()
		{
			return Msg_IfNotNullElse;
		}
	}
}
