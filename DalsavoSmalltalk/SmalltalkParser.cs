/*
 * Parses the tokens of one Smalltalk method into a tree: a message pattern, then optional
 * temporaries, an optional primitive and a list of statements. Each rule method reads lookahead
 * through LA(1) and LA(2), consumes tokens with match, and leaves its subtree in the shared
 * returnAST field, which the caller must read before calling the next rule because every rule
 * clears it first. Children are collected in a local ASTPair, and most rules then wrap them under
 * one of the imaginary node types such as METHOD or EXPRESSION. Attaching and wrapping are guarded
 * by inputState.guessing being zero, and within this class only assignmentOrExpression raises that
 * counter, during its trial parse. A token that fits no alternative raises NoViableAltException
 * with that token and the file name.
 */
using DalsavoParser;

namespace DalsavoSmalltalk
{
	/// <summary>
	/// Extends LLkParser, whose lookahead depth k the constructors fix. The public constructors use
	/// two tokens because assignmentOrExpression must see an Assign token right after an
	/// Identifier.
	/// </summary>
	public class SmalltalkParser:DalsavoParser.LLkParser
	{
		/// <summary>
		/// Each token type value is also an index into tokenNames_ and must stay in step with it.
		/// Values 65 to 96 are imaginary node types produced by the parser, not by the lexer.
		/// </summary>
		new public const int EOF = 1;
		new public const int NULL_TREE_LOOKAHEAD = 3;
		new public const int NextToken = 4;
		new public const int CharAlpha = 5;
		new public const int CharAnd = 6;
		new public const int CharAt = 7;
		new public const int CharBang = 8;
		new public const int CharBar = 9;
		new public const int CharCaret = 10;
		new public const int CharColon = 11;
		new public const int CharComma = 12;
		new public const int CharCr = 13;
		new public const int CharDblQuote = 14;
		new public const int CharDigit = 15;
		new public const int CharDiv = 16;
		new public const int CharDollar = 17;
		new public const int CharEqual = 18;
		new public const int CharExp = 19;
		new public const int CharFf = 20;
		new public const int CharGreater = 21;
		new public const int CharLBracket = 22;
		new public const int CharLess = 23;
		new public const int CharLf = 24;
		new public const int CharLower = 25;
		new public const int CharLParen = 26;
		new public const int CharMinus = 27;
		new public const int CharMod = 28;
		new public const int CharNonAlpha = 29;
		new public const int CharNot = 30;
		new public const int CharPercent = 31;
		new public const int CharPeriod = 32;
		new public const int CharPlus = 33;
		new public const int CharRadix = 34;
		new public const int CharRBracket = 35;
		new public const int CharRParen = 36;
		new public const int CharSemi = 37;
		new public const int CharSharp = 38;
		new public const int CharSp = 39;
		new public const int CharSQuote = 40;
		new public const int CharStar = 41;
		new public const int CharTab = 42;
		new public const int CharUpper = 43;
		new public const int LitChar = 44;
		new public const int LitDec = 45;
		/// <summary>
		/// Matched only inside assignmentOrExpression, where LA(2) == Assign is the cue that an
		/// assignment chain starts; the token itself leaves no node in the tree.
		/// </summary>
		new public const int LitDecExp = 46;
		new public const int LitFalse = 47;
		new public const int LitInt = 48;
		new public const int LitIntBas = 49;
		/// <summary>
		/// Distinct from Keyword: only keywordSelector matches it, so it is accepted after '#' and
		/// inside literal arrays but never in a message send or a method pattern.
		/// </summary>
		new public const int LitNil = 50;
		new public const int LitSelf = 51;
		new public const int LitStr1 = 52;
		/// <summary>
		/// Accepted only by MethodBody, between the temporaries and the first statement; the
		/// statements rules have no case for it.
		/// </summary>
		new public const int LitStr2 = 53;
		new public const int LitSuper = 54;
		new public const int LitTrue = 55;
		new public const int Assign = 56;
		new public const int Comment = 57;
		new public const int Identifier = 58;
		new public const int Keyword = 59;
		new public const int KeywordSeq = 60;
		new public const int Op = 61;
		new public const int OpSeq = 62;
		new public const int Primitive = 63;
		new public const int Ws = 64;
		new public const int ASSIGNMENT = 65;
		new public const int BINARY_MESSAGE = 66;
		new public const int BINARY_OPERAND = 67;
		new public const int BINARY_PATTERN = 68;
		new public const int BINARY_SELECTOR = 69;
		new public const int BLOCK = 70;
		new public const int BLOCK_ARGS = 71;
		new public const int CASCADED_MESSAGES = 72;
		new public const int EXPRESSION = 73;
		new public const int KEYWORD = 74;
		new public const int KEYWORD_MESSAGE = 75;
		new public const int KEYWORD_PATTERN = 76;
		new public const int KEYWORD_SELECTOR = 77;
		new public const int LIT_ARRAY = 78;
		new public const int LIT_CHAR = 79;
		new public const int LIT_DEC = 80;
		new public const int LIT_INT = 81;
		new public const int LIT_STR = 82;
		new public const int LIT_SYMBOL = 83;
		new public const int METHOD = 84;
		new public const int NUMBER_CONSTANT = 85;
		new public const int PRIMITIVE = 86;
		new public const int RESERVED_SYMBOL = 87;
		new public const int PSEUDO_RECEIVER = 88;
		new public const int RETURN = 89;
		new public const int SHARP_CONSTANT = 90;
		new public const int TEMP_NAME = 91;
		new public const int TEMPORARIES = 92;
		new public const int UNARY_MESSAGE = 93;
		new public const int UNARY_PATTERN = 94;
		new public const int UNARY_SELECTOR = 95;
		new public const int VARIABLE_NAME = 96;
		/// <summary>
		/// A lexer token numbered after the imaginary node types; 97 is also the last index of
		/// tokenNames_ and the maximum node type given to the AST factory, so all three must move
		/// together.
		/// </summary>
		new public const int LitIntRadixed = 97;


		/// <summary>
		/// Hides the base initialize with new. Every constructor calls this one, so tokenNames
		/// points at this grammar's table and the AST factory is set up before any rule can run.
		/// </summary>
		protected new void initialize()
		{
            this.tokenNames = tokenNames_;
            this.initializeFactory();
		}
		
		/// <summary>
		/// Lets a subclass pick its own lookahead depth; no decision in this class reads further
		/// ahead than LA(2).
		/// </summary>
		protected SmalltalkParser(TokenBuffer tokenBuf, int k):base(tokenBuf, k)
		{
			initialize();
		}
		
		/// <summary>
		/// Default for a buffered token source, with the depth fixed at two tokens.
		/// </summary>
		public SmalltalkParser(TokenBuffer tokenBuf):this(tokenBuf, 2)
		{
		}
		
		/// <summary>
		/// Same as the TokenBuffer pair above, but the tokens come straight from a TokenStream.
		/// </summary>
		protected SmalltalkParser(TokenStream lexer, int k):base(lexer, k)
		{
			initialize();
		}
		
		public SmalltalkParser(TokenStream lexer):this(lexer, 2)
		{
		}
		
		/// <summary>
		/// Starts from an existing ParserSharedInputState, also with a depth of two, and
		/// initializes like the other constructors.
		/// </summary>
		public SmalltalkParser(ParserSharedInputState state):base(state, 2)
		{
			initialize();
		}
		
		/// <summary>
		/// Top-level rule. Leaves METHOD(pattern, body...) in returnAST, or null when the first
		/// token is EOF, so an empty input parses without error and yields no tree.
		/// </summary>
		public void  method()
		{
			
			// Cleared first so that a rule which builds nothing hands back null, not the tree left
			// by the previous rule.
			returnAST = null;
			// Each rule owns a fresh ASTPair, so children gathered here stay apart from the
			// caller's list until the caller attaches returnAST.
			ASTPair currentAST = new ASTPair();
			AST method_AST = null;
			
			// The first token alone decides. A leading CharBar goes to messagePattern as the
			// binary selector '|', never to temporaries, because a method must open with its
			// pattern.
			switch ( LA(1) )
			{
			
				case CharBar:  case CharComma:  case CharMinus:  case Identifier:
				case Keyword:  case Op:  case OpSeq:  
				{
					
					
					messagePattern();
					if (0 == inputState.guessing)
					{
						// The pattern and then the body's results become consecutive siblings; the
						// body can add several of them (temporaries, primitive, statements).
						astFactory.addASTChild(currentAST, returnAST);
					}
					MethodBody();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					if ( 0 == inputState.guessing )
					{
						method_AST = currentAST.root;
						// currentAST.root is the first of the collected siblings; make puts a new
						// METHOD node above that whole chain. Resetting child to the last sibling
						// through getFirstChild and advanceChildToEnd keeps any later append at
						// the end of the list. The same wrap recurs in every rule that builds an
						// imaginary node.
						method_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(METHOD,"METHOD")).add(method_AST));
						currentAST.root = method_AST;
						currentAST.child = method_AST!=null &&method_AST.getFirstChild()!=null?
							method_AST.getFirstChild():method_AST;
						currentAST.advanceChildToEnd();
					}
					// Reads root again so that, while guessing, the rule still returns whatever
					// was collected even though no wrap took place.
					method_AST = currentAST.root;
					break;
				}
				
