/*
 * Walks a tree of Smalltalk method syntax and rebuilds it, node by node, through calls on an
 * ICompileFactory, returning the node the factory makes for the whole method. start is the entry
 * point: it reads the method's pattern, temporaries, primitive and statements in that order, and
 * the expression rules recurse down to literals, variables and blocks. Every rule takes the node
 * to match and passes the next sibling back through retTree_. On a recognition error a rule
 * reports it, skips one node and returns whatever value it held. The m_level counter tracks block
 * nesting while names are made, and MsgType tags sends whose selector has a control-flow form.
 */
namespace DalsavoSmalltalk
{
	using System;
	using ArrayList = System.Collections.ArrayList;
	using TreeParser = DalsavoParser.TreeParser;
	using AST = DalsavoParser.AST;
	using RecognitionException = DalsavoParser.RecognitionException;
	using NoViableAltException = DalsavoParser.NoViableAltException;
	using MismatchedTokenException = DalsavoParser.MismatchedTokenException;
	using IAbstractNode = DalsavoParser.IAbstractNode;
	using ICompileFactory = DalsavoParser.ICompileFactory;
	using BitSet = DalsavoParser.BitSet;
	
/// <summary>
/// Extends TreeParser, from which the rules below take match, reportError, ASTNULL, tokenNames and
/// the retTree_ field that passes the walk position back to the caller.
/// </summary>
public 	class Smalltalk2Normal : TreeParser
	{
		/// <summary>
		/// Token type numbers. Every match and switch compares a node's Type with these values.
		/// tokenNames_ is laid out so that the entry at index n names the constant whose value is
		/// n; for example, index 84 holds METHOD.
		/// </summary>
		public const int EOF = 1;
		public const int NULL_TREE_LOOKAHEAD = 3;
		public const int NextToken = 4;
		public const int CharAlpha = 5;
		public const int CharAnd = 6;
		public const int CharAt = 7;
		public const int CharBang = 8;
		public const int CharBar = 9;
		public const int CharCaret = 10;
		public const int CharColon = 11;
		public const int CharComma = 12;
		public const int CharCr = 13;
		public const int CharDblQuote = 14;
		public const int CharDigit = 15;
		public const int CharDiv = 16;
		public const int CharDollar = 17;
		public const int CharEqual = 18;
		public const int CharExp = 19;
		public const int CharFf = 20;
		public const int CharGreater = 21;
		public const int CharLBracket = 22;
		public const int CharLess = 23;
		public const int CharLf = 24;
		public const int CharLower = 25;
		public const int CharLParen = 26;
		public const int CharMinus = 27;
		public const int CharMod = 28;
		public const int CharNonAlpha = 29;
		public const int CharNot = 30;
		public const int CharPercent = 31;
		public const int CharPeriod = 32;
		public const int CharPlus = 33;
		public const int CharRadix = 34;
		public const int CharRBracket = 35;
		public const int CharRParen = 36;
		public const int CharSemi = 37;
		public const int CharSharp = 38;
		public const int CharSp = 39;
		public const int CharSQuote = 40;
		public const int CharStar = 41;
		public const int CharTab = 42;
		public const int CharUpper = 43;
		public const int LitChar = 44;
		public const int LitDec = 45;
		public const int LitDecExp = 46;
		public const int LitFalse = 47;
		public const int LitInt = 48;
		public const int LitIntBas = 49;
		public const int LitNil = 50;
		public const int LitSelf = 51;
		public const int LitStr1 = 52;
		public const int LitStr2 = 53;
		public const int LitSuper = 54;
		public const int LitTrue = 55;
		public const int Assign = 56;
		public const int Comment = 57;
		public const int Identifier = 58;
		public const int Keyword = 59;
		public const int KeywordSeq = 60;
		public const int Op = 61;
		public const int OpSeq = 62;
		public const int Primitive = 63;
		public const int Ws = 64;
		/// <summary>
		/// Node kinds from here to VARIABLE_NAME are the ones the rules below dispatch on; of the
		/// lower values only NULL_TREE_LOOKAHEAD and Keyword are tested in this class. LIT_CHAR,
		/// LIT_STR, LIT_INT, LIT_DEC, LIT_SYMBOL, RESERVED_SYMBOL and PSEUDO_RECEIVER also go to
		/// MakeLiteral as the kind of literal being made.
		/// </summary>
		public const int ASSIGNMENT = 65;
		public const int BINARY_MESSAGE = 66;
		public const int BINARY_OPERAND = 67;
		public const int BINARY_PATTERN = 68;
		public const int BINARY_SELECTOR = 69;
		public const int BLOCK = 70;
		public const int BLOCK_ARGS = 71;
		public const int CASCADED_MESSAGES = 72;
		public const int EXPRESSION = 73;
		public const int KEYWORD = 74;
		public const int KEYWORD_MESSAGE = 75;
		public const int KEYWORD_PATTERN = 76;
		public const int KEYWORD_SELECTOR = 77;
		public const int LIT_ARRAY = 78;
		public const int LIT_CHAR = 79;
		public const int LIT_DEC = 80;
		public const int LIT_INT = 81;
		public const int LIT_STR = 82;
		public const int LIT_SYMBOL = 83;
		public const int METHOD = 84;
		public const int NUMBER_CONSTANT = 85;
		public const int PRIMITIVE = 86;
		public const int RESERVED_SYMBOL = 87;
		public const int PSEUDO_RECEIVER = 88;
		public const int RETURN = 89;
		public const int SHARP_CONSTANT = 90;
		public const int TEMP_NAME = 91;
		public const int TEMPORARIES = 92;
		public const int UNARY_MESSAGE = 93;
		public const int UNARY_PATTERN = 94;
		public const int UNARY_SELECTOR = 95;
		public const int VARIABLE_NAME = 96;
		public const int LitIntRadixed = 97;
		
		/// <summary>
		/// Current block nesting depth, passed to MakeVariable and MakeTemporary. It starts at 0
		/// for the method body. block raises it before reading its arguments and statements and
		/// lowers it afterwards, so a name inside two nested blocks is made with level 2.
		/// </summary>
		private int m_level = 0;
		  