				case EOF:  
				{
					method_AST = currentAST.root;
					break;
				}
				
			default:
				{
					// LT(1) is the token that none of the alternatives accepted, so the error
					// points at it.
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			returnAST = method_AST;
		}
		
		/// <summary>
		/// Chooses a unary, binary or keyword header from the first token and adds no node of its
		/// own, so METHOD's first child is directly UNARY_PATTERN, BINARY_PATTERN or
		/// KEYWORD_PATTERN.
		/// </summary>
		protected void  messagePattern()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST messagePattern_AST = null;
			
			switch ( LA(1) )
			{
			
				case Identifier:  
				{
					
					
					unaryPattern();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					messagePattern_AST = currentAST.root;
					break;
				}
				
				// These five token types are the ones binarySelector accepts; the lists in
				// messagePattern, message and messages have to stay in step with it when an
				// operator token type is added.
				case CharBar:  case CharComma:  case CharMinus:  case Op:
				case OpSeq:  
				{
					
					
					binaryPattern();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					messagePattern_AST = currentAST.root;
					break;
				}
				
				case Keyword:  
				{
					
					
					keywordPattern();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					messagePattern_AST = currentAST.root;
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			returnAST = messagePattern_AST;
		}
		
		/// <summary>
		/// Temporaries, primitive and statements are tried in this fixed order, and none of them is
		/// wrapped, so they follow the pattern as siblings under METHOD. For CharBar Identifier
		/// CharBar Primitive EOF the body yields TEMPORARIES, then PRIMITIVE, and statements adds
		/// nothing.
		/// </summary>
		protected void  MethodBody()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST MethodBody_AST = null;
			
			{
				// Only CharBar opens temporaries. The long case list holds the tokens that may
				// legally come instead, so a wrong token fails here and not deeper in statements.
				switch ( LA(1) )
				{
				
					case CharBar:  
					{
						
						
						temporaries();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						break;
					}
					
					case EOF:  case CharCaret:  case CharLBracket:  case CharLParen:
					case CharSharp:  case LitChar:  case LitDec:  case LitDecExp:
					case LitFalse:  case LitInt:  case LitNil:  case LitSelf:
					case LitStr1:  case LitStr2:  case LitSuper:  case LitTrue:
					case Identifier:  case Primitive:  case LitIntRadixed:  
					{
						break;
					}
					
				default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
				}
			}
			{
				// A primitive may come only after any temporaries and before the first statement;
				// a Primitive token later in the body reaches statements, which has no case for it
				// and throws.
				switch ( LA(1) )
				{
				
					case Primitive:  
					{
						
						
						primitive();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						break;
					}
					
					case EOF:  case CharCaret:  case CharLBracket:  case CharLParen:
					case CharSharp:  case LitChar:  case LitDec:  case LitDecExp:
					case LitFalse:  case LitInt:  case LitNil:  case LitSelf:
					case LitStr1:  case LitStr2:  case LitSuper:  case LitTrue:
					case Identifier:  case LitIntRadixed:  
					{
						break;
					}
					
				default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
				}
			}
			
			// Returns null for an empty body, so a method made of a pattern alone has only the
			// pattern under METHOD.
			statements();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			MethodBody_AST = currentAST.root;
			returnAST = MethodBody_AST;
		}
		
		/// <summary>
		/// Parses '|' name+ '|' into TEMPORARIES(VARIABLE_NAME...). The bars leave no nodes, and at
		/// least one name is required.
		/// </summary>
		protected void  temporaries()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST temporaries_AST = null;
			
			match(CharBar);
			{ // ( ... )+
				// Counts the names seen, so that a non-Identifier token means "done" after one
				// name but is an error at the start: for CharBar CharBar the loop finds no name
				// with the count still at 0 and throws.
				int _cnt449 = 0;
				for (;;)
				{
					if ((LA(1) == Identifier))
					{
						variableName();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else
					{
						if (_cnt449 >= 1)
						{
							break;
						}
						else
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
					}
					
					_cnt449++;
				}
			}    // ( ... )+
			// The closing bar is mandatory; the loop stops at the first non-Identifier token, and
			// that token must be CharBar.
			match(CharBar);
			if ( 0 == inputState.guessing )
			{
				temporaries_AST = currentAST.root;
				temporaries_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(TEMPORARIES,"TEMPORARIES")).add(temporaries_AST));
				currentAST.root = temporaries_AST;
				currentAST.child = temporaries_AST!=null &&temporaries_AST.getFirstChild()!=null?
					temporaries_AST.getFirstChild():temporaries_AST;
				currentAST.advanceChildToEnd();
			}
			temporaries_AST = currentAST.root;
			returnAST = temporaries_AST;
		}
		
		/// <summary>
		/// Wraps the single Primitive token as PRIMITIVE(Primitive); the leaf node is built from
		/// the token, so any text the lexer gave it stays with it.
		/// </summary>
		protected void  primitive()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST primitive_AST = null;
			AST tmp45_AST = null;
			// The leaf is made from LT(1) before match consumes the token; after match, LT(1)
			// would already be the next token.
			tmp45_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp45_AST);
			match(Primitive);
			if ( 0 == inputState.guessing )
			{
				primitive_AST = currentAST.root;
				primitive_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(PRIMITIVE,"PRIMITIVE")).add(primitive_AST));
				currentAST.root = primitive_AST;
				currentAST.child = primitive_AST!=null &&primitive_AST.getFirstChild()!=null?
					primitive_AST.getFirstChild():primitive_AST;
				currentAST.advanceChildToEnd();
			}
			primitive_AST = currentAST.root;
			returnAST = primitive_AST;
		}
		
		/// <summary>
		/// Returns null when the next token is EOF or ']', which is an empty method body or block.
		/// Otherwise it returns the flat sibling list from nonEmptyStatements. No node of its own
		/// is added, so statements appear directly as children of METHOD or BLOCK.
		/// </summary>
		protected void  statements()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST statements_AST = null;
			
			switch ( LA(1) )
			{
			
				case CharCaret:  case CharLBracket:  case CharLParen:  case CharSharp:
				case LitChar:  case LitDec:  case LitDecExp:  case LitFalse:
				case LitInt:  case LitNil:  case LitSelf:  case LitStr1:
				case LitStr2:  case LitSuper:  case LitTrue:  case Identifier:
				case LitIntRadixed:  
				{
					
					
					nonEmptyStatements();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					statements_AST = currentAST.root;
					break;
				}
				
				// These two tokens are the only ones that can end a statement sequence: EOF for
				// MethodBody and ']' for block.
				case EOF:  case CharRBracket:  
				{
					statements_AST = currentAST.root;
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			returnAST = statements_AST;
		}
		
		/// <summary>
		/// A unary header has no arguments, so the result is simply
		/// UNARY_PATTERN(UNARY_SELECTOR(Identifier)).
		/// </summary>
		protected void  unaryPattern()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST unaryPattern_AST = null;
			
			unarySelector();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			if ( 0 == inputState.guessing )
			{
				unaryPattern_AST = currentAST.root;
				unaryPattern_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(UNARY_PATTERN,"UNARY_PATTERN")).add(unaryPattern_AST));
				currentAST.root = unaryPattern_AST;
				currentAST.child = unaryPattern_AST!=null &&unaryPattern_AST.getFirstChild()!=null?
					unaryPattern_AST.getFirstChild():unaryPattern_AST;
				currentAST.advanceChildToEnd();
			}
			unaryPattern_AST = currentAST.root;
			returnAST = unaryPattern_AST;
		}
		
		/// <summary>
		/// A selector followed by exactly one argument name: for Op Identifier the result is
		/// BINARY_PATTERN(BINARY_SELECTOR(Op), VARIABLE_NAME(Identifier)).
		/// </summary>
		protected void  binaryPattern()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST binaryPattern_AST = null;
			
			binarySelector();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			variableName();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			if ( 0 == inputState.guessing )
			{
				binaryPattern_AST = currentAST.root;
				binaryPattern_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(BINARY_PATTERN,"BINARY_PATTERN")).add(binaryPattern_AST));
				currentAST.root = binaryPattern_AST;
				currentAST.child = binaryPattern_AST!=null &&binaryPattern_AST.getFirstChild()!=null?
					binaryPattern_AST.getFirstChild():binaryPattern_AST;
				currentAST.advanceChildToEnd();
			}
			binaryPattern_AST = currentAST.root;
			returnAST = binaryPattern_AST;
		}
		
		/// <summary>
		/// Reads one or more Keyword-name pairs into KEYWORD_PATTERN. Unlike keywordMessage, each
		/// Keyword token goes in as a bare leaf with no KEYWORD node above it, so a two-part
		/// pattern has four children that alternate Keyword and VARIABLE_NAME.
		/// </summary>
		protected void  keywordPattern()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST keywordPattern_AST = null;
			{ // ( ... )+
				int _cnt438 = 0;
				for (;;)
				{
					if ((LA(1) == Keyword))
					{
						
						AST tmp46_AST = null;
						// The leaf is created from LT(1) before match advances past the Keyword
						// token.
						tmp46_AST = astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp46_AST);
						match(Keyword);
						variableName();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else
					{
						if (_cnt438 >= 1)
						{
							break;
						}
						else
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
					}
					
					_cnt438++;
				}
			}    // ( ... )+
			if ( 0 == inputState.guessing )
			{
				keywordPattern_AST = currentAST.root;
				keywordPattern_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(KEYWORD_PATTERN,"KEYWORD_PATTERN")).add(keywordPattern_AST));
				currentAST.root = keywordPattern_AST;
				currentAST.child = keywordPattern_AST!=null &&keywordPattern_AST.getFirstChild()!=null?
					keywordPattern_AST.getFirstChild():keywordPattern_AST;
				currentAST.advanceChildToEnd();
			}
			keywordPattern_AST = currentAST.root;
			returnAST = keywordPattern_AST;
		}
		
		/// <summary>
		/// Wraps one Identifier as UNARY_SELECTOR. unaryPattern, unaryMessage and symbol all share
		/// it, so a change here alters method headers, unary sends and '#' symbols together.
		/// </summary>
		protected void  unarySelector()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST unarySelector_AST = null;
			AST tmp48_AST = null;
			tmp48_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp48_AST);
			match(Identifier);
			if ( 0 == inputState.guessing )
			{
				unarySelector_AST = currentAST.root;
				unarySelector_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(UNARY_SELECTOR,"UNARY_SELECTOR")).add(unarySelector_AST));
				currentAST.root = unarySelector_AST;
				currentAST.child = unarySelector_AST!=null &&unarySelector_AST.getFirstChild()!=null?
					unarySelector_AST.getFirstChild():unarySelector_AST;
				currentAST.advanceChildToEnd();
			}
			unarySelector_AST = currentAST.root;
			returnAST = unarySelector_AST;
		}
		
		/// <summary>
		/// Accepts one operator token of five kinds and wraps it as BINARY_SELECTOR. CharBar,
		/// CharComma and CharMinus have their own token types, separate from Op and OpSeq, so each
		/// needs its own case to count as a binary operator.
		/// </summary>
		protected void  binarySelector()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST binarySelector_AST = null;
			
			switch ( LA(1) )
			{
			
				case CharBar:  
				{
					
					AST tmp49_AST = null;
					tmp49_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp49_AST);
					match(CharBar);
					break;
				}
				
				case CharComma:  
				{
					
					AST tmp50_AST = null;
					tmp50_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp50_AST);
					match(CharComma);
					break;
				}
				
				case CharMinus:  
				{
					
					AST tmp51_AST = null;
					tmp51_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp51_AST);
					match(CharMinus);
					break;
				}
				
				case Op:  
				{
					
					AST tmp52_AST = null;
					tmp52_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp52_AST);
					match(Op);
					break;
				}
				
				case OpSeq:  
				{
					
					AST tmp53_AST = null;
					tmp53_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp53_AST);
					match(OpSeq);
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			// The selector token is kept as the only child, so its token type tells a consumer
			// which of the five forms appeared.
			if ( 0 == inputState.guessing )
			{
				binarySelector_AST = currentAST.root;
				binarySelector_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(BINARY_SELECTOR,"BINARY_SELECTOR")).add(binarySelector_AST));
				currentAST.root = binarySelector_AST;
				currentAST.child = binarySelector_AST!=null &&binarySelector_AST.getFirstChild()!=null?
					binarySelector_AST.getFirstChild():binarySelector_AST;
				currentAST.advanceChildToEnd();
			}
			binarySelector_AST = currentAST.root;
			returnAST = binarySelector_AST;
		}
		
		/// <summary>
		/// VARIABLE_NAME(Identifier). It serves temporaries, pattern arguments, assignment targets
		/// and variable reads in primary alike.
		/// </summary>
		protected void  variableName()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST variableName_AST = null;
			
			identifier();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			if ( 0 == inputState.guessing )
			{
				variableName_AST = currentAST.root;
				variableName_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(VARIABLE_NAME,"VARIABLE_NAME")).add(variableName_AST));
				currentAST.root = variableName_AST;
				currentAST.child = variableName_AST!=null &&variableName_AST.getFirstChild()!=null?
					variableName_AST.getFirstChild():variableName_AST;
				currentAST.advanceChildToEnd();
			}
			variableName_AST = currentAST.root;
			returnAST = variableName_AST;
		}
		
		/// <summary>
		/// Parses at least one statement. A return '^ expr' must be the last statement, because
		/// only an optional period and then EOF or ']' may follow it. Any other statement may be
		/// followed by a period and, recursively, more statements.
		/// </summary>
		protected void  nonEmptyStatements()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST nonEmptyStatements_AST = null;
			
			switch ( LA(1) )
			{
			
				case CharCaret:  
				{
					
					// The caret itself leaves no node; the RETURN node built below stands for it.
					match(CharCaret);
					assignmentOrExpression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					{
						// Any token other than '.', EOF or ']' after a return throws, so further
						// statements after a return are rejected while parsing.
						switch ( LA(1) )
						{
						
							case CharPeriod:  
							{
								
								match(CharPeriod);
								break;
							}
							
							case EOF:  case CharRBracket:  
							{
								break;
							}
							
						default:
							{
								throw new NoViableAltException(LT(1), getFilename());
							}
						}
					}
					if ( 0 == inputState.guessing )
					{
						nonEmptyStatements_AST = currentAST.root;
						// RETURN wraps only the returned expression, and no sibling can come after
						// it in the list.
						nonEmptyStatements_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(RETURN,"RETURN")).add(nonEmptyStatements_AST));
						currentAST.root = nonEmptyStatements_AST;
						currentAST.child = nonEmptyStatements_AST!=null &&nonEmptyStatements_AST.getFirstChild()!=null?
							nonEmptyStatements_AST.getFirstChild():nonEmptyStatements_AST;
						currentAST.advanceChildToEnd();
					}
					nonEmptyStatements_AST = currentAST.root;
					break;
				}
				
				case CharLBracket:  case CharLParen:  case CharSharp:  case LitChar:
				case LitDec:  case LitDecExp:  case LitFalse:  case LitInt:
				case LitNil:  case LitSelf:  case LitStr1:  case LitStr2:
				case LitSuper:  case LitTrue:  case Identifier:  case LitIntRadixed:
				{
					
					
					// Example: Identifier CharPeriod Identifier EOF gives an EXPRESSION, and the
					// recursive statements call then adds the second EXPRESSION as its sibling.
					// Identifier CharPeriod EOF simply stops, because statements returns null on
					// EOF, so a trailing period is allowed.
					assignmentOrExpression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					{
						switch ( LA(1) )
						{
						
							case CharPeriod:  
							{
								
								match(CharPeriod);
								
								// Recursion, not a loop: each level adds its successors as further
								// siblings, so the call depth grows with the number of statements.
								statements();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
								break;
							}
							
							case EOF:  case CharRBracket:  
							{
								break;
							}
							
						default:
							{
								throw new NoViableAltException(LT(1), getFilename());
							}
						}
					}
					nonEmptyStatements_AST = currentAST.root;
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			returnAST = nonEmptyStatements_AST;
		}
		
		/// <summary>
		/// Chooses between an assignment chain and a plain expression using two tokens of lookahead
		/// and a trial parse. For Identifier Assign Identifier Assign LitInt the loop takes two
		/// targets, and the tree is ASSIGNMENT(VARIABLE_NAME, VARIABLE_NAME, EXPRESSION), with the
		/// value last.
		/// </summary>
		protected void  assignmentOrExpression()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST assignmentOrExpression_AST = null;
			
			bool synPredMatched456 = false;
			// The cheap lookahead test runs first, so the trial parse is tried only when an
			// assignment is possible at all.
			if ((LA(1) == Identifier && LA(2) == Assign))
			{
				// mark saves the input position and guessing++ turns off tree attachment, so the
				// trial consumes tokens without building anything; rewind and guessing-- then
				// restore both, whether the trial passed or threw.
				int _m456 = mark();
				synPredMatched456 = true;
				inputState.guessing++;
				try
				{
					{
						variableName();
						match(Assign);
					}
				}
				catch (RecognitionException)
				{
					// A RecognitionException during the trial means the prefix is not 'name :=';
					// the flag goes back to false and the else-if branches decide instead.
					synPredMatched456 = false;
				}
				rewind(_m456);
				inputState.guessing--;
			}
			if (synPredMatched456)
			{
				{ // ( ... )+
					int _cnt459 = 0;
					for (;;)
					{
						// Each pass consumes one 'name :=' pair. The loop ends at the first pair
						// of tokens that is not Identifier Assign, and those tokens must begin the
						// assigned expression.
						if ((LA(1) == Identifier && LA(2) == Assign))
						{
							variableName();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
							// The Assign token is matched but not kept; the ASSIGNMENT wrapper
							// stands for it.
							match(Assign);
						}
						else
						{
							if (_cnt459 >= 1)
							{
								break;
							}
							else
							{
								throw new NoViableAltException(LT(1), getFilename());
							}
						}
						
						_cnt459++;
					}
				}    // ( ... )+
				expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				if ( 0 == inputState.guessing )
				{
					assignmentOrExpression_AST = currentAST.root;
					assignmentOrExpression_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(ASSIGNMENT,"ASSIGNMENT")).add(assignmentOrExpression_AST));
					currentAST.root = assignmentOrExpression_AST;
					currentAST.child = assignmentOrExpression_AST!=null &&assignmentOrExpression_AST.getFirstChild()!=null?
						assignmentOrExpression_AST.getFirstChild():assignmentOrExpression_AST;
					currentAST.advanceChildToEnd();
				}
				assignmentOrExpression_AST = currentAST.root;
			}
			else if ((tokenSet_0_.member(LA(1))) && (tokenSet_1_.member(LA(2))))
			{
				
				// Taken when LA(1) is in tokenSet_0_ and LA(2) is in tokenSet_1_, that is, when a
				// plain expression can start here; if neither branch fits, the final else throws.
				expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				// No wrapper in this branch: the EXPRESSION node from expression() is itself the
				// result.
				assignmentOrExpression_AST = currentAST.root;
			}
			else
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			returnAST = assignmentOrExpression_AST;
		}
		
		/// <summary>
		/// Parses '[' args? statements ']' into BLOCK(BLOCK_ARGS?, statements...). For '[' ']'
		/// neither optional part adds anything, so the BLOCK has no statement children.
		/// </summary>
		protected void  block()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST block_AST = null;
			match(CharLBracket);
			{
				// CharColon is the only way into blockArgs. The other cases are the tokens a block
				// body may start with, plus ']' for an empty block.
				switch ( LA(1) )
				{
				
					case CharColon:  
					{
						
						
						blockArgs();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						break;
					}
					
					case CharCaret:  case CharLBracket:  case CharLParen:  case CharRBracket:
					case CharSharp:  case LitChar:  case LitDec:  case LitDecExp:
					case LitFalse:  case LitInt:  case LitNil:  case LitSelf:
					case LitStr1:  case LitStr2:  case LitSuper:  case LitTrue:
					case Identifier:  case LitIntRadixed:  
					{
						break;
					}
					
				default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
				}
			}
			
			statements();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			// statements stops at ']' without consuming it, which leaves the bracket for this
			// match.
			match(CharRBracket);
			if ( 0 == inputState.guessing )
			{
				block_AST = currentAST.root;
				block_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(BLOCK,"BLOCK")).add(block_AST));
				currentAST.root = block_AST;
				currentAST.child = block_AST!=null &&block_AST.getFirstChild()!=null?
					block_AST.getFirstChild():block_AST;
				currentAST.advanceChildToEnd();
			}
			block_AST = currentAST.root;
			returnAST = block_AST;
		}
		
		/// <summary>
		/// Reads ':' name pairs followed by a mandatory '|'. For CharColon Identifier CharColon
		/// Identifier CharBar the result is BLOCK_ARGS(TEMP_NAME, TEMP_NAME); the colons and the
		/// bar leave no nodes.
		/// </summary>
		protected void  blockArgs()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST blockArgs_AST = null;
			{ // ( ... )+
				int _cnt465 = 0;
				for (;;)
				{
					if ((LA(1) == CharColon))
					{
						match(CharColon);
						tempName();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else
					{
						if (_cnt465 >= 1)
						{
							break;
						}
						else
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
					}
					
					_cnt465++;
				}
			}    // ( ... )+
			// After the last argument name the next token must be CharBar, so '[:x x]' fails here.
			match(CharBar);
			if ( 0 == inputState.guessing )
			{
				blockArgs_AST = currentAST.root;
				blockArgs_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(BLOCK_ARGS,"BLOCK_ARGS")).add(blockArgs_AST));
				currentAST.root = blockArgs_AST;
				currentAST.child = blockArgs_AST!=null &&blockArgs_AST.getFirstChild()!=null?
					blockArgs_AST.getFirstChild():blockArgs_AST;
				currentAST.advanceChildToEnd();
			}
			blockArgs_AST = currentAST.root;
			returnAST = blockArgs_AST;
		}
		
		/// <summary>
		/// Same shape as variableName but tagged TEMP_NAME. Only blockArgs uses it, which lets
		/// consumers tell block parameters apart from other names.
		/// </summary>
		protected void  tempName()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST tempName_AST = null;
			
			identifier();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			if ( 0 == inputState.guessing )
			{
				tempName_AST = currentAST.root;
				tempName_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(TEMP_NAME,"TEMP_NAME")).add(tempName_AST));
				currentAST.root = tempName_AST;
				currentAST.child = tempName_AST!=null &&tempName_AST.getFirstChild()!=null?
					tempName_AST.getFirstChild():tempName_AST;
				currentAST.advanceChildToEnd();
			}
			tempName_AST = currentAST.root;
			returnAST = tempName_AST;
		}
		
		/// <summary>
		/// The optional cascade part of an expression. It is present only when a ';' follows the
		/// messages; EOF, '.', ']' or ')' mean no cascade, and the rule returns null.
		/// </summary>
		protected void  cascades()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST cascades_AST = null;
			
			switch ( LA(1) )
			{
			
				case CharSemi:  
				{
					
					
					cascadedMessages();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					cascades_AST = currentAST.root;
					break;
				}
				
				case EOF:  case CharPeriod:  case CharRBracket:  case CharRParen:
				{
					cascades_AST = currentAST.root;
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			returnAST = cascades_AST;
		}
		
		/// <summary>
		/// Each ';' is followed by exactly one message as message() parses it, and all of them go
		/// under one CASCADED_MESSAGES node. The cascade's receiver is not repeated; it is the
		/// primary that comes first in the enclosing EXPRESSION.
		/// </summary>
		protected void  cascadedMessages()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST cascadedMessages_AST = null;
			{ // ( ... )+
				int _cnt483 = 0;
				for (;;)
				{
					if ((LA(1) == CharSemi))
					{
						// The semicolon is consumed without a node; the loop ends at the first
						// token that is not CharSemi.
						match(CharSemi);
						message();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else
					{
						if (_cnt483 >= 1)
						{
							break;
						}
						else
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
					}
					
					_cnt483++;
				}
			}    // ( ... )+
			if ( 0 == inputState.guessing )
			{
				cascadedMessages_AST = currentAST.root;
				cascadedMessages_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(CASCADED_MESSAGES,"CASCADED_MESSAGES")).add(cascadedMessages_AST));
				currentAST.root = cascadedMessages_AST;
				currentAST.child = cascadedMessages_AST!=null &&cascadedMessages_AST.getFirstChild()!=null?
					cascadedMessages_AST.getFirstChild():cascadedMessages_AST;
				currentAST.advanceChildToEnd();
			}
			cascadedMessages_AST = currentAST.root;
			returnAST = cascadedMessages_AST;
		}
		
		/// <summary>
		/// One message of any of the three kinds, chosen by its first token and returned without a
		/// wrapper of its own.
		/// </summary>
		protected void  message()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST message_AST = null;
			
			switch ( LA(1) )
			{
			
				case Identifier:  
				{
					
					unaryMessage();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				
				case CharBar:  case CharComma:  case CharMinus:  case Op:
				case OpSeq:  
				{
					
					binaryMessage();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				
				case Keyword:  
				{
					
					keywordMessage();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			message_AST = currentAST.root;
			returnAST = message_AST;
		}
		
		/// <summary>
		/// Builds EXPRESSION(primary, messages..., CASCADED_MESSAGES?). The receiver always comes
		/// first, and the messages follow as siblings in send order, not nested in each other. For
		/// Identifier Identifier Op LitInt ('x foo + 1') the children are VARIABLE_NAME,
		/// UNARY_MESSAGE and BINARY_MESSAGE.
		/// </summary>
		protected void  expression()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST expression_AST = null;
			
			primary();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			// With no message token next, the expression is just the wrapped primary. The listed
			// terminators are the only other tokens accepted, so a stray token after a primary
			// fails here.
			switch ( LA(1) )
			{
			
				case CharBar:  case CharComma:  case CharMinus:  case Identifier:
				case Keyword:  case Op:  case OpSeq:  
				{
					
					messages();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					// cascades is reached only after at least one message, so a ';' right after a
					// bare primary hits the default case above and throws.
					cascades();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				
				case EOF:  case CharPeriod:  case CharRBracket:  case CharRParen:  
				{
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			if ( 0 == inputState.guessing )
			{
				expression_AST = currentAST.root;
				expression_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(EXPRESSION,"EXPRESSION")).add(expression_AST));
				currentAST.root = expression_AST;
				currentAST.child = expression_AST!=null &&expression_AST.getFirstChild()!=null?
					expression_AST.getFirstChild():expression_AST;
				currentAST.advanceChildToEnd();
			}
			expression_AST = currentAST.root;
			returnAST = expression_AST;
		}
		
		/// <summary>
		/// The receiver or operand: a variable, self or super, a literal, a block, or a
		/// sub-expression in parentheses. The child's tree is returned without a node of its own.
		/// </summary>
		protected void  primary()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST primary_AST = null;
			
			switch ( LA(1) )
			{
			
				case Identifier:  
				{
					
					variableName();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				
				case LitSelf:  case LitSuper:  
				{
					pseudoReceiver();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				
				case CharSharp:  case LitChar:  case LitDec:  case LitDecExp:
				case LitFalse:  case LitInt:  case LitNil:  case LitStr1:
				case LitStr2:  case LitTrue:  case LitIntRadixed:  
				{
					
					literal();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				
				case CharLBracket:  
				{
					
					block();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				
				case CharLParen:  
				{
					// The parentheses leave no nodes. Grouping shows as a nested EXPRESSION or
					// ASSIGNMENT where a simple primary would be; for example '(a := 1)' as an
					// operand becomes an ASSIGNMENT child.
					match(CharLParen);
					assignmentOrExpression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					match(CharRParen);
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			primary_AST = currentAST.root;
			returnAST = primary_AST;
		}
		
		/// <summary>
		/// Keeps Smalltalk precedence through ordering: unary messages, then binary messages, then
		/// at most one keyword message. The first token picks the branch: an Identifier gives
		/// unary+ binary* keyword?, an operator gives binary+ keyword?, and a Keyword gives a
		/// single keyword message.
		/// </summary>
		protected void  messages()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST messages_AST = null;
			
			switch ( LA(1) )
			{
			
				case Identifier:  
				{
					{ // ( ... )+
						int _cnt492 = 0;
						for (;;)
						{
							if ((LA(1) == Identifier))
							{
								unaryMessage();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
							}
							else
							{
								if (_cnt492 >= 1)
								{
									break;
								}
								else
								{
									throw new NoViableAltException(LT(1), getFilename());
								}
							}
							
							_cnt492++;
						}
					}    // ( ... )+
					{ // ( ... )*
						for (;;)
						{
							// tokenSet_2_ answers whether another binary message starts here; the
							// binary branch below and keywordOperand use the same set.
							if ((tokenSet_2_.member(LA(1))))
							{
								binaryMessage();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
							}
							else
							{
								break;
							}
							
						}
					}    // ( ... )*
					{
						// After the unary and binary runs, only a keyword message or a terminator
						// may come. CharSemi is allowed so that cascades can take over, and ')' so
						// that a primary in parentheses can close.
						switch ( LA(1) )
						{
						
							case CharRParen:  case EOF:  case CharPeriod:  case CharRBracket:  
							case CharSemi:  
							{
								break;
							}
							
							case Keyword:  
							{
								
								
								keywordMessage();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
								break;
							}
							
						default:
							{
								throw new NoViableAltException(LT(1), getFilename());
							}
						}
					}
					messages_AST = currentAST.root;
					break;
				}
				
				case CharBar:  case CharComma:  case CharMinus:  case Op:
				case OpSeq:  
				{
					{ // ( ... )+
						int _cnt497 = 0;
						for (;;)
						{
							if ((tokenSet_2_.member(LA(1))))
							{
								binaryMessage();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
							}
							else
							{
								if (_cnt497 >= 1)
								{
									break;
								}
								else
								{
									throw new NoViableAltException(LT(1), getFilename());
								}
							}
							
							_cnt497++;
						}
					}    // ( ... )+
					{
						switch ( LA(1) )
						{
						
							case CharRParen:  case EOF:  case CharPeriod:  case CharRBracket:  
							case CharSemi:  
							{
								break;
							}
							
							case Keyword:  
							{
								
								
								keywordMessage();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
								break;
							}
							
						default:
							{
								throw new NoViableAltException(LT(1), getFilename());
							}
						}
					}
					messages_AST = currentAST.root;
					break;
				}
				
				case Keyword:  
				{
					
					// This branch checks nothing after the keyword message; cascades, which
					// expression calls next, rejects a wrong token.
					keywordMessage();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					messages_AST = currentAST.root;
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			returnAST = messages_AST;
		}
		
		/// <summary>
		/// UNARY_MESSAGE(UNARY_SELECTOR(Identifier)): the same inner shape as unaryPattern under a
		/// different wrapper, so consumers tell a send from a header by the outer node.
		/// </summary>
		protected void  unaryMessage()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST unaryMessage_AST = null;
			
			unarySelector();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			if ( 0 == inputState.guessing )
			{
				unaryMessage_AST = currentAST.root;
				unaryMessage_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(UNARY_MESSAGE,"UNARY_MESSAGE")).add(unaryMessage_AST));
				currentAST.root = unaryMessage_AST;
				currentAST.child = unaryMessage_AST!=null &&unaryMessage_AST.getFirstChild()!=null?
					unaryMessage_AST.getFirstChild():unaryMessage_AST;
				currentAST.advanceChildToEnd();
			}
			unaryMessage_AST = currentAST.root;
			returnAST = unaryMessage_AST;
		}
		
		/// <summary>
		/// Builds BINARY_MESSAGE(BINARY_SELECTOR, BINARY_OPERAND). The operand takes in any
		/// trailing unary sends, which is how unary binds tighter than binary: for Op LitInt
		/// Identifier ('+ 4 factorial') the UNARY_MESSAGE sits inside BINARY_OPERAND, not beside
		/// it.
		/// </summary>
		protected void  binaryMessage()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST binaryMessage_AST = null;
			
			binarySelector();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			binaryOperand();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			if ( 0 == inputState.guessing )
			{
				binaryMessage_AST = currentAST.root;
				binaryMessage_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(BINARY_MESSAGE,"BINARY_MESSAGE")).add(binaryMessage_AST));
				currentAST.root = binaryMessage_AST;
				currentAST.child = binaryMessage_AST!=null &&binaryMessage_AST.getFirstChild()!=null?
					binaryMessage_AST.getFirstChild():binaryMessage_AST;
				currentAST.advanceChildToEnd();
			}
			binaryMessage_AST = currentAST.root;
			returnAST = binaryMessage_AST;
		}
		
		/// <summary>
		/// Reads one or more keyword-operand pairs into KEYWORD_MESSAGE. Operands get no wrapper,
		/// so the children run KEYWORD, BINARY_OPERAND, any BINARY_MESSAGEs, then the next KEYWORD,
		/// and consumers must split on the KEYWORD nodes. For 'at: x put: 3' the children are
		/// KEYWORD, BINARY_OPERAND, KEYWORD, BINARY_OPERAND.
		/// </summary>
		protected void  keywordMessage()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST keywordMessage_AST = null;
			{ // ( ... )+
				int _cnt487 = 0;
				for (;;)
				{
					if ((LA(1) == Keyword))
					{
						
						keyword();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						keywordOperand();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else
					{
						if (_cnt487 >= 1)
						{
							break;
						}
						else
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
					}
					
					_cnt487++;
				}
			}    // ( ... )+
			if ( 0 == inputState.guessing )
			{
				keywordMessage_AST = currentAST.root;
				keywordMessage_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(KEYWORD_MESSAGE,"KEYWORD_MESSAGE")).add(keywordMessage_AST));
				currentAST.root = keywordMessage_AST;
				currentAST.child = keywordMessage_AST!=null &&keywordMessage_AST.getFirstChild()!=null?
					keywordMessage_AST.getFirstChild():keywordMessage_AST;
				currentAST.advanceChildToEnd();
			}
			keywordMessage_AST = currentAST.root;
			returnAST = keywordMessage_AST;
		}
		
		/// <summary>
		/// A primary plus any number of unary messages, all under BINARY_OPERAND. Binary sends are
		/// left to the caller, so '1 + 2 + 3' becomes two BINARY_MESSAGE siblings in left-to-right
		/// order and not a nested pair.
		/// </summary>
		protected void  binaryOperand()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST binaryOperand_AST = null;
			
			primary();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{ // ( ... )*
				for (;;)
				{
					// Stops at the first token that is not an Identifier; Keyword is a separate
					// token type, so in 'a foo at: b' the keyword is left for the caller.
					if ((LA(1) == Identifier))
					{
						unaryMessage();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else
					{
						break;
					}
					
				}
			}    // ( ... )*
			if ( 0 == inputState.guessing )
			{
				binaryOperand_AST = currentAST.root;
				binaryOperand_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(BINARY_OPERAND,"BINARY_OPERAND")).add(binaryOperand_AST));
				currentAST.root = binaryOperand_AST;
				currentAST.child = binaryOperand_AST!=null &&binaryOperand_AST.getFirstChild()!=null?
					binaryOperand_AST.getFirstChild():binaryOperand_AST;
				currentAST.advanceChildToEnd();
			}
			binaryOperand_AST = currentAST.root;
			returnAST = binaryOperand_AST;
		}
		
		/// <summary>
		/// Wraps one Keyword token as KEYWORD. Only message sends use it; keywordPattern adds its
		/// Keyword tokens bare.
		/// </summary>
		protected void  keyword()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST keyword_AST = null;
			AST tmp59_AST = null;
			tmp59_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp59_AST);
			match(Keyword);
			if ( 0 == inputState.guessing )
			{
				keyword_AST = currentAST.root;
				keyword_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(KEYWORD,"KEYWORD")).add(keyword_AST));
				currentAST.root = keyword_AST;
				currentAST.child = keyword_AST!=null &&keyword_AST.getFirstChild()!=null?
					keyword_AST.getFirstChild():keyword_AST;
				currentAST.advanceChildToEnd();
			}
			keyword_AST = currentAST.root;
			returnAST = keyword_AST;
		}
		
		/// <summary>
		/// A keyword argument: a binaryOperand followed by any binary messages, returned as
		/// siblings without a wrapper, so they fall straight into KEYWORD_MESSAGE after their
		/// KEYWORD.
		/// </summary>
		protected void  keywordOperand()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST keywordOperand_AST = null;
			
			binaryOperand();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{ // ( ... )*
				for (;;)
				{
					if ((tokenSet_2_.member(LA(1))))
					{
						binaryMessage();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else
					{
						break;
					}
					
				}
			}    // ( ... )*
			keywordOperand_AST = currentAST.root;
			returnAST = keywordOperand_AST;
		}
		
		/// <summary>
		/// Wraps a KeywordSeq token as KEYWORD_SELECTOR. Only symbol() calls it.
		/// </summary>
		protected void  keywordSelector()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST keywordSelector_AST = null;
			AST tmp60_AST = null;
			tmp60_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp60_AST);
			match(KeywordSeq);
			if ( 0 == inputState.guessing )
			{
				keywordSelector_AST = currentAST.root;
				keywordSelector_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(KEYWORD_SELECTOR,"KEYWORD_SELECTOR")).add(keywordSelector_AST));
				currentAST.root = keywordSelector_AST;
				currentAST.child = keywordSelector_AST!=null &&keywordSelector_AST.getFirstChild()!=null?
					keywordSelector_AST.getFirstChild():keywordSelector_AST;
				currentAST.advanceChildToEnd();
			}
			keywordSelector_AST = currentAST.root;
			returnAST = keywordSelector_AST;
		}
		
		/// <summary>
		/// self or super as PSEUDO_RECEIVER with the original token as its child, so consumers tell
		/// the two apart by the child's token type.
		/// </summary>
		protected void  pseudoReceiver()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST pseudoReceiver_AST = null;
			
			switch ( LA(1) )
			{
			
				case LitSelf:  
				{
					
					AST tmp61_AST = null;
					tmp61_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp61_AST);
					match(LitSelf);
					break;
				}
				
				case LitSuper:  
				{
					
					AST tmp62_AST = null;
					tmp62_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp62_AST);
					match(LitSuper);
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			if ( 0 == inputState.guessing )
			{
				pseudoReceiver_AST = currentAST.root;
				pseudoReceiver_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(PSEUDO_RECEIVER,"PSEUDO_RECEIVER")).add(pseudoReceiver_AST));
				currentAST.root = pseudoReceiver_AST;
				currentAST.child = pseudoReceiver_AST!=null &&pseudoReceiver_AST.getFirstChild()!=null?
					pseudoReceiver_AST.getFirstChild():pseudoReceiver_AST;
				currentAST.advanceChildToEnd();
			}
			pseudoReceiver_AST = currentAST.root;
			returnAST = pseudoReceiver_AST;
		}
		
		/// <summary>
		/// Dispatches on the literal's token type and adds no node of its own; each helper supplies
		/// the wrapper.
		/// </summary>
		protected void  literal()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST literal_AST = null;
			
			switch ( LA(1) )
			{
			
				case LitChar:  
				{
					
					litChar();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					literal_AST = currentAST.root;
					break;
				}
				
				// All four numeric token types go to numberConstant, which decides the inner
				// shape.
				case LitDec:  case LitDecExp:  case LitInt:  case LitIntRadixed:  
				{
					
					numberConstant();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					literal_AST = currentAST.root;
					break;
				}
				
				case LitStr1:  case LitStr2:  
				{
					
					litStr();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					literal_AST = currentAST.root;
					break;
				}
				
				case LitFalse:  case LitNil:  case LitTrue:  
				{
					
					reservedSymbol();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					literal_AST = currentAST.root;
					break;
				}
				
				case CharSharp:  
				{
					
					
					sharpConstant();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					literal_AST = currentAST.root;
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			returnAST = literal_AST;
		}
		
		/// <summary>
		/// LIT_CHAR above the LitChar token, which is made into a leaf before match consumes it.
		/// </summary>
		protected void  litChar()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST litChar_AST = null;
			AST tmp66_AST = null;
			tmp66_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp66_AST);
			match(LitChar);
			if ( 0 == inputState.guessing )
			{
				litChar_AST = currentAST.root;
				litChar_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(LIT_CHAR,"LIT_CHAR")).add(litChar_AST));
				currentAST.root = litChar_AST;
				currentAST.child = litChar_AST!=null &&litChar_AST.getFirstChild()!=null?
					litChar_AST.getFirstChild():litChar_AST;
				currentAST.advanceChildToEnd();
			}
			litChar_AST = currentAST.root;
			returnAST = litChar_AST;
		}
		
		/// <summary>
		/// Outside guessing, every path wraps its result as NUMBER_CONSTANT, but the inner shape
		/// varies. LitInt and LitDec get a LIT_INT or LIT_DEC node in between, while LitDecExp and
		/// LitIntRadixed appear as bare tokens: LitInt gives NUMBER_CONSTANT(LIT_INT(LitInt)), and
		/// LitIntRadixed gives NUMBER_CONSTANT(LitIntRadixed).
		/// </summary>
		protected void  numberConstant()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST numberConstant_AST = null;
			
			switch ( LA(1) )
			{
			
				case LitDec:  case LitInt:  
				{
					
					
					literalIntOrDec();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				
				case LitDecExp:  
				{
					
					
					scaledDecimal();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				
				case LitIntRadixed:  
				{
					
					
					radixedInteger();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			if ( 0 == inputState.guessing )
			{
				numberConstant_AST = currentAST.root;
				numberConstant_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(NUMBER_CONSTANT,"NUMBER_CONSTANT")).add(numberConstant_AST));
				currentAST.root = numberConstant_AST;
				currentAST.child = numberConstant_AST!=null &&numberConstant_AST.getFirstChild()!=null?
					numberConstant_AST.getFirstChild():numberConstant_AST;
				currentAST.advanceChildToEnd();
			}
			numberConstant_AST = currentAST.root;
			returnAST = numberConstant_AST;
		}
		
		/// <summary>
		/// Both string token kinds become LIT_STR. The child keeps its own token type, LitStr1 or
		/// LitStr2, so a consumer can still tell them apart.
		/// </summary>
		protected void  litStr()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST litStr_AST = null;
			
			switch ( LA(1) )
			{
			
				case LitStr1:  
				{
					
					AST tmp67_AST = null;
					tmp67_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp67_AST);
					match(LitStr1);
					break;
				}
				
				case LitStr2:  
				{
					
					AST tmp68_AST = null;
					tmp68_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp68_AST);
					match(LitStr2);
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			if ( 0 == inputState.guessing )
			{
				litStr_AST = currentAST.root;
				litStr_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(LIT_STR,"LIT_STR")).add(litStr_AST));
				currentAST.root = litStr_AST;
				currentAST.child = litStr_AST!=null &&litStr_AST.getFirstChild()!=null?
					litStr_AST.getFirstChild():litStr_AST;
				currentAST.advanceChildToEnd();
			}
			litStr_AST = currentAST.root;
			returnAST = litStr_AST;
		}
		
		/// <summary>
		/// nil, true and false become RESERVED_SYMBOL above the original token, whose type tells
		/// which one it was.
		/// </summary>
		protected void  reservedSymbol()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST reservedSymbol_AST = null;
			
			switch ( LA(1) )
			{
			
				case LitNil:  
				{
					
					AST tmp69_AST = null;
					tmp69_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp69_AST);
					match(LitNil);
					break;
				}
				
				case LitTrue:  
				{
					
					AST tmp70_AST = null;
					tmp70_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp70_AST);
					match(LitTrue);
					break;
				}
				
				case LitFalse:  
				{
					
					AST tmp78_AST = null;
					tmp78_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp78_AST);
					match(LitFalse);
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			if ( 0 == inputState.guessing )
			{
				reservedSymbol_AST = currentAST.root;
				reservedSymbol_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(RESERVED_SYMBOL,"RESERVED_SYMBOL")).add(reservedSymbol_AST));
				currentAST.root = reservedSymbol_AST;
				currentAST.child = reservedSymbol_AST!=null &&reservedSymbol_AST.getFirstChild()!=null?
					reservedSymbol_AST.getFirstChild():reservedSymbol_AST;
				currentAST.advanceChildToEnd();
			}
			reservedSymbol_AST = currentAST.root;
			returnAST = reservedSymbol_AST;
		}
		
		/// <summary>
		/// After '#' comes either a selector symbol or a literal array in parentheses, wrapped as
		/// SHARP_CONSTANT; the '#' leaves no node. '#foo' gives
		/// SHARP_CONSTANT(UNARY_SELECTOR(Identifier)), and '#(1 2)' gives
		/// SHARP_CONSTANT(LIT_ARRAY(...)).
		/// </summary>
		protected void  sharpConstant()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST sharpConstant_AST = null;
			
			match(CharSharp);
			{
				switch ( LA(1) )
				{
				
					case CharBar:  case CharComma:  case CharMinus:  case Identifier:
					case KeywordSeq:  case Op:  case OpSeq:  
					{
						
						symbol();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						break;
					}
					
					case CharLParen:  
					{
						
						litArray();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						break;
					}
					
				default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
				}
			}
			if ( 0 == inputState.guessing )
			{
				sharpConstant_AST = currentAST.root;
				sharpConstant_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(SHARP_CONSTANT,"SHARP_CONSTANT")).add(sharpConstant_AST));
				currentAST.root = sharpConstant_AST;
				currentAST.child = sharpConstant_AST!=null &&sharpConstant_AST.getFirstChild()!=null?
					sharpConstant_AST.getFirstChild():sharpConstant_AST;
				currentAST.advanceChildToEnd();
			}
			sharpConstant_AST = currentAST.root;
			returnAST = sharpConstant_AST;
		}
		
		/// <summary>
		/// '(' elements ')' becomes LIT_ARRAY, and '()' gives an array node with no element
		/// children.
		/// </summary>
		protected void  litArray()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST litArray_AST = null;
			
			match(CharLParen);
			{ // ( ... )*
				for (;;)
				{
					// tokenSet_3_ holds the tokens that may begin an element. Any other token ends
					// the loop and must then be ')', or the match below fails.
					if ((tokenSet_3_.member(LA(1))))
					{
						litArrayElement();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else
					{
						break;
					}
					
				}
			}    // ( ... )*
			match(CharRParen);
			if ( 0 == inputState.guessing )
			{
				litArray_AST = currentAST.root;
				litArray_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(LIT_ARRAY,"LIT_ARRAY")).add(litArray_AST));
				currentAST.root = litArray_AST;
				currentAST.child = litArray_AST!=null &&litArray_AST.getFirstChild()!=null?
					litArray_AST.getFirstChild():litArray_AST;
				currentAST.advanceChildToEnd();
			}
			litArray_AST = currentAST.root;
			returnAST = litArray_AST;
		}
		
		/// <summary>
		/// One literal-array element. Nested arrays need no '#', because CharLParen leads straight
		/// to litArray. A bare identifier or operator is read through symbol() as a selector, never
		/// as a variable.
		/// </summary>
		protected void  litArrayElement()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST litArrayElement_AST = null;
			
			switch ( LA(1) )
			{
			
				case LitChar:  
				{
					
					litChar();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					litArrayElement_AST = currentAST.root;
					break;
				}
				
				case LitDec:  case LitDecExp:  case LitInt:  case LitIntRadixed:  
				{
					
					numberConstant();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					litArrayElement_AST = currentAST.root;
					break;
				}
				
				case LitStr1:  case LitStr2:  
				{
					
					litStr();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					litArrayElement_AST = currentAST.root;
					break;
				}
				
				case LitFalse:  case LitNil:  case LitTrue:  
				{
					
					reservedSymbol();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					litArrayElement_AST = currentAST.root;
					break;
				}
				
				case CharBar:  case CharComma:  case CharMinus:  case Identifier:
				case KeywordSeq:  case Op:  case OpSeq:  
				{
					
					
					symbol();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					litArrayElement_AST = currentAST.root;
					break;
				}
				
				case CharLParen:  
				{
					
					
					litArray();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					litArrayElement_AST = currentAST.root;
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			returnAST = litArrayElement_AST;
		}
		
		/// <summary>
		/// Maps a token to a selector node: Identifier to UNARY_SELECTOR, the operator tokens to
		/// BINARY_SELECTOR, and KeywordSeq to KEYWORD_SELECTOR, with no wrapper of its own.
		/// </summary>
		protected void  symbol()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST symbol_AST = null;
			
			switch ( LA(1) )
			{
			
				case Identifier:  
				{
					
					
					unarySelector();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					symbol_AST = currentAST.root;
					break;
				}
				
				case CharBar:  case CharComma:  case CharMinus:  case Op:
				case OpSeq:  
				{
					
					
					binarySelector();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					symbol_AST = currentAST.root;
					break;
				}
				
				case KeywordSeq:  
				{
					
					
					keywordSelector();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					symbol_AST = currentAST.root;
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			returnAST = symbol_AST;
		}
		
		/// <summary>
		/// Each branch wraps its own token separately, so the result is LIT_DEC(LitDec) or
		/// LIT_INT(LitInt) depending on the token that was matched.
		/// </summary>
		protected void  literalIntOrDec()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST literalIntOrDec_AST = null;
			
			switch ( LA(1) )
			{
			
				case LitDec:  
				{
					
					AST tmp73_AST = null;
					tmp73_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp73_AST);
					match(LitDec);
					if ( 0 == inputState.guessing )
					{
						literalIntOrDec_AST = currentAST.root;
						literalIntOrDec_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(LIT_DEC,"LIT_DEC")).add(literalIntOrDec_AST));
						currentAST.root = literalIntOrDec_AST;
						currentAST.child = literalIntOrDec_AST!=null &&literalIntOrDec_AST.getFirstChild()!=null?
							literalIntOrDec_AST.getFirstChild():literalIntOrDec_AST;
						currentAST.advanceChildToEnd();
					}
					literalIntOrDec_AST = currentAST.root;
					break;
				}
				
				case LitInt:  
				{
					
					AST tmp74_AST = null;
					tmp74_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp74_AST);
					match(LitInt);
					if ( 0 == inputState.guessing )
					{
						literalIntOrDec_AST = currentAST.root;
						literalIntOrDec_AST = (AST)astFactory.make( (new ASTArray(2)).add(astFactory.create(LIT_INT,"LIT_INT")).add(literalIntOrDec_AST));
						currentAST.root = literalIntOrDec_AST;
						currentAST.child = literalIntOrDec_AST!=null &&literalIntOrDec_AST.getFirstChild()!=null?
							literalIntOrDec_AST.getFirstChild():literalIntOrDec_AST;
						currentAST.advanceChildToEnd();
					}
					literalIntOrDec_AST = currentAST.root;
					break;
				}
				
			default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			returnAST = literalIntOrDec_AST;
		}
		
		/// <summary>
		/// Returns the LitDecExp token as a bare leaf, so numberConstant's wrapper sits directly
		/// above it.
		/// </summary>
		protected void  scaledDecimal()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST scaledDecimal_AST = null;
			AST tmp75_AST = null;
			tmp75_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp75_AST);
			match(LitDecExp);
			scaledDecimal_AST = currentAST.root;
			returnAST = scaledDecimal_AST;
		}
		
		/// <summary>
		/// Returns the LitIntRadixed token as a bare leaf, with no node between it and
		/// NUMBER_CONSTANT.
		/// </summary>
		protected void  radixedInteger()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST radixedInteger_AST = null;
			AST tmp76_AST = null;
			tmp76_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp76_AST);
			match(LitIntRadixed);
			radixedInteger_AST = currentAST.root;
			returnAST = radixedInteger_AST;
		}
		
		/// <summary>
		/// A bare Identifier leaf; variableName and tempName add the wrapper that tells a consumer
		/// which role the name plays.
		/// </summary>
		protected void  identifier()
		{
			
			returnAST = null;
			ASTPair currentAST = new ASTPair();
			AST identifier_AST = null;
			AST tmp77_AST = null;
			tmp77_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp77_AST);
			match(Identifier);
			identifier_AST = currentAST.root;
			returnAST = identifier_AST;
		}
		
		/// <summary>
		/// Keeps any factory already set on astFactory and creates a default one only when none
		/// exists; either way, initializeASTFactory configures it.
		/// </summary>
		private void initializeFactory()
		{
			if (astFactory == null)
			{
				astFactory = new ASTFactory();
			}
			initializeASTFactory( astFactory );
		}
		/// <summary>
		/// 97 is the highest token type in this class (LitIntRadixed), so the factory covers every
		/// lexer and imaginary type; a new, higher type needs this bound raised with it.
		/// </summary>
		public static void  initializeASTFactory( ASTFactory factory )
		{
			factory.setMaxNodeType(97);
		}
		/// <summary>
		/// Bit words for tokenSet_0_, which is tested on LA(1) in assignmentOrExpression. The set
		/// is keyed by the token type numbers above, so renumbering them makes these words stale.
		/// </summary>
		private static long[] mk_tokenSet_0_()
		{
			long[] data = new long[4];
			data[0]=359707702999384064L;
			data[1]=8589934592L;
			return data;
		}
		/// <summary>
		/// Built once when the class loads and shared by every parser instance; readonly keeps the
		/// reference fixed.
		/// </summary>
		public static readonly BitSet tokenSet_0_ = new BitSet(mk_tokenSet_0_());
		/// <summary>
		/// Bit words for tokenSet_1_, which is tested on LA(2) in the same decision in
		/// assignmentOrExpression.
		/// </summary>
		private static long[] mk_tokenSet_1_()
		{
			long[] data = new long[4];
			data[0]=9006619095059144194L;
			data[1]=8589934592L;
			return data;
		}
		public static readonly BitSet tokenSet_1_ = new BitSet(mk_tokenSet_1_());
		/// <summary>
		/// Bit words for tokenSet_2_, which messages and keywordOperand use to decide whether a
		/// binary message follows; this set needs only two words.
		/// </summary>
		private static long[] mk_tokenSet_2_()
		{
			long[] data = new long[2];
			data[0]=6917529027775304192L;
			return data;
		}
		public static readonly BitSet tokenSet_2_ = new BitSet(mk_tokenSet_2_());
		/// <summary>
		/// Bit words for tokenSet_3_, the set of tokens that may begin a litArrayElement, which
		/// drives litArray's loop.
		/// </summary>
		private static long[] mk_tokenSet_3_()
		{
			long[] data = new long[4];
			data[0]=8409891762176266752L;
			data[1]=8589934592L;
			return data;
		}
		public static readonly BitSet tokenSet_3_ = new BitSet(mk_tokenSet_3_());
		
		/// <summary>
		/// Display names indexed by token type. Indexes 0 and 2 hold placeholder names because no
		/// token type uses those numbers, and the last entry, index 97, is LitIntRadixed. A new
		/// token type needs its name at the matching index.
		/// </summary>
		public static readonly string[] tokenNames_ = new string[] {
			@"""<0>""",
			@"""EOF""",
			@"""<2>""",
			@"""NULL_TREE_LOOKAHEAD""",
			@"""NextToken""",
			@"""CharAlpha""",
			@"""CharAnd""",
			@"""CharAt""",
			@"""CharBang""",
			@"""CharBar""",
			@"""CharCaret""",
			@"""CharColon""",
			@"""CharComma""",
			@"""CharCr""",
			@"""CharDblQuote""",
			@"""CharDigit""",
			@"""CharDiv""",
			@"""CharDollar""",
			@"""CharEqual""",
			@"""CharExp""",
			@"""CharFf""",
			@"""CharGreater""",
			@"""CharLBracket""",
			@"""CharLess""",
			@"""CharLf""",
			@"""CharLower""",
			@"""CharLParen""",
			@"""CharMinus""",
			@"""CharMod""",
			@"""CharNonAlpha""",
			@"""CharNot""",
			@"""CharPercent""",
			@"""CharPeriod""",
			@"""CharPlus""",
			@"""CharRadix""",
			@"""CharRBracket""",
			@"""CharRParen""",
			@"""CharSemi""",
			@"""CharSharp""",
			@"""CharSp""",
			@"""CharSQuote""",
			@"""CharStar""",
			@"""CharTab""",
			@"""CharUpper""",
			@"""LitChar""",
			@"""LitDec""",
			@"""LitDecExp""",
			@"""LitFalse""",
			@"""LitInt""",
			@"""LitIntBas""",
			@"""LitNil""",
			@"""LitSelf""",
			@"""LitStr1""",
			@"""LitStr2""",
			@"""LitSuper""",
			@"""LitTrue""",
			@"""Assign""",
			@"""Comment""",
			@"""Identifier""",
			@"""Keyword""",
			@"""KeywordSeq""",
			@"""Op""",
			@"""OpSeq""",
			@"""Primitive""",
			@"""Ws""",
			@"""ASSIGNMENT""",
			@"""BINARY_MESSAGE""",
			@"""BINARY_OPERAND""",
			@"""BINARY_PATTERN""",
			@"""BINARY_SELECTOR""",
			@"""BLOCK""",
			@"""BLOCK_ARGS""",
			@"""CASCADED_MESSAGES""",
			@"""EXPRESSION""",
			@"""KEYWORD""",
			@"""KEYWORD_MESSAGE""",
			@"""KEYWORD_PATTERN""",
			@"""KEYWORD_SELECTOR""",
			@"""LIT_ARRAY""",
			@"""LIT_CHAR""",
			@"""LIT_DEC""",
			@"""LIT_INT""",
			@"""LIT_STR""",
			@"""LIT_SYMBOL""",
			@"""METHOD""",
			@"""NUMBER_CONSTANT""",
			@"""PRIMITIVE""",
			@"""RESERVED_SYMBOL""",
			@"""PSEUDO_RECEIVER""",
			@"""RETURN""",
			@"""SHARP_CONSTANT""",
			@"""TEMP_NAME""",
			@"""TEMPORARIES""",
			@"""UNARY_MESSAGE""",
			@"""UNARY_PATTERN""",
			@"""UNARY_SELECTOR""",
			@"""VARIABLE_NAME""",
			@"""LitIntRadixed"""
		};
	}
}