		/// <summary>
		/// Maps a complete selector to the factory's pattern code, so MakeMessage can treat
		/// control-flow sends apart from ordinary ones. The match is on the exact string, so a
		/// multi-keyword selector must be joined first: parts "ifTrue:" and "ifFalse:" give
		/// "ifTrue:ifFalse:" and the two-branch pattern, while "ifFalse:" alone gives the
		/// single-branch one.
		/// </summary>
		private int MsgType( String selector, ICompileFactory f )
		{
			switch ( selector )
			{
				case "ifTrue:": 
					return f.getIfTrue_Pattern();
				
				case "ifFalse:": 
					return f.getIfFalse_Pattern();
				
				case "ifTrue:ifFalse:": 
					return f.getIfTrue_Else_Pattern();
				
				case "ifFalse:ifTrue:": 
					return f.getIfFalse_Else_Pattern();
				
				case "and:": 
					return f.getLogicalAnd_Pattern();
				
				case "or:": 
					return f.getLogicalOr_Pattern();
				
				case "whileFalse:": 
					return f.getWhileFalse_Pattern();
				
				case "whileTrue:": 
					return f.getWhileTrue_Pattern();
				
				// The unary forms without a colon take no block argument and get their own
				// patterns, separate from whileFalse: and whileTrue:.
				case "whileFalse": 
					return f.getWhileFalseDoNothing_Pattern();
				
				case "whileTrue": 
					return f.getWhileTrueDoNothing_Pattern();
				
				case "to:do:": 
					return f.getIndexFromTo_Pattern();
				
				case "to:by:do:": 
					return f.getIndexFromToBy_Pattern();
				
				case "caseOf:": 
					return f.getSelectExpr_Pattern();
				
				case "caseOf:otherwise:": 
					return f.getSelectExprDefault_Pattern();
				
				case "ifNil:": 
					return f.getIfNull_Pattern();
				
				case "ifNotNil:": 
					return f.getIfNotNull_Pattern();
				
				case "ifNil:ifNotNil:": 
					return f.getIfNullElse_Pattern();
				
				case "ifNotNil:ifNil:": 
					return f.getIfNotNullElse_Pattern();
				
				// Any selector not listed falls back to the normal send pattern, including every
				// binary operator and an empty selector left by a failed parse.
				default: 
					return f.getNormalPattern();
				
			}
		}
		/// <summary>
		/// Gives the base class the name table for the token types above.
		/// </summary>
		public Smalltalk2Normal()
		{
			tokenNames = tokenNames_;
		}

	/// <summary>
	/// Entry rule for a METHOD node. Its children are read strictly in order, each rule starting
	/// where the previous one left retTree_: the pattern, then optional temporaries, then an
	/// optional primitive, then zero or more statements. The collected selector, argument and
	/// temporary lists, primitive text and statements go to MakeMethod, together with whether any
	/// statement was a return.
	/// </summary>
	public IAbstractNode  start(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			String selector, primexpr;
			// The rules below fill these lists in place rather than returning them, so they are
			// created here and handed down.
			ArrayList args = new ArrayList();
			ArrayList stmt_list = new ArrayList();
			ArrayList temps = new ArrayList();
			bool return_found = false; 
			
			
			// Keeps the METHOD node, because once its children are consumed the walk must resume
			// at that node's next sibling, not inside its subtree.
			AST tmp34_AST_in = (AST) _t;
			match(_t,METHOD);
			// Steps into the children. A METHOD node with no children leaves _t null, which
			// nameAndArgs turns into ASTNULL and reports as an error.
			_t = _t.getFirstChild();
			selector = nameAndArgs(_t, f, args);
			_t = retTree_;
			// temporaries and primitive both accept a missing section and leave _t where it was,
			// so a method with neither goes straight on to statements.
			temporaries(_t, f, temps);
			_t = retTree_;
			primexpr = primitive(_t);
			_t = retTree_;
			return_found = statements(_t, f, stmt_list);
			_t = retTree_;
			
			// Goes back to the METHOD node and past it, so retTree_ points at whatever follows
			// this method.
			_t = tmp34_AST_in;
			_t = _t.getNextSibling();
			rc = f.MakeMethod (selector, args, temps, primexpr, stmt_list, return_found);
		}
    catch( RecognitionException ex ) {
			// If the root is not a METHOD node, the error is reported, one node is skipped and
			// null is returned. Every rule in this class handles errors this way, so callers keep
			// going with a partial or null result instead of seeing the exception.
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		// The caller reads retTree_ right after each call to learn where to continue.
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Reads the method's message pattern, returning its selector and appending its argument
	/// variables to args in source order. A unary pattern gives a selector and no arguments, and a
	/// binary pattern gives one selector and one argument. A keyword pattern alternates Keyword
	/// tokens with argument names and joins the keyword texts into one selector.
	/// </summary>
	public   String  nameAndArgs(AST _t,
		ICompileFactory f, ArrayList args
	)
{
		String selector="";
		
		AST  k = null;
		
		try {      // for error handling
			// A null position becomes ASTNULL, so that its Type can be switched on and an absent
			// child falls to the error branch.
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case UNARY_PATTERN: 
			{
				AST tmp35_AST_in = (AST) _t;
				match(_t,UNARY_PATTERN);
				_t = _t.getFirstChild();
				selector = unarySelector(_t);
				_t = retTree_;
				
				_t = tmp35_AST_in;
				_t = _t.getNextSibling();
				break;
			}
			
			case KEYWORD_PATTERN: 
			{
				  IAbstractNode arg = null;  
				AST tmp36_AST_in = (AST) _t;
				match(_t,KEYWORD_PATTERN);
				_t = _t.getFirstChild();
				{    // ( ... )*
					for (;;)
					{
						if (_t == null) _t = ASTNULL;
						// The parts of a keyword pattern are raw Keyword tokens, not the KEYWORD
						// nodes used in message sends, so each part's text is read straight from
						// the token.
						if ((_t.Type == Keyword))
						{
							k = _t;
							match(_t,Keyword);
							_t = _t.getNextSibling();
							// Each keyword must be followed by one VARIABLE_NAME node, and the
							// pair is added before the next keyword is examined. For parts "at:"
							// and "put:", the loop ends with selector "at:put:" and two entries in
							// args.
							arg = variableNode(_t, f);
							_t = retTree_;
							selector += k.getText(); 
							args.Add(arg); 
						}
						else
						{
							// The loop stops at the first non-Keyword child. With no keywords at
							// all, the selector stays empty and nothing is added to args.
							break;
						}
						
					}
				}    // ( ... )*
				
				_t = tmp36_AST_in;
				_t = _t.getNextSibling();
				break;
			}
			
			case BINARY_PATTERN: 
			{
				  IAbstractNode arg = null;  
				AST tmp37_AST_in = (AST) _t;
				match(_t,BINARY_PATTERN);
				_t = _t.getFirstChild();
				selector = binarySelector(_t);
				_t = retTree_;
				arg = variableNode(_t, f);
				_t = retTree_;
				
				_t = tmp37_AST_in;
				_t = _t.getNextSibling();
				// A binary pattern contributes exactly one argument, added after its node has been
				// fully consumed.
				args.Add ( arg );  
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return selector;
	}
	
	/// <summary>
	/// Reads the optional TEMPORARIES section and appends one node per VARIABLE_NAME child to
	/// temps. Declared temporaries are made through MakeVariable at the current level, not through
	/// MakeTemporary, which block arguments use.
	/// </summary>
	public   void temporaries(AST _t,
		ICompileFactory f, ArrayList temps
	)
{
		
		
		try {      // for error handling
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case TEMPORARIES: 
			{
				  IAbstractNode t_node = null;  
				AST tmp38_AST_in = (AST) _t;
				match(_t,TEMPORARIES);
				_t = _t.getFirstChild();
				{    // ( ... )*
					for (;;)
					{
						if (_t == null) _t = ASTNULL;
						if ((_t.Type == VARIABLE_NAME))
						{
							t_node = variableNode(_t, f);
							_t = retTree_;
							temps.Add ( t_node );  
						}
						else
						{
							break;
						}
						
					}
				}    // ( ... )*
				
				_t = tmp38_AST_in;
				_t = _t.getNextSibling();
				break;
			}
			
			// These are the kinds that may follow the section, plus the end of the children. On
			// any of them the section is absent: nothing is added and _t is left unchanged for the
			// next rule.
			case NULL_TREE_LOOKAHEAD: 
			case EXPRESSION: 
			case RETURN: 
			case PRIMITIVE: 
			case ASSIGNMENT: 
			{
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
	}
	
	/// <summary>
	/// Returns the text of the PRIMITIVE node's first child, or an empty string when the section is
	/// absent, so MakeMethod receives an empty string for methods without a primitive.
	/// </summary>
	public   String  primitive(AST _t)
{
		String expr = "";
		
		AST  p = null;
		
		try {      // for error handling
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case PRIMITIVE: 
			{
				AST tmp39_AST_in = (AST) _t;
				match(_t,PRIMITIVE);
				_t = _t.getFirstChild();
				p = _t;
				// A PRIMITIVE node without a child is a mismatch. Otherwise only that first child
				// is used, and any further children are passed over by returning to the parent.
				if (_t == null) throw new MismatchedTokenException();
				_t = _t.getNextSibling();
				
				_t = tmp39_AST_in;
				_t = _t.getNextSibling();
				expr = p.getText(); 
				break;
			}
			
			// The same follow set as in temporaries but without PRIMITIVE itself, since the
			// primitive comes after the temporaries.
			case NULL_TREE_LOOKAHEAD: 
			case EXPRESSION: 
			case RETURN: 
			case ASSIGNMENT: 
			{
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return expr;
	}
	
	/// <summary>
	/// Reads zero or more statement nodes in order, appending the factory node for each to stmts.
	/// It returns true if any of them reports itself as a return. Both the method body and block
	/// bodies use it, so each body gets its own return flag.
	/// </summary>
	public   bool  statements(AST _t,
		ICompileFactory f, ArrayList stmts
	)
{
		bool return_found = false;
		
		
		try {      // for error handling
			{    // ( ... )*
				for (;;)
				{
					if (_t == null) _t = ASTNULL;
					// Only assignment, expression and return nodes start a statement. The first
					// node of any other kind, or the end of the children, ends the list without an
					// error.
					if (((_t.Type == ASSIGNMENT) || (_t.Type == EXPRESSION) || (_t.Type == RETURN)))
					{
						  IAbstractNode stmt = null;  
						stmt = statement(_t, f);
						_t = retTree_;
						// OR-ing keeps the flag set once a return is seen, even if more statements
						// follow it.
						return_found |= stmt.IsReturnNode (); 
						stmts.Add ( stmt );
					}
					else
					{
						break;
					}
					
				}
			}    // ( ... )*
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return return_found;
	}
	
	/// <summary>
	/// Leaf rule shared by unary patterns, unary sends and unary symbol literals; it returns the
	/// text of the selector node's first child. Its result starts as null, so a failed match
	/// returns null rather than an empty string.
	/// </summary>
	public   String  unarySelector(AST _t)
{
		String selector = null;
		
		AST  p = null;
		
		try {      // for error handling
			AST tmp40_AST_in = (AST) _t;
			match(_t,UNARY_SELECTOR);
			_t = _t.getFirstChild();
			p = _t;
			if (_t == null) throw new MismatchedTokenException();
			_t = _t.getNextSibling();
			
			_t = tmp40_AST_in;
			_t = _t.getNextSibling();
			selector = p.getText();
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return selector;
	}
	
	/// <summary>
	/// Returns the operator text under a BINARY_SELECTOR node, or an empty string if the match
	/// fails.
	/// </summary>
	public   String  binarySelector(AST _t)
{
		String selector = "";
		
		AST  p = null;
		
		try {      // for error handling
			AST tmp41_AST_in = (AST) _t;
			match(_t,BINARY_SELECTOR);
			_t = _t.getFirstChild();
			p = _t;
			if (_t == null) throw new MismatchedTokenException();
			_t = _t.getNextSibling();
			
			_t = tmp41_AST_in;
			_t = _t.getNextSibling();
			selector = p.getText();
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return selector;
	}
	
	/// <summary>
	/// Makes a variable through the factory from the name under a VARIABLE_NAME node. Method
	/// arguments, declared temporaries, assignment targets and variable references all come through
	/// here.
	/// </summary>
	public   IAbstractNode  variableNode(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		AST  v = null;
		
		try {      // for error handling
			AST tmp42_AST_in = (AST) _t;
			match(_t,VARIABLE_NAME);
			_t = _t.getFirstChild();
			v = _t;
			if (_t == null) throw new MismatchedTokenException();
			_t = _t.getNextSibling();
			
			_t = tmp42_AST_in;
			_t = _t.getNextSibling();
			// The level is read when the node is made. A reference inside a block nested two deep
			// therefore carries 2, whatever level the name was declared at.
			rc = f.MakeVariable (v.getText(), m_level);
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Builds an assignment from an ASSIGNMENT node whose children are one or more VARIABLE_NAME
	/// nodes followed by an EXPRESSION node.
	/// </summary>
	public   IAbstractNode  assignment(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			IAbstractNode var_name = null, expr = null;  
			AST tmp43_AST_in = (AST) _t;
			match(_t,ASSIGNMENT);
			_t = _t.getFirstChild();
			{    // ( ... )+
				int _cnt254=0;
				for (;;)
				{
					if (_t == null) _t = ASTNULL;
					if ((_t.Type == VARIABLE_NAME))
					{
						var_name = variableNode(_t, f);
						_t = retTree_;
					}
					else
					{
						// The counter enforces at least one target. Finding no VARIABLE_NAME on
						// the first pass is an error; on later passes it just ends the loop.
						if (_cnt254 >= 1) { break; } else { throw new NoViableAltException(_t); }
					}
					
					_cnt254++;
				}
			}    // ( ... )+
			// The value must be an EXPRESSION node; an ASSIGNMENT node in this position does not
			// match.
			expr = expression(_t, f);
			_t = retTree_;
			
			_t = tmp43_AST_in;
			_t = _t.getNextSibling();
			rc = f.MakeAssignment (var_name, expr);
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Builds an expression from an EXPRESSION node. The node holds a primary receiver, then an
	/// optional chain of messages, then optional cascaded messages, which need a preceding chain.
	/// When there are no messages, the receiver itself is the result.
	/// </summary>
	public   IAbstractNode  expression(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			  IAbstractNode rcvr = null;   
			AST tmp44_AST_in = (AST) _t;
			match(_t,EXPRESSION);
			_t = _t.getFirstChild();
			rcvr = primary(_t, f);
			_t = retTree_;
			// The child after the primary decides the form. A message node starts a chain, while
			// the end of the children means a bare primary such as a lone variable or literal.
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case BINARY_MESSAGE: 
			case KEYWORD_MESSAGE: 
			case UNARY_MESSAGE: 
			{
				// messages folds the chain onto rcvr from left to right and returns the outermost
				// send.
				rc = messages(_t, f, rcvr);
				_t = retTree_;
				{
					if (_t == null) _t = ASTNULL;
					switch ( _t.Type )
					{
						
					case CASCADED_MESSAGES: 
					{
						// The factory sends every cascaded message to the receiver of the first
						// message's last send, which that message hands over.
						rc = cascades(_t, f, rcvr, rc);
						_t = retTree_;
						break;
					}
					
					// With no cascade, the chain's result is the value of the expression.
					case NULL_TREE_LOOKAHEAD: 
					{
						break;
					}
					
					default:
					{
						throw new NoViableAltException(_t);
					}
					 }
				}
				break;
			}
			
			case NULL_TREE_LOOKAHEAD: 
			{
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
			
			_t = tmp44_AST_in;
			_t = _t.getNextSibling();
			// rc is still null only when no message was sent, so the receiver stands as the
			// expression.
			if ( rc == null ) rc = rcvr;       
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Sends a node to assignment or expression according to its kind. Both statement and primary
	/// route nested assignments and expressions through here.
	/// </summary>
	public   IAbstractNode  assignmentOrExpression(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case ASSIGNMENT: 
			{
				rc = assignment(_t, f);
				_t = retTree_;
				break;
			}
			
			case EXPRESSION: 
			{
				rc = expression(_t, f);
				_t = retTree_;
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Builds one binary send on rcvr. The BINARY_MESSAGE node holds the operator and a single
	/// operand, which becomes the only argument, and MsgType classifies the operator.
	/// </summary>
	public   IAbstractNode  binaryMessage(AST _t,
		ICompileFactory f, IAbstractNode rcvr
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			IAbstractNode operand;
			ArrayList args = new ArrayList();
			String selector = "";
			
			
			AST tmp45_AST_in = (AST) _t;
			match(_t,BINARY_MESSAGE);
			_t = _t.getFirstChild();
			selector = binarySelector(_t);
			_t = retTree_;
			operand = binaryOperand(_t, f);
			_t = retTree_;
			
			_t = tmp45_AST_in;
			_t = _t.getNextSibling();
			args.Add ( operand );
			rc = f.MakeMessage (rcvr, selector, args, MsgType ( selector, f ));
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Reads a BINARY_OPERAND node: a primary followed by any number of unary sends applied in
	/// order. So "x foo bar" becomes bar sent to the result of foo sent to x. This is where unary
	/// sends bind tighter than binary and keyword ones.
	/// </summary>
	public   IAbstractNode  binaryOperand(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			AST tmp46_AST_in = (AST) _t;
			match(_t,BINARY_OPERAND);
			_t = _t.getFirstChild();
			rc = primary(_t, f);
			_t = retTree_;
			{    // ( ... )*
				for (;;)
				{
					if (_t == null) _t = ASTNULL;
					if ((_t.Type == UNARY_MESSAGE))
					{
						rc = unaryMessage(_t, f, rc);
						_t = retTree_;
					}
					else
					{
						break;
					}
					
				}
			}    // ( ... )*
			
			_t = tmp46_AST_in;
			_t = _t.getNextSibling();
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Builds the starting value of an expression or operand, choosing a variable, literal,
	/// pseudo-receiver, block, or nested assignment or expression by node kind. The nested kinds
	/// recurse through assignmentOrExpression, which is how a sub-expression can serve as a
	/// receiver or an argument.
	/// </summary>
	public   IAbstractNode  primary(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case VARIABLE_NAME: 
			{
				rc = variableNode(_t, f);
				_t = retTree_;
				break;
			}
			
			case NUMBER_CONSTANT: 
			case LIT_STR: 
			case LIT_CHAR: 
			case RESERVED_SYMBOL: 
			case SHARP_CONSTANT: 
			{
				rc = literal(_t, f);
				_t = retTree_;
				break;
			}
			
			case PSEUDO_RECEIVER: 
			{
				rc = pseudoReceiver(_t, f);
				_t = retTree_;
				break;
			}
			
			case BLOCK: 
			{
				rc = block(_t, f);
				_t = retTree_;
				break;
			}
			
			case ASSIGNMENT: 
			case EXPRESSION: 
			{
				rc = assignmentOrExpression(_t, f);
				_t = retTree_;
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Unary sends pass an empty argument list.
	/// </summary>
	public   IAbstractNode  unaryMessage(AST _t,
		ICompileFactory f, IAbstractNode rcvr
	)
{
		// rc starts as the receiver, so if the match fails the caller gets its value back
		// unchanged instead of null.
		IAbstractNode rc=rcvr;
		
		
		try {      // for error handling
			ArrayList args = new ArrayList();
			String selector = "";     
			
			AST tmp47_AST_in = (AST) _t;
			match(_t,UNARY_MESSAGE);
			_t = _t.getFirstChild();
			selector = unarySelector(_t);
			_t = retTree_;
			
			_t = tmp47_AST_in;
			_t = _t.getNextSibling();
			// The new send replaces rc, so the receiver passed in becomes the inner node of the
			// message.
			rc = f.MakeMessage (rc, selector, args, MsgType ( selector, f ));
		}
    catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Returns the text under a KEYWORD_SELECTOR node; litSymbol uses it for keyword symbol
	/// literals.
	/// </summary>
	public   String  keywordSelector(AST _t)
{
		String selector = "";
		
		AST  p = null;
		
		try {      // for error handling
			AST tmp48_AST_in = (AST) _t;
			match(_t,KEYWORD_SELECTOR);
			_t = _t.getFirstChild();
			p = _t;
			if (_t == null) throw new MismatchedTokenException();
			_t = _t.getNextSibling();
			
			_t = tmp48_AST_in;
			_t = _t.getNextSibling();
			selector = p.getText();
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return selector;
	}
	
	/// <summary>
	/// Builds a block from a BLOCK node: optional arguments, then statements. The nesting level is
	/// raised for both, so every name made inside is tagged one deeper than the surrounding code.
	/// </summary>
	public   IAbstractNode  block(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			ArrayList args = new ArrayList();
			ArrayList stmt_list = new ArrayList();
			bool return_found = false;
			
			AST tmp49_AST_in = (AST) _t;
			match(_t,BLOCK);
			_t = _t.getFirstChild();
			// Raised before blockArgs so the block's own arguments are made at the inner level.
			// For a block with argument x that refers to x, written at method level, both the
			// argument and the reference get level 1.
			++m_level;
			blockArgs(_t, f, args);
			_t = retTree_;
			return_found = statements(_t, f, stmt_list);
			_t = retTree_;
			// Lowered again before MakeBlock, which restores the enclosing level for whatever
			// follows the block.
			--m_level;
			
			_t = tmp49_AST_in;
			_t = _t.getNextSibling();
			// return_found covers this block's statements only; it is not merged into the flag of
			// the enclosing statements.
			rc = f.MakeBlock (args, stmt_list, return_found);
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Reads the optional BLOCK_ARGS node and appends its names to args. A statement node or the
	/// end of the children means the block takes no arguments, and args stays empty.
	/// </summary>
	public   void blockArgs(AST _t,
		ICompileFactory f, ArrayList args
	)
{
		
		
		try {      // for error handling
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case BLOCK_ARGS: 
			{
				AST tmp50_AST_in = (AST) _t;
				match(_t,BLOCK_ARGS);
				_t = _t.getFirstChild();
				blockArgNames(_t, f, args);
				_t = retTree_;
				
				_t = tmp50_AST_in;
				_t = _t.getNextSibling();
				break;
			}
			
			case RETURN: 
			case EXPRESSION: 
			case ASSIGNMENT: 
			case NULL_TREE_LOOKAHEAD: 
			{
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
	}
	
	/// <summary>
	/// Appends a temporary node for each TEMP_NAME child in order, stopping at the first other
	/// node. Zero names is allowed.
	/// </summary>
	public   void blockArgNames(AST _t,
		ICompileFactory f, ArrayList args
	)
{
		
		
		try {      // for error handling
			{    // ( ... )*
				for (;;)
				{
					if (_t == null) _t = ASTNULL;
					if ((_t.Type == TEMP_NAME))
					{
						IAbstractNode arg = null;  
						arg = tempNode(_t, f);
						_t = retTree_;
						args.Add ( arg );
					}
					else
					{
						break;
					}
					
				}
			}    // ( ... )*
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
	}
	
	/// <summary>
	/// Makes a block argument through MakeTemporary from the text under the TEMP_NAME node, at the
	/// current block level.
	/// </summary>
	public   IAbstractNode  tempNode(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		AST  p = null;
		
		try {      // for error handling
			AST tmp51_AST_in = (AST) _t;
			match(_t,TEMP_NAME);
			_t = _t.getFirstChild();
			p = _t;
			if (_t == null) throw new MismatchedTokenException();
			_t = _t.getNextSibling();
			
			_t = tmp51_AST_in;
			_t = _t.getNextSibling();
			rc = f.MakeTemporary (p.getText(), m_level );
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Builds a cascade from the message already made for the expression and the parts under a
	/// CASCADED_MESSAGES node. casc starts with that first message, and each further part is built
	/// against rcvr, which expression supplies as its primary. MakeCascade then receives rcvr and
	/// the full list. For "x foo; bar" the list holds foo and bar, both sent to x.
	/// </summary>
	public   IAbstractNode  cascades(AST _t,
		ICompileFactory f, IAbstractNode rcvr,
		IAbstractNode msg
	)
{
		IAbstractNode rc=msg;
		
		
		try {      // for error handling
			// rc is set to msg first, so a failed match still returns the first message on its
			// own.
			rc = msg;  
			ArrayList casc = new ArrayList();
			casc.Add ( msg );	
			AST tmp52_AST_in = (AST) _t;
			match(_t,CASCADED_MESSAGES);
			_t = _t.getFirstChild();
			cascadedMessages(_t, f, rcvr, casc);
			_t = retTree_;
			
			_t = tmp52_AST_in;
			_t = _t.getNextSibling();
			rc = f.MakeCascade (rcvr, casc);
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Appends one message per child, each built by message on the same rcvr rather than on the
	/// previous part. At least one part is required, or the rule reports an error.
	/// </summary>
	public   void cascadedMessages(AST _t,
		ICompileFactory f, IAbstractNode rcvr, ArrayList msgs
	)
{
		
		
		try {      // for error handling
			IAbstractNode msg = null;  
			{    // ( ... )+
				int _cnt292=0;
				for (;;)
				{
					if (_t == null) _t = ASTNULL;
					if (((_t.Type == BINARY_MESSAGE) || (_t.Type == KEYWORD_MESSAGE) || (_t.Type == UNARY_MESSAGE)))
					{
						msg = message(_t, f, rcvr);
						_t = retTree_;
						msgs.Add ( msg );
					}
					else
					{
						if (_cnt292 >= 1) { break; } else { throw new NoViableAltException(_t); }
					}
					
					_cnt292++;
				}
			}    // ( ... )+
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
	}
	
	/// <summary>
	/// Builds a single send of any kind on rcvr. Cascade parts use this because each part is a
	/// separate send on the shared receiver, whereas messages chains its sends.
	/// </summary>
	public   IAbstractNode  message(AST _t,
		ICompileFactory f, IAbstractNode rcvr
	)
{
		IAbstractNode rc=rcvr;
		
		
		try {      // for error handling
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case BINARY_MESSAGE: 
			{
				rc = binaryMessage(_t, f, rc);
				_t = retTree_;
				break;
			}
			
			case UNARY_MESSAGE: 
			{
				rc = unaryMessage(_t, f, rc);
				_t = retTree_;
				break;
			}
			
			case KEYWORD_MESSAGE: 
			{
				rc = keywordMessage(_t, f, rc);
				_t = retTree_;
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Folds a chain of sends onto rcvr from left to right, each send's result becoming the next
	/// receiver. The accepted shapes are one or more binary sends then an optional keyword send, a
	/// lone keyword send, or unary sends then binary sends then an optional keyword send. For "3 +
	/// 4 * 5" the result is * 5 sent to the result of + 4 sent to 3.
	/// </summary>
	public   IAbstractNode  messages(AST _t,
		ICompileFactory f, IAbstractNode rcvr
	)
{
		IAbstractNode rc=rcvr;
		
		
		try {      // for error handling
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case BINARY_MESSAGE: 
			{
				{    // ( ... )+
					int _cnt298=0;
					for (;;)
					{
						if (_t == null) _t = ASTNULL;
						if ((_t.Type == BINARY_MESSAGE))
						{
							rc = binaryMessage(_t, f, rc);
							_t = retTree_;
						}
						else
						{
							// This branch was entered on a binary node, so the first pass always
							// finds one. The loop then exits at the first node of another kind.
							if (_cnt298 >= 1) { break; } else { throw new NoViableAltException(_t); }
						}
						
						_cnt298++;
					}
				}    // ( ... )+
				{
					if (_t == null) _t = ASTNULL;
					switch ( _t.Type )
					{
						
					// A keyword send can come only last, and it takes the whole chain so far as
					// its receiver.
					case KEYWORD_MESSAGE: 
					{
						rc = keywordMessage(_t, f, rc);
						_t = retTree_;
						break;
					}
					
					// A cascade or the end of the children closes the chain; any other node is an
					// error.
					case NULL_TREE_LOOKAHEAD: 
					case CASCADED_MESSAGES: 
					{
						break;
					}
					
					default:
					{
						throw new NoViableAltException(_t);
					}
					 }
				}
				break;
			}
			
			case KEYWORD_MESSAGE: 
			{
				rc = keywordMessage(_t, f, rc);
				_t = retTree_;
				break;
			}
			
			// Each stage consumes its own run of nodes: one or more unary sends, then zero or more
			// binary sends, then at most one keyword send.
			case UNARY_MESSAGE: 
			{
				{    // ( ... )+
					int _cnt301=0;
					for (;;)
					{
						if (_t == null) _t = ASTNULL;
						if ((_t.Type == UNARY_MESSAGE))
						{
							rc = unaryMessage(_t, f, rc);
							_t = retTree_;
						}
						else
						{
							if (_cnt301 >= 1) { break; } else { throw new NoViableAltException(_t); }
						}
						
						_cnt301++;
					}
				}    // ( ... )+
				{    // ( ... )*
					for (;;)
					{
						if (_t == null) _t = ASTNULL;
						if ((_t.Type == BINARY_MESSAGE))
						{
							rc = binaryMessage(_t, f, rc);
							_t = retTree_;
						}
						else
						{
							break;
						}
						
					}
				}    // ( ... )*
				{
					if (_t == null) _t = ASTNULL;
					switch ( _t.Type )
					{
						
					case KEYWORD_MESSAGE: 
					{
						rc = keywordMessage(_t, f, rc);
						_t = retTree_;
						break;
					}
					
					case NULL_TREE_LOOKAHEAD: 
					case CASCADED_MESSAGES: 
					{
						break;
					}
					
					default:
					{
						throw new NoViableAltException(_t);
					}
					 }
				}
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Returns the text under one KEYWORD node, which is a single part of a keyword send.
	/// </summary>
	public   String  keyword(AST _t)
{
		String selector = "";
		
		AST  p = null;
		
		try {      // for error handling
			AST tmp53_AST_in = (AST) _t;
			match(_t,KEYWORD);
			_t = _t.getFirstChild();
			p = _t;
			if (_t == null) throw new MismatchedTokenException();
			_t = _t.getNextSibling();
			
			_t = tmp53_AST_in;
			_t = _t.getNextSibling();
			selector = p.getText();
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return selector;
	}
	
	/// <summary>
	/// Builds one keyword send on rcvr from all the parts under the KEYWORD_MESSAGE node. The
	/// joined selector decides the pattern: parts "to:" and "do:" make one send with selector
	/// "to:do:", two arguments and the index-loop pattern.
	/// </summary>
	public   IAbstractNode  keywordMessage(AST _t,
		ICompileFactory f, IAbstractNode rcvr
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			ArrayList args = new ArrayList();
			String selector = "";
			
			AST tmp54_AST_in = (AST) _t;
			match(_t,KEYWORD_MESSAGE);
			_t = _t.getFirstChild();
			selector = keywordParts(_t, f, args);
			_t = retTree_;
			
			_t = tmp54_AST_in;
			_t = _t.getNextSibling();
			rc = f.MakeMessage (rcvr, selector, args, MsgType(selector, f));
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Reads one or more KEYWORD children, each followed by its operand. It joins the keyword texts
	/// into the selector in order and appends each operand to args, so args lines up with the
	/// parts.
	/// </summary>
	public   String  keywordParts(AST _t,
		ICompileFactory f, ArrayList args
	)
{
		String selector="";
		
		
		try {      // for error handling
			String part = "";
			IAbstractNode operand = null;
			
			{    // ( ... )+
				int _cnt307=0;
				for (;;)
				{
					if (_t == null) _t = ASTNULL;
					if ((_t.Type == KEYWORD))
					{
						part = keyword(_t);
						_t = retTree_;
						operand = keywordOperand(_t, f);
						_t = retTree_;
						selector += part;
						args.Add ( operand );
					}
					else
					{
						// A keyword message with no KEYWORD child is an error; the selector then
						// comes back empty and args is unchanged.
						if (_cnt307 >= 1) { break; } else { throw new NoViableAltException(_t); }
					}
					
					_cnt307++;
				}
			}    // ( ... )+
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return selector;
	}
	
	/// <summary>
	/// Reads a keyword argument, which has no node of its own: it takes the siblings that follow a
	/// KEYWORD node. These are a binary operand, which already includes its unary sends, then any
	/// binary sends on it. A keyword send inside an argument can appear only through a nested
	/// expression primary.
	/// </summary>
	public   IAbstractNode  keywordOperand(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			rc = binaryOperand(_t, f);
			_t = retTree_;
			{    // ( ... )*
				for (;;)
				{
					if (_t == null) _t = ASTNULL;
					if ((_t.Type == BINARY_MESSAGE))
					{
						rc = binaryMessage(_t, f, rc);
						_t = retTree_;
					}
					else
					{
						break;
					}
					
				}
			}    // ( ... )*
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Chooses a literal rule by node kind. Arrays and symbols arrive wrapped in SHARP_CONSTANT and
	/// are unwrapped by sharpConstant.
	/// </summary>
	public   IAbstractNode  literal(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case LIT_CHAR: 
			{
				rc = litChar(_t, f);
				_t = retTree_;
				break;
			}
			
			case LIT_STR: 
			{
				rc = litStr(_t, f);
				_t = retTree_;
				break;
			}
			
			case NUMBER_CONSTANT: 
			{
				rc = litNum(_t, f);
				_t = retTree_;
				break;
			}
			
			case RESERVED_SYMBOL: 
			{
				rc = reservedSymbol(_t, f);
				_t = retTree_;
				break;
			}
			
			case SHARP_CONSTANT: 
			{
				rc = sharpConstant(_t, f);
				_t = retTree_;
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Makes a character literal from the first child's text, tagged LIT_CHAR for the factory.
	/// </summary>
	public   IAbstractNode  litChar(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		AST  p = null;
		
		try {      // for error handling
			AST tmp55_AST_in = (AST) _t;
			match(_t,LIT_CHAR);
			_t = _t.getFirstChild();
			p = _t;
			if (_t == null) throw new MismatchedTokenException();
			_t = _t.getNextSibling();
			
			_t = tmp55_AST_in;
			_t = _t.getNextSibling();
			rc = f.MakeLiteral (p.getText(), LIT_CHAR);
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// NUMBER_CONSTANT wraps one LIT_INT or LIT_DEC node, and the result is whatever the inner
	/// literal rule made.
	/// </summary>
	public   IAbstractNode  litNum(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			AST tmp56_AST_in = (AST) _t;
			match(_t,NUMBER_CONSTANT);
			_t = _t.getFirstChild();
			rc = litIntOrDec(_t, f);
			_t = retTree_;
			
			_t = tmp56_AST_in;
			_t = _t.getNextSibling();
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Makes a literal tagged RESERVED_SYMBOL from the first child's text.
	/// </summary>
	public   IAbstractNode  reservedSymbol(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		AST  p = null;
		
		try {      // for error handling
			AST tmp57_AST_in = (AST) _t;
			match(_t,RESERVED_SYMBOL);
			_t = _t.getFirstChild();
			p = _t;
			if (_t == null) throw new MismatchedTokenException();
			_t = _t.getNextSibling();
			
			_t = tmp57_AST_in;
			_t = _t.getNextSibling();
			rc = f.MakeLiteral (p.getText(), RESERVED_SYMBOL);
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Makes a string literal tagged LIT_STR from the first child's text.
	/// </summary>
	public   IAbstractNode  litStr(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		AST  p = null;
		
		try {      // for error handling
			AST tmp58_AST_in = (AST) _t;
			match(_t,LIT_STR);
			_t = _t.getFirstChild();
			p = _t;
			if (_t == null) throw new MismatchedTokenException();
			_t = _t.getNextSibling();
			
			_t = tmp58_AST_in;
			_t = _t.getNextSibling();
			rc = f.MakeLiteral (p.getText(), LIT_STR);
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// SHARP_CONSTANT wraps one array or selector node, which sharpLiteral turns into the literal.
	/// </summary>
	public   IAbstractNode  sharpConstant(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			AST tmp59_AST_in = (AST) _t;
			match(_t,SHARP_CONSTANT);
			_t = _t.getFirstChild();
			rc = sharpLiteral(_t, f);
			_t = retTree_;
			
			_t = tmp59_AST_in;
			_t = _t.getNextSibling();
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Chooses the integer or decimal rule by node kind; any other kind is an error and yields
	/// null.
	/// </summary>
	public   IAbstractNode  litIntOrDec(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case LIT_INT: 
			{
				rc = litInt(_t, f);
				_t = retTree_;
				break;
			}
			
			case LIT_DEC: 
			{
				rc = litDec(_t, f);
				_t = retTree_;
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Makes an integer literal tagged LIT_INT from the text under the node.
	/// </summary>
	public   IAbstractNode  litInt(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		AST  p = null;
		
		try {      // for error handling
			AST tmp60_AST_in = (AST) _t;
			match(_t,LIT_INT);
			_t = _t.getFirstChild();
			p = _t;
			if (_t == null) throw new MismatchedTokenException();
			_t = _t.getNextSibling();
			
			_t = tmp60_AST_in;
			_t = _t.getNextSibling();
			rc = f.MakeLiteral (p.getText(), LIT_INT);
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Makes a decimal literal tagged LIT_DEC from the text under the node.
	/// </summary>
	public   IAbstractNode  litDec(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		AST  p = null;
		
		try {      // for error handling
			AST tmp61_AST_in = (AST) _t;
			match(_t,LIT_DEC);
			_t = _t.getFirstChild();
			p = _t;
			if (_t == null) throw new MismatchedTokenException();
			_t = _t.getNextSibling();
			
			_t = tmp61_AST_in;
			_t = _t.getNextSibling();
			rc = f.MakeLiteral (p.getText(), LIT_DEC);
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Makes a literal array or a symbol. For an array it keeps the LIT_ARRAY node in p and gives
	/// litArray the first child. Selector nodes go to litSymbol as they stand, because the selector
	/// rules match those nodes themselves.
	/// </summary>
	public   IAbstractNode  sharpLiteral(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		AST  p = null;
		
		try {      // for error handling
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case LIT_ARRAY: 
			{
				p = _t;
				match(_t,LIT_ARRAY);
				_t = _t.getFirstChild();
				rc = litArray(_t, f);
				_t = retTree_;
				// Returning to p discards wherever litArray stopped, so children it did not accept
				// do not leak into the caller's position.
				_t = p;
				_t = _t.getNextSibling();
				break;
			}
			
			case BINARY_SELECTOR: 
			case KEYWORD_SELECTOR: 
			case UNARY_SELECTOR: 
			{
				rc = litSymbol(_t, f);
				_t = retTree_;
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Makes a symbol literal from a selector node of any of the three kinds, passing the selector
	/// text with kind LIT_SYMBOL.
	/// </summary>
	public   IAbstractNode  litSymbol(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			String s ="";
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case UNARY_SELECTOR: 
			{
				s = unarySelector(_t);
				_t = retTree_;
				break;
			}
			
			case BINARY_SELECTOR: 
			{
				s = binarySelector(_t);
				_t = retTree_;
				break;
			}
			
			case KEYWORD_SELECTOR: 
			{
				s = keywordSelector(_t);
				_t = retTree_;
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
			// Reached only after one of the selector cases. On any other node the throw skips
			// MakeLiteral and rc stays null.
			rc = f.MakeLiteral ( s, LIT_SYMBOL );
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Collects the elements of a literal array from the LIT_ARRAY node's children and hands them
	/// to MakeArray. An array with no elements gives MakeArray an empty list.
	/// </summary>
	public   IAbstractNode  litArray(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			ArrayList elements = new ArrayList();
			IAbstractNode item = null;
			{    // ( ... )*
				for (;;)
				{
					if (_t == null) _t = ASTNULL;
					// tokenSet_0_ holds the node kinds that can start an element, and the loop
					// ends at the first node outside it. Nested arrays recurse through
					// litArrayElement and sharpLiteral.
					if ((tokenSet_0_.member(_t.Type)))
					{
						item = litArrayElement(_t, f);
						_t = retTree_;
						elements.Add ( item );
					}
					else
					{
						break;
					}
					
				}
			}    // ( ... )*
			rc = f.MakeArray ( elements );
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Inside a literal array, arrays and symbols appear as bare LIT_ARRAY and selector nodes with
	/// no SHARP_CONSTANT wrapper, so they go straight to sharpLiteral.
	/// </summary>
	public   IAbstractNode  litArrayElement(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case LIT_CHAR: 
			{
				rc = litChar(_t, f);
				_t = retTree_;
				break;
			}
			
			case NUMBER_CONSTANT: 
			{
				rc = litNum(_t, f);
				_t = retTree_;
				break;
			}
			
			case RESERVED_SYMBOL: 
			{
				rc = reservedSymbol(_t, f);
				_t = retTree_;
				break;
			}
			
			case LIT_STR: 
			{
				rc = litStr(_t, f);
				_t = retTree_;
				break;
			}
			
			case BINARY_SELECTOR: 
			case KEYWORD_SELECTOR: 
			case LIT_ARRAY: 
			case UNARY_SELECTOR: 
			{
				rc = sharpLiteral(_t, f);
				_t = retTree_;
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Makes a literal tagged PSEUDO_RECEIVER from the text under the node, as written.
	/// </summary>
	public   IAbstractNode  pseudoReceiver(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc = null; 
		
		AST  p = null;
		
		try {      // for error handling
			AST tmp62_AST_in = (AST) _t;
			match(_t,PSEUDO_RECEIVER);
			_t = _t.getFirstChild();
			p = _t;
			if (_t == null) throw new MismatchedTokenException();
			_t = _t.getNextSibling();
			
			_t = tmp62_AST_in;
			_t = _t.getNextSibling();
			rc = f.MakeLiteral (p.getText(), PSEUDO_RECEIVER);
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Takes only an expression as the return node's child, so a returned assignment does not match.
	/// </summary>
	public   IAbstractNode  returnExpression(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			IAbstractNode expr = null; 
			
			AST tmp63_AST_in = (AST) _t;
			match(_t,RETURN);
			_t = _t.getFirstChild();
			expr = expression(_t, f);
			_t = retTree_;
			
			_t = tmp63_AST_in;
			_t = _t.getNextSibling();
			// statements calls IsReturnNode on the node made here, as it does on every other
			// statement, to set its return flag.
			rc = f.MakeReturn ( expr );
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Routes one statement node by kind: assignments and expressions to assignmentOrExpression,
	/// and return nodes to returnExpression.
	/// </summary>
	public   IAbstractNode  statement(AST _t,
		ICompileFactory f
	)
{
		IAbstractNode rc=null;
		
		
		try {      // for error handling
			if (_t == null) _t = ASTNULL;
			switch ( _t.Type )
			{
				
			case ASSIGNMENT: 
			case EXPRESSION: 
			{
				rc = assignmentOrExpression(_t, f);
				_t = retTree_;
				break;
			}
			
			case RETURN: 
			{
				rc = returnExpression(_t, f);
				_t = retTree_;
				break;
			}
			
			default:
			{
				throw new NoViableAltException(_t);
			}
			 }
		}
		
		catch( RecognitionException ex ) {
			reportError(ex);
			if (_t != null) {_t = _t.getNextSibling();}
		}
		retTree_ = _t;
		return rc;
	}
	
	/// <summary>
	/// Builds the four 64-bit words behind tokenSet_0_; litArray tests node kinds against the set
	/// built from them.
	/// </summary>
	private static long[] mk_tokenSet_0_()
	{
		long[] data = { 0L, 2158288928L, 0L, 0L};
		return data;
	}
	/// <summary>
	/// Names for the token types, indexed by each type's value, with each name wrapped in quotes.
	/// Placeholder entries fill the values 0 and 2, which have no constants.
	/// </summary>
	public static readonly System.String[] tokenNames_ = new string[] {
		"\"<0>\"",
		"\"EOF\"",
		"\"<2>\"",
		"\"NULL_TREE_LOOKAHEAD\"",
		"\"NextToken\"",
		"\"CharAlpha\"",
		"\"CharAnd\"",
		"\"CharAt\"",
		"\"CharBang\"",
		"\"CharBar\"",
		"\"CharCaret\"",
		"\"CharColon\"",
		"\"CharComma\"",
		"\"CharCr\"",
		"\"CharDblQuote\"",
		"\"CharDigit\"",
		"\"CharDiv\"",
		"\"CharDollar\"",
		"\"CharEqual\"",
		"\"CharExp\"",
		"\"CharFf\"",
		"\"CharGreater\"",
		"\"CharLBracket\"",
		"\"CharLess\"",
		"\"CharLf\"",
		"\"CharLower\"",
		"\"CharLParen\"",
		"\"CharMinus\"",
		"\"CharMod\"",
		"\"CharNonAlpha\"",
		"\"CharNot\"",
		"\"CharPercent\"",
		"\"CharPeriod\"",
		"\"CharPlus\"",
		"\"CharRadix\"",
		"\"CharRBracket\"",
		"\"CharRParen\"",
		"\"CharSemi\"",
		"\"CharSharp\"",
		"\"CharSp\"",
		"\"CharSQuote\"",
		"\"CharStar\"",
		"\"CharTab\"",
		"\"CharUpper\"",
		"\"LitChar\"",
		"\"LitDec\"",
		"\"LitDecExp\"",
		"\"LitFalse\"",
		"\"LitInt\"",
		"\"LitIntBas\"",
		"\"LitNil\"",
		"\"LitSelf\"",
		"\"LitStr1\"",
		"\"LitStr2\"",
		"\"LitSuper\"",
		"\"LitTrue\"",
		"\"Assign\"",
		"\"Comment\"",
		"\"Identifier\"",
		"\"Keyword\"",
		"\"KeywordSeq\"",
		"\"Op\"",
		"\"OpSeq\"",
		"\"Primitive\"",
		"\"Ws\"",
		"\"ASSIGNMENT\"",
		"\"BINARY_MESSAGE\"",
		"\"BINARY_OPERAND\"",
		"\"BINARY_PATTERN\"",
		"\"BINARY_SELECTOR\"",
		"\"BLOCK\"",
		"\"BLOCK_ARGS\"",
		"\"CASCADED_MESSAGES\"",
		"\"EXPRESSION\"",
		"\"KEYWORD\"",
		"\"KEYWORD_MESSAGE\"",
		"\"KEYWORD_PATTERN\"",
		"\"KEYWORD_SELECTOR\"",
		"\"LIT_ARRAY\"",
		"\"LIT_CHAR\"",
		"\"LIT_DEC\"",
		"\"LIT_INT\"",
		"\"LIT_STR\"",
		"\"LIT_SYMBOL\"",
		"\"METHOD\"",
		"\"NUMBER_CONSTANT\"",
		"\"PRIMITIVE\"",
		"\"RESERVED_SYMBOL\"",
		"\"PSEUDO_RECEIVER\"",
		"\"RETURN\"",
		"\"SHARP_CONSTANT\"",
		"\"TEMP_NAME\"",
		"\"TEMPORARIES\"",
		"\"UNARY_MESSAGE\"",
		"\"UNARY_PATTERN\"",
		"\"UNARY_SELECTOR\"",
		"\"VARIABLE_NAME\"",
		"\"LitIntRadixed\""
	};
	
	/// <summary>
	/// Built once at class initialization and shared by every instance; litArray is its only user
	/// in this class.
	/// </summary>
	public static readonly BitSet tokenSet_0_ = new BitSet(mk_tokenSet_0_());
	}
}
