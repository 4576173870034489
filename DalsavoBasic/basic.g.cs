namespace DalsavoBasic
{
using System;
using Hashtable = System.Collections.Hashtable;
using Stack = System.Collections.Stack;
using DalsavoParser;

public 	class BasicParser : DalsavoParser.LLkParser
{
	public const int EOF = 1;
	public const int NULL_TREE_LOOKAHEAD = 3;
	public const int EXPONENT = 4;
	public const int FLT_SUFFIX = 5;
	public const int INT_CONST = 6;
	public const int DSTRING = 7;
	public const int DDATE = 8;
	public const int COMMA = 9;
	public const int LPAREN = 10;
	public const int RPAREN = 11;
	public const int ASTERISK = 12;
	public const int PLUS = 13;
	public const int MINUS = 14;
	public const int DIVIDE = 15;
	public const int INT_DIVIDE = 16;
	public const int ASSIGN = 17;
	public const int GR = 18;
	public const int LS = 19;
	public const int GE = 20;
	public const int LE = 21;
	public const int NEQ = 22;
	public const int POW = 23;
	public const int COLON = 24;
	public const int CONTINUE_STAT = 25;
	public const int IDENTIFIER_TYPES = 26;
	public const int WS = 27;
	public const int DIGIT = 28;
	public const int HEX_DIGIT = 29;
	public const int LETTER = 30;
	public const int IDENTIFIER = 31;
	public const int LINE = 32;
	public const int COMMENT = 33;
	public const int IGNORED = 34;
	public const int ON = 35;
	public const int ERROR = 36;
	public const int RESUME = 37;
	public const int NEXT = 38;
	public const int GOTO = 39;
	public const int DINT = 40;
	public const int DIM = 41;
	public const int REDIM = 42;
	public const int OPTION = 43;
	public const int EXPLICIT = 44;
	public const int ERASE = 45;
	public const int CALL = 46;
	public const int DOT = 47;
	public const int SET = 48;
	public const int RANDOMIZE = 49;
	public const int STATEMENT_END = 50;
	public const int EQ_HTML = 51;
	public const int HTML = 52;
	public const int INCLUDE = 53;
	public const int CONST = 54;
	public const int EXIT = 55;
	public const int PROPERTY = 56;
	public const int DO = 57;
	public const int SUB = 58;
	public const int FUNCTION = 59;
	public const int FOR = 60;
	public const int PUBLIC = 61;
	public const int DEFAULT = 62;
	public const int PRIVATE = 63;
	public const int CLASS = 64;
	public const int END = 65;
	public const int GET = 66;
	public const int LET = 67;
	public const int WHILE = 68;
	public const int UNTIL = 69;
	public const int LOOP = 70;
	public const int EACH = 71;
	public const int IN = 72;
	public const int TO = 73;
	public const int STEP = 74;
	public const int ELSE = 75;
	public const int IF = 76;
	public const int THEN = 77;
	public const int ELSEIF = 78;
	public const int SELECT = 79;
	public const int CASE = 80;
	public const int DFLOAT = 81;
	public const int WEND = 82;
	public const int WITH = 83;
	public const int BYREF = 84;
	public const int BYVAL = 85;
	public const int IMP = 86;
	public const int EQV = 87;
	public const int XOR = 88;
	public const int OR = 89;
	public const int AND = 90;
	public const int GT = 91;
	public const int IS = 92;
	public const int CONCAT = 93;
	public const int MOD = 94;
	public const int NOT = 95;
	public const int TRUE = 96;
	public const int FALSE = 97;
	public const int EMPTY = 98;
	public const int NULL = 99;
	public const int NOTHING = 100;
	public const int NEW = 101;
	
	protected void initialize() {
		tokenNames = tokenNames_;
		initializeFactory();
	}
	
	
		private Boolean inWith = false ;
		private Boolean isArray = false;
		private Boolean whileFound = false;
		private Object currentClass = null;
		private int EQ = 0;
		
	
	
	protected BasicParser(TokenBuffer tokenBuf, int k) : base(tokenBuf, k)
	{
		initialize();
	}
	
	public BasicParser(TokenBuffer tokenBuf) : this(tokenBuf,2)
	{
	}
	
	protected BasicParser(TokenStream lexer, int k) : base(lexer,k)
	{
		initialize();
	}
	
	public BasicParser(TokenStream lexer) : this(lexer,2)
	{
	}
	
	public BasicParser(ParserSharedInputState state) : base(state,2)
	{
		initialize();
	}
	
	public void start_rule() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST start_rule_AST = null;
		
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		match(EOF);
		start_rule_AST = (AST)currentAST.root;
		returnAST = start_rule_AST;
	}
	
	public void statement() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST statement_AST = null;
		
		switch ( LA(1) )
		{
		case DSTRING:
		case DDATE:
		case LPAREN:
		case PLUS:
		case MINUS:
		case IDENTIFIER:
		case DINT:
		case DIM:
		case REDIM:
		case OPTION:
		case ERASE:
		case CALL:
		case DOT:
		case SET:
		case RANDOMIZE:
		case EQ_HTML:
		case HTML:
		case INCLUDE:
		case DFLOAT:
		case NOT:
		case TRUE:
		case FALSE:
		case EMPTY:
		case NULL:
		case NOTHING:
		case NEW:
		{
			simple_statement();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			statement_AST = (AST)currentAST.root;
			break;
		}
		case ON:
		case CONST:
		case EXIT:
		case DO:
		case SUB:
		case FUNCTION:
		case FOR:
		case PUBLIC:
		case PRIVATE:
		case CLASS:
		case WHILE:
		case IF:
		case SELECT:
		case WITH:
		{
			block_statement();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			statement_AST = (AST)currentAST.root;
			break;
		}
		case COLON:
		case STATEMENT_END:
		{
			statement_term();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			statement_AST = (AST)currentAST.root;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		returnAST = statement_AST;
	}
	
	public void onError() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST onError_AST = null;
		Token  in_goto = null;
		AST in_goto_AST = null;
		
		match(ON);
		AST tmp127_AST = null;
		tmp127_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp127_AST);
		match(ERROR);
		{
		switch ( LA(1) )
		{
		case RESUME:
		{
			AST tmp128_AST = null;
			tmp128_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp128_AST);
			match(RESUME);
			match(NEXT);
			break;
		}
		case GOTO:
		{
			match(GOTO);
			in_goto = LT(1);
			in_goto_AST = astFactory.create(in_goto);
			astFactory.addASTChild(currentAST, in_goto_AST);
			match(DINT);
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		}
		statement_term();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		onError_AST = (AST)currentAST.root;
		returnAST = onError_AST;
	}
	
	public void statement_term() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST statement_term_AST = null;
		
		switch ( LA(1) )
		{
		case COLON:
		{
			AST tmp128_AST = null;
			tmp128_AST = astFactory.create(LT(1));
			match(COLON);
			break;
		}
		case STATEMENT_END:
		{
			AST tmp129_AST = null;
			tmp129_AST = astFactory.create(LT(1));
			match(STATEMENT_END);
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		returnAST = statement_term_AST;
	}
	
	public void s_decl() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST s_decl_AST = null;
		Token  id = null;
		AST id_AST = null;
		
		id = LT(1);
		id_AST = astFactory.create(id);
		astFactory.makeASTRoot(currentAST, id_AST);
		match(IDENTIFIER);
		{
		switch ( LA(1) )
		{
		case LPAREN:
		{
			match(LPAREN);
			AST tmp131_AST = null;
			tmp131_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp131_AST);
			match(DINT);
			{ // ( ... )*
			for (;;)
			{
				if ((LA(1) == COMMA))
				{
					match(COMMA);
					AST tmp133_AST = null;
					tmp133_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp133_AST);
					match(DINT);
				}
				else
				{
					break;
				}
				
			}
			}    // ( ... )*
			match(RPAREN);
			break;
		}
		case COMMA:
		case COLON:
		case STATEMENT_END:
		{
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		}
		s_decl_AST = (AST)currentAST.root;
		returnAST = s_decl_AST;
		
		}
	
	public void expression_statement() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST expression_statement_AST = null;
		
		expression();
		
		switch ( LA(1) )
		{
		case STATEMENT_END:
		case COLON:
		case END:
		case ELSE:
		{
			break;
		}
		case NEW:
		case IDENTIFIER:
		case NULL:
		case FALSE:
		case TRUE:
		case PLUS:
		case MINUS:
		case NOT:
		case NOTHING:
		case EMPTY:
		case DSTRING:
		case DDATE:
		case LPAREN:
		case DINT:
		case DFLOAT:
		case DOT:
		{
			expressionList();
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		returnAST = expression_statement_AST;
	}
	
	public void expression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST expression_AST = null;
		
		assignementExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		expression_AST = (AST)currentAST.root;
		returnAST = expression_AST;
	}
	
	public void expressionList() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST expressionList_AST = null;
		
		assignementExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == COMMA))
			{
				match(COMMA);
				assignementExpression();
				if (0 ==  inputState.guessing)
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
		expressionList_AST = (AST)currentAST.root;
		returnAST = expressionList_AST;
	}
	
	public void simple_statement() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST simple_statement_AST = null;
		Token  in_call = null;
		AST in_call_AST = null;
		Token  id_method = null;
		AST id_method_AST = null;
		Token  in_html = null;
		
		switch ( LA(1) )
		{
		case DIM:
		case REDIM:
		case OPTION:
		case ERASE:
		case CALL:
		case SET:
		case RANDOMIZE:
		{
			{
			switch ( LA(1) )
			{
			case DIM:
			case REDIM:
			{
				{
				switch ( LA(1) )
				{
				case DIM:
				{
					AST tmp155_AST = null;
					tmp155_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp155_AST);
					match(DIM);
					break;
				}
				case REDIM:
				{
					AST tmp156_AST = null;
					tmp156_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp156_AST);
					match(REDIM);
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
				}
				s_decl();
				if (0 ==  inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{ // ( ... )*
				for (;;)
				{
					if ((LA(1) == COMMA))
					{
						match(COMMA);
						s_decl();
						if (0 ==  inputState.guessing)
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
				break;
			}
			case OPTION:
			{
				AST tmp157_AST = null;
				tmp157_AST = astFactory.create(LT(1));
				match(OPTION);
				AST tmp158_AST = null;
				tmp158_AST = astFactory.create(LT(1));
				match(EXPLICIT);
				break;
			}
			case ERASE:
			{
				AST tmp159_AST = null;
				tmp159_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp159_AST);
				match(ERASE);
				AST tmp160_AST = null;
				tmp160_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp160_AST);
				match(IDENTIFIER);
				break;
			}
			case CALL:
			{
				match(CALL);
				in_call = LT(1);
				in_call_AST = astFactory.create(in_call);
				astFactory.addASTChild(currentAST, in_call_AST);
				match(IDENTIFIER);
				{ // ( ... )*
				for (;;)
				{
					if ((LA(1) == DOT))
					{
						AST tmp161_AST = null;
						tmp161_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(currentAST, tmp161_AST);
						match(DOT);
						id_method = LT(1);
						id_method_AST = astFactory.create(id_method);
						astFactory.addASTChild(currentAST, id_method_AST);
						match(IDENTIFIER);
					}
					else
					{
						break;
					}
					
				}
				}    // ( ... )*
				match(LPAREN);
				{
				switch ( LA(1) )
				{
				case NEW:
				case IDENTIFIER:
				case NULL:
				case FALSE:
				case TRUE:
				case PLUS:
				case MINUS:
				case NOT:
				case NOTHING:
				case EMPTY:
				case DSTRING:
				case DDATE:
				case LPAREN:
				case DINT:
				case DFLOAT:
				case DOT:
				{
					expressionList();
					if (0 ==  inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				case RPAREN:
				{
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
				}
				match(RPAREN);
				break;
			}
			case SET:
			{
				AST tmp162_AST = null;
				tmp162_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp162_AST);
				match(SET);
				left_set();
				if (0 ==  inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				AST tmp163_AST = null;
				tmp163_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp163_AST);
				match(ASSIGN);
				expression();
				if (0 ==  inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			case RANDOMIZE:
			{
				AST tmp164_AST = null;
				tmp164_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp164_AST);
				match(RANDOMIZE);
				{
				switch ( LA(1) )
				{
				case NEW:
				case IDENTIFIER:
				case NULL:
				case FALSE:
				case TRUE:
				case PLUS:
				case MINUS:
				case NOT:
				case NOTHING:
				case EMPTY:
				case DSTRING:
				case DDATE:
				case LPAREN:
				case DINT:
				case DFLOAT:
				case DOT:
				{
					expression();
					if (0 ==  inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				case STATEMENT_END:
				case COLON:
				{
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
				}
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			statement_term();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			simple_statement_AST = (AST)currentAST.root;
			break;
		}
		case NEW:
		case IDENTIFIER:
		case NULL:
		case FALSE:
		case TRUE:
		case PLUS:
		case MINUS:
		case NOT:
		case NOTHING:
		case EMPTY:
		case DSTRING:
		case DDATE:
		case LPAREN:
		case DINT:
		case DFLOAT:
		case DOT:
		{
			expression_statement_list();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			match(STATEMENT_END);
			simple_statement_AST = (AST)currentAST.root;
			break;
		}
		case HTML:
		{
			in_html = LT(1);
			astFactory.create(in_html);
			match(HTML);
			break;
		}
		case EQ_HTML:
		{
			AST tmp170_AST = null;
			tmp170_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp170_AST);
			match(EQ_HTML);
			expression();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			simple_statement_AST = (AST)currentAST.root;
			break;
		}
		case INCLUDE:
		{
			AST tmp171_AST = null;
			tmp171_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp171_AST);
			match(INCLUDE);
			simple_statement_AST = (AST)currentAST.root;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		returnAST = simple_statement_AST;
	}
	
	public void left_set() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST left_set_AST = null;
		
		AST tmp176_AST = null;
		tmp176_AST = astFactory.create(LT(1));
		astFactory.addASTChild(currentAST, tmp176_AST);
		match(IDENTIFIER);
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == DOT))
			{
				AST tmp177_AST = null;
				tmp177_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp177_AST);
				match(DOT);
				AST tmp178_AST = null;
				tmp178_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp178_AST);
				match(IDENTIFIER);
			}
			else
			{
				break;
			}
			
		}
		}    // ( ... )*
		left_set_AST = (AST)currentAST.root;
		returnAST = left_set_AST;
	}
	
	public void expression_statement_list() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST expression_statement_list_AST = null;
		
		expression_statement();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == COLON))
			{
				match(COLON);
				expression_statement();
				if (0 ==  inputState.guessing)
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
		expression_statement_list_AST = (AST)currentAST.root;
		returnAST = expression_statement_list_AST;
	}
	
	public void const_statement() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST const_statement_AST = null;
		
		AST tmp180_AST = null;
		tmp180_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp180_AST);
		match(CONST);
		AST tmp181_AST = null;
		tmp181_AST = astFactory.create(LT(1));
		astFactory.addASTChild(currentAST, tmp181_AST);
		match(IDENTIFIER);
		match(ASSIGN);
		relationalImpExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		const_statement_AST = (AST)currentAST.root;
		returnAST = const_statement_AST;
	}
	
	public void relationalImpExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST relationalImpExpression_AST = null;
		
		relationalEqvExpression();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == IMP))
			{
				AST tmp182_AST = null;
				tmp182_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp182_AST);
				match(IMP);
				relationalEqvExpression();
				if (0 ==  inputState.guessing)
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
		relationalImpExpression_AST = (AST)currentAST.root;
		returnAST = relationalImpExpression_AST;
	}
	
	public void block_statement() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST block_statement_AST = null;
		
		switch ( LA(1) )
		{
		case ON:
		{
			onError();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case EXIT:
		{
			AST tmp183_AST = null;
			tmp183_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp183_AST);
			match(EXIT);
			{
			switch ( LA(1) )
			{
			case PROPERTY:
			{
				AST tmp184_AST = null;
				tmp184_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp184_AST);
				match(PROPERTY);
				break;
			}
			case DO:
			{
				AST tmp185_AST = null;
				tmp185_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp185_AST);
				match(DO);
				break;
			}
			case SUB:
			{
				AST tmp186_AST = null;
				tmp186_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp186_AST);
				match(SUB);
				break;
			}
			case FUNCTION:
			{
				AST tmp187_AST = null;
				tmp187_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp187_AST);
				match(FUNCTION);
				break;
			}
			case FOR:
			{
				AST tmp188_AST = null;
				tmp188_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp188_AST);
				match(FOR);
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			statement_term();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case PUBLIC:
		{
			match(PUBLIC);
			{
			switch ( LA(1) )
			{
			case DEFAULT:
			{
				match(DEFAULT);
				{
				switch ( LA(1) )
				{
				case SUB:
				{
					sub_statement();
					if (0 ==  inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				case FUNCTION:
				{
					function_statement();
					if (0 ==  inputState.guessing)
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
				break;
			}
			case SUB:
			{
				sub_statement();
				if (0 ==  inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			case FUNCTION:
			{
				function_statement();
				if (0 ==  inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			case CONST:
			{
				const_statement();
				if (0 ==  inputState.guessing)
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
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case PRIVATE:
		{
			match(PRIVATE);
			{
			switch ( LA(1) )
			{
			case SUB:
			{
				sub_statement();
				if (0 ==  inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			case FUNCTION:
			{
				function_statement();
				if (0 ==  inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			case CONST:
			{
				const_statement();
				if (0 ==  inputState.guessing)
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
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case SUB:
		{
			sub_statement();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case FUNCTION:
		{
			function_statement();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case CONST:
		{
			const_statement();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case CLASS:
		{
			class_statement();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case IF:
		{
			if_then_else_statement();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case DO:
		{
			do_statement();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case WHILE:
		{
			while_wend_statement();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case SELECT:
		{
			select_case_statement();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case FOR:
		{
			for_statement();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		case WITH:
		{
			with_statement();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			block_statement_AST = (AST)currentAST.root;
			break;
		}
		default:
			{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		returnAST = block_statement_AST;
	}
	
	public void sub_statement() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST sub_statement_AST = null;
		
		match(SUB);
		AST tmp198_AST = null;
		tmp198_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp198_AST);
		match(IDENTIFIER);
		bool synPredMatched255 = false;
		if (((LA(1) == LPAREN) && (tokenSet_1_.member(LA(2)))))
		{
			int _m255 = mark();
			synPredMatched255 = true;
			inputState.guessing++;
			try {
				{
				match(LPAREN);
				}
			}
			catch (RecognitionException)
			{
				synPredMatched255 = false;
			}
			rewind(_m255);
			inputState.guessing--;
		}
		if ( synPredMatched255 )
		{
			argList();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
		}
		else if ((tokenSet_2_.member(LA(1))) && (tokenSet_3_.member(LA(2)))) {
		}
		else
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		AST tmp200_AST = null;
		tmp200_AST = astFactory.create(LT(1));
		match(END);
		AST tmp201_AST = null;
		tmp201_AST = astFactory.create(LT(1));
			match(SUB);
			sub_statement_AST = (AST)currentAST.root;
			returnAST = sub_statement_AST;
		}
	
	public void function_statement() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST function_statement_AST = null;
		
		match(FUNCTION);
		AST tmp202_AST = null;
		tmp202_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp202_AST);
		match(IDENTIFIER);
		bool synPredMatched288 = false;
		if (((LA(1) == LPAREN) && (tokenSet_1_.member(LA(2)))))
		{
			int _m288 = mark();
			synPredMatched288 = true;
			inputState.guessing++;
			try {
				{
				match(LPAREN);
				}
			}
			catch (RecognitionException)
			{
				synPredMatched288 = false;
			}
			rewind(_m288);
			inputState.guessing--;
		}
		if ( synPredMatched288 )
		{
			argList();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
		}
		else if ((tokenSet_2_.member(LA(1))) && (tokenSet_3_.member(LA(2)))) {
		}
		else
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		AST tmp204_AST = null;
		tmp204_AST = astFactory.create(LT(1));
		match(END);
		AST tmp205_AST = null;
		tmp205_AST = astFactory.create(LT(1));
		match(FUNCTION);
		function_statement_AST = (AST)currentAST.root;
		returnAST = function_statement_AST;
	}
	
	public void class_statement() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST class_statement_AST = null;
		
		match(CLASS);
		AST tmp212_AST = null;
		tmp212_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp212_AST);
		match(IDENTIFIER);
		statement_term();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			bool synPredMatched315 = false;
			if (((LA(1) == PUBLIC || LA(1) == PRIVATE) && (LA(2) == IDENTIFIER)))
			{
				int _m315 = mark();
				synPredMatched315 = true;
				inputState.guessing++;
				try {
					{
					switch ( LA(1) )
					{
					case PUBLIC:
					{
						match(PUBLIC);
						break;
					}
					case PRIVATE:
					{
						match(PRIVATE);
						break;
					}
					default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					}
					}
					match(IDENTIFIER);
				}
				catch (RecognitionException)
				{
					synPredMatched315 = false;
				}
				rewind(_m315);
				inputState.guessing--;
			}
			if ( synPredMatched315 )
				{
					pp_var();
					if (0 ==  inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
			}
			else
			{
				bool synPredMatched319 = false;
				if (((LA(1) == PUBLIC || LA(1) == PRIVATE) && (LA(2) == PROPERTY || LA(2) == DEFAULT)))
				{
					int _m319 = mark();
					synPredMatched319 = true;
					inputState.guessing++;
					try {
						{
						pp();
						match(PROPERTY);
						}
					}
					catch (RecognitionException)
					{
						synPredMatched319 = false;
					}
					rewind(_m319);
					inputState.guessing--;
				}
				if ( synPredMatched319 )
					{
						pp();
						property();
				}
				else if ((LA(1) == PROPERTY)) {
					property();
				}
				else if ((tokenSet_0_.member(LA(1))) && (tokenSet_3_.member(LA(2)))) {
					statement();
					if (0 ==  inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else
				{
					break;
				}
			}
			}
		}    // ( ... )*
		AST tmp213_AST = null;
		tmp213_AST = astFactory.create(LT(1));
		match(END);
		AST tmp214_AST = null;
		tmp214_AST = astFactory.create(LT(1));
		match(CLASS);
		statement_term();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		class_statement_AST = (AST)currentAST.root;
		returnAST = class_statement_AST;
	}
	
	public void if_then_else_statement() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST if_then_else_statement_AST = null;
		Token  i = null;
		AST i_AST = null;
		
		i = LT(1);
		i_AST = astFactory.create(i);
		astFactory.makeASTRoot(currentAST, i_AST);
		match(IF);
		logicalExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		match(THEN);
		{
		switch ( LA(1) )
		{
		case STATEMENT_END:
		case COLON:
		{
			statement_term();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{ // ( ... )*
			for (;;)
			{
				if ((tokenSet_0_.member(LA(1))))
				{
					statement();
					if (0 ==  inputState.guessing)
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
			{ // ( ... )*
			for (;;)
			{
				if ((LA(1) == ELSEIF))
				{
					elseif();
					if (0 ==  inputState.guessing)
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
			switch ( LA(1) )
			{
			case ELSE:
			{
				else_rule();
				if (0 ==  inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			case END:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			AST tmp217_AST = null;
			tmp217_AST = astFactory.create(LT(1));
			match(END);
			AST tmp218_AST = null;
			tmp218_AST = astFactory.create(LT(1));
			match(IF);
			statement_term();
			break;
		}
		case FALSE:
		case TRUE:
		case PLUS:
		case MINUS:
		case NOT:
		case NULL:
		case NOTHING:
		case EMPTY:
		case DSTRING:
		case DDATE:
		case LPAREN:
		case DINT:
		case DFLOAT:
		case NEW:
		case IDENTIFIER:
		case DOT:
		{
			expression_statement_list();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{
			switch ( LA(1) )
			{
			case STATEMENT_END:
			case END:
			{
				break;
			}
			case ELSE:
			{
				else_single_line();
				if (0 ==  inputState.guessing)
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
			{
			switch ( LA(1) )
			{
			case STATEMENT_END:
			{
				break;
			}
			case END:
			{
				AST tmp221_AST = null;
				tmp221_AST = astFactory.create(LT(1));
				match(END);
				AST tmp222_AST = null;
				tmp222_AST = astFactory.create(LT(1));
				match(IF);
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			AST tmp220_AST = null;
			tmp220_AST = astFactory.create(LT(1));
			match(STATEMENT_END);
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		}
		if_then_else_statement_AST = (AST)currentAST.root;
		returnAST = if_then_else_statement_AST;
	}
	
	public void do_statement() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST do_statement_AST = null;
		Token  d = null;
		AST d_AST = null;
		
		d = LT(1);
		d_AST = astFactory.create(d);
		astFactory.makeASTRoot(currentAST, d_AST);
		match(DO);
		{
		switch ( LA(1) )
		{
		case WHILE:
		case UNTIL:
		{
			{
			switch ( LA(1) )
			{
			case WHILE:
			{
				match(WHILE);
				break;
			}
			case UNTIL:
			{
				match(UNTIL);
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			logicalExpression();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			statement_term();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			break;
		}
		case COLON:
		case STATEMENT_END:
		{
			statement_term();
			if (0 ==  inputState.guessing)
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
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		match(LOOP);
		{
		if ((LA(1) == WHILE || LA(1) == UNTIL) && (!whileFound))
		{
			do_while();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
		}
		else if ((LA(1) == COLON || LA(1) == STATEMENT_END)) {
			statement_term();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
		}
		else
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		
		}
		do_statement_AST = (AST)currentAST.root;
		returnAST = do_statement_AST;
	}
	
	public void while_wend_statement() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST while_wend_statement_AST = null;
		
		AST tmp229_AST = null;
		tmp229_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp229_AST);
		match(WHILE);
		logicalExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		match(WEND);
		while_wend_statement_AST = (AST)currentAST.root;
		returnAST = while_wend_statement_AST;
	}
	
	public void select_case_statement() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST select_case_statement_AST = null;
		
		AST tmp232_AST = null;
		tmp232_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp232_AST);
		match(SELECT);
		match(CASE);
		expression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		statement_term();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == CASE) && (LA(2) == DSTRING || LA(2) == DINT || LA(2) == DFLOAT))
			{
				case_rule();
				if (0 ==  inputState.guessing)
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
		switch ( LA(1) )
		{
		case END:
		{
			break;
		}
		case CASE:
		{
			case_else();
			if (0 ==  inputState.guessing)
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
		AST tmp235_AST = null;
		tmp235_AST = astFactory.create(LT(1));
		match(END);
		AST tmp236_AST = null;
		tmp236_AST = astFactory.create(LT(1));
		match(SELECT);
		select_case_statement_AST = (AST)currentAST.root;
		returnAST = select_case_statement_AST;
	}
	
	public void for_statement() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST for_statement_AST = null;
		
		AST tmp237_AST = null;
		tmp237_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp237_AST);
		match(FOR);
		{
		switch ( LA(1) )
		{
		case EACH:
		{
			for_each();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			break;
		}
		case FALSE:
		case TRUE:
		case PLUS:
		case MINUS:
		case NOT:
		case NULL:
		case NOTHING:
		case EMPTY:
		case DSTRING:
		case DDATE:
		case LPAREN:
		case DINT:
		case DFLOAT:
		case NEW:
		case IDENTIFIER:
		case DOT:
		{
			for_step();
			if (0 ==  inputState.guessing)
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
		for_statement_AST = (AST)currentAST.root;
		returnAST = for_statement_AST;
	}
	
	public void with_statement() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST with_statement_AST = null;
		
		AST tmp238_AST = null;
		tmp238_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp238_AST);
		match(WITH);
		expression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		// Inside the block a member access may begin with the dot alone.
		Boolean outerWith = inWith;
		inWith = true;
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		inWith = outerWith;
		AST tmp240_AST = null;
		tmp240_AST = astFactory.create(LT(1));
		match(END);
		AST tmp241_AST = null;
		tmp241_AST = astFactory.create(LT(1));
		match(WITH);
		with_statement_AST = (AST)currentAST.root;
		returnAST = with_statement_AST;
	}
	
	public void pp() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST pp_AST = null;
		
		switch ( LA(1) )
		{
		case PUBLIC:
		{
			match(PUBLIC);
			{
			if ((LA(1) == PROPERTY || LA(1) == DEFAULT) && (tokenSet_4_.member(LA(2))) && (currentClass != null))
			{
				{
				switch ( LA(1) )
				{
				case PROPERTY:
				{
					break;
				}
				case DEFAULT:
				{
					AST tmp242_AST = null;
					tmp242_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp242_AST);
					match(DEFAULT);
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
				}
			}
			else if ((LA(1) == PROPERTY) && (LA(2) == SET || LA(2) == GET || LA(2) == LET)) {
			}
			else
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			
			}
			pp_AST = (AST)currentAST.root;
			break;
		}
		case PRIVATE:
		{
			AST tmp252_AST = null;
			tmp252_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp252_AST);
			match(PRIVATE);
			pp_AST = (AST)currentAST.root;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		returnAST = pp_AST;
	}
	
	public void pp_var() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST pp_var_AST = null;
		
		switch ( LA(1) )
		{
		case PUBLIC:
		{
			match(PUBLIC);
			break;
		}
		case PRIVATE:
		{
			AST tmp253_AST = null;
			tmp253_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp253_AST);
			match(PRIVATE);
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		s_decl();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == COMMA))
			{
				AST tmp254_AST = null;
				tmp254_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp254_AST);
				match(COMMA);
				s_decl();
				if (0 ==  inputState.guessing)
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
		statement_term();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		pp_var_AST = (AST)currentAST.root;
		returnAST = pp_var_AST;
	}
	
	public void property() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST property_AST = null;
		
		match(PROPERTY);
		prop_decl();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		statement_term();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		AST tmp257_AST = null;
		tmp257_AST = astFactory.create(LT(1));
		match(END);
		AST tmp258_AST = null;
		tmp258_AST = astFactory.create(LT(1));
		match(PROPERTY);
		statement_term();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		property_AST = (AST)currentAST.root;
		returnAST = property_AST;
	}
	
	public void prop_decl() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST prop_decl_AST = null;
		
		switch ( LA(1) )
		{
		case GET:
		{
			match(GET);
			AST tmp259_AST = null;
			tmp259_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp259_AST);
			match(IDENTIFIER);
			{
			switch ( LA(1) )
			{
			case LPAREN:
			{
				argList();
				if (0 ==  inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			case COLON:
			case STATEMENT_END:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			prop_decl_AST = (AST)currentAST.root;
			break;
		}
		case LET:
		{
			match(LET);
			AST tmp261_AST = null;
			tmp261_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp261_AST);
			match(IDENTIFIER);
			argList();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			prop_decl_AST = (AST)currentAST.root;
			break;
		}
		case SET:
		{
			match(SET);
			AST tmp263_AST = null;
			tmp263_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp263_AST);
			match(IDENTIFIER);
			argList();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			prop_decl_AST = (AST)currentAST.root;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		returnAST = prop_decl_AST;
	}
	
	public void argList() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST argList_AST = null;
		
		match(LPAREN);
		{
		switch ( LA(1) )
		{
		case BYREF:
		case BYVAL:
		case IDENTIFIER:
		{
			method_arg();
			{ // ( ... )*
			for (;;)
			{
				if ((LA(1) == COMMA))
				{
					match(COMMA);
					method_arg();
				}
				else
				{
					break;
				}
				
			}
			}    // ( ... )*
			break;
		}
		case RPAREN:
		{
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		}
		match(RPAREN);
		returnAST = argList_AST;
	}
	
	public void logicalExpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST logicalExpression_AST = null;
		
		relationalImpExpression();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		logicalExpression_AST = (AST)currentAST.root;
		returnAST = logicalExpression_AST;
	}
	
	public void do_while() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST do_while_AST = null;
		
		switch ( LA(1) )
		{
		case WHILE:
		{
			AST tmp265_AST = null;
			tmp265_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp265_AST);
			match(WHILE);
			break;
		}
		case UNTIL:
		{
			AST tmp266_AST = null;
			tmp266_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp266_AST);
			match(UNTIL);
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		logicalExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		do_while_AST = (AST)currentAST.root;
		returnAST = do_while_AST;
	}
	
	public void for_each() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST for_each_AST = null;
		
		each_in();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		AST tmp268_AST = null;
		tmp268_AST = astFactory.create(LT(1));
		match(NEXT);
		{
		switch ( LA(1) )
		{
		case IDENTIFIER:
		{
			AST tmp269_AST = null;
			tmp269_AST = astFactory.create(LT(1));
			match(IDENTIFIER);
			break;
		}
		case STATEMENT_END:
		case COLON:
		{
			statement_term();
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		}
		for_each_AST = (AST)currentAST.root;
		returnAST = for_each_AST;
	}
	
	public void for_step() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST for_step_AST = null;
		
		for_identifier();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		match(NEXT);
		for_step_AST = (AST)currentAST.root;
		returnAST = for_step_AST;
	}
	
	public void each_in() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST each_in_AST = null;
		
		match(EACH);
		AST tmp270_AST = null;
		tmp270_AST = astFactory.create(LT(1));
		astFactory.addASTChild(currentAST, tmp270_AST);
		match(IDENTIFIER);
		AST tmp271_AST = null;
		tmp271_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp271_AST);
		match(IN);
		expression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		each_in_AST = (AST)currentAST.root;
		returnAST = each_in_AST;
	}
	
	public void for_identifier() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST for_identifier_AST = null;
		
		expression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		for_to();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{
		switch ( LA(1) )
		{
		case STEP:
		{
			for_stepexpr();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			break;
		}
		case FALSE:
		case TRUE:
		case PLUS:
		case MINUS:
		case NOT:
		case NULL:
		case NOTHING:
		case EMPTY:
		case DSTRING:
		case DDATE:
		case LPAREN:
		case DINT:
		case DFLOAT:
		case NEW:
		case IDENTIFIER:
		case DOT:
		case COLON:
		case STATEMENT_END:
		case ON:
		case NEXT:
		case EXIT:
		case CALL:
		case DIM:
		case REDIM:
		case OPTION:
		case ERASE:
		case SET:
		case RANDOMIZE:
		case EQ_HTML:
		case HTML:
		case INCLUDE:
		case CONST:
		case PUBLIC:
		case PRIVATE:
		case SUB:
		case FUNCTION:
		case FOR:
		case CLASS:
		case IF:
		case DO:
		case WHILE:
		case SELECT:
		case WITH:
		{
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		}
		for_identifier_AST = (AST)currentAST.root;
		returnAST = for_identifier_AST;
	}
	
	public void for_to() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST for_to_AST = null;
		
		AST tmp273_AST = null;
		tmp273_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp273_AST);
		match(TO);
		expression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		for_to_AST = (AST)currentAST.root;
		returnAST = for_to_AST;
	}
	
	public void for_stepexpr() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST for_stepexpr_AST = null;
		
		AST tmp274_AST = null;
		tmp274_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp274_AST);
		match(STEP);
		expression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		for_stepexpr_AST = (AST)currentAST.root;
		returnAST = for_stepexpr_AST;
	}
	
	public void else_single_line() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST else_single_line_AST = null;
		
		AST tmp275_AST = null;
		tmp275_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp275_AST);
		match(ELSE);
		expression_statement_list();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		else_single_line_AST = (AST)currentAST.root;
		returnAST = else_single_line_AST;
	}
	
	public void elseif() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST elseif_AST = null;
		
		AST tmp276_AST = null;
		tmp276_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp276_AST);
		match(ELSEIF);
		logicalExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		match(THEN);
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		elseif_AST = (AST)currentAST.root;
		returnAST = elseif_AST;
	}
	
	public void else_rule() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST else_rule_AST = null;
		
		AST tmp278_AST = null;
		tmp278_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp278_AST);
		match(ELSE);
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		else_rule_AST = (AST)currentAST.root;
		returnAST = else_rule_AST;
	}
	
	public void if_rule() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST if_rule_AST = null;
		
		AST tmp279_AST = null;
		tmp279_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp279_AST);
		match(IF);
		logicalExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		match(THEN);
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		if_rule_AST = (AST)currentAST.root;
		returnAST = if_rule_AST;
	}
	
	public void case_rule() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST case_rule_AST = null;
		
		AST tmp281_AST = null;
		tmp281_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp281_AST);
		match(CASE);
		case_list();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		case_rule_AST = (AST)currentAST.root;
		returnAST = case_rule_AST;
	}
	
	public void case_else() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST case_else_AST = null;
		
		AST tmp283_AST = null;
		tmp283_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp283_AST);
		match(CASE);
		match(ELSE);
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_0_.member(LA(1))))
			{
				statement();
				if (0 ==  inputState.guessing)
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
		case_else_AST = (AST)currentAST.root;
		returnAST = case_else_AST;
	}
	
	public void case_list() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST case_list_AST = null;
		
		switch ( LA(1) )
		{
		case DINT:
		{
			AST tmp285_AST = null;
			tmp285_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp285_AST);
			match(DINT);
			break;
		}
		case DFLOAT:
		{
			AST tmp286_AST = null;
			tmp286_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp286_AST);
			match(DFLOAT);
			break;
		}
		case DSTRING:
		{
			AST tmp287_AST = null;
			tmp287_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp287_AST);
			match(DSTRING);
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == COMMA))
			{
				match(COMMA);
				{
				switch ( LA(1) )
				{
				case DINT:
				{
					AST tmp289_AST = null;
					tmp289_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp289_AST);
					match(DINT);
					break;
				}
				case DFLOAT:
				{
					AST tmp290_AST = null;
					tmp290_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp290_AST);
					match(DFLOAT);
					break;
				}
				case DSTRING:
				{
					AST tmp291_AST = null;
					tmp291_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp291_AST);
					match(DSTRING);
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
				}
			}
			else
			{
				break;
			}
			
		}
		}    // ( ... )*
		case_list_AST = (AST)currentAST.root;
		returnAST = case_list_AST;
	}
	
	public void method_arg() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST method_arg_AST = null;
		Token  byref_identifier_type = null;
		
		{
		switch ( LA(1) )
		{
		case BYREF:
		{
			match(BYREF);
			break;
		}
		case BYVAL:
		{
			match(BYVAL);
			break;
		}
		case IDENTIFIER:
		{
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		}
		byref_identifier_type = LT(1);
		astFactory.create(byref_identifier_type);
		match(IDENTIFIER);
		returnAST = method_arg_AST;
	}
	
	public void assignementExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST assignementExpression_AST = null;
		
		relationalImpNEQxpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		if (LA(1) == ASSIGN)
		{
		AST tmp295_AST = null;
		tmp295_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp295_AST);
		match(ASSIGN);
		relationalImpExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		}
		assignementExpression_AST = (AST)currentAST.root;
		returnAST = assignementExpression_AST;
	}
	
	public void relationalImpNEQxpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST relationalImpNEQxpression_AST = null;
		
		relationalEqvNEQxpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == IMP))
			{
				AST tmp296_AST = null;
				tmp296_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp296_AST);
				match(IMP);
				relationalEqvNEQxpression();
				if (0 ==  inputState.guessing)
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
		relationalImpNEQxpression_AST = (AST)currentAST.root;
		returnAST = relationalImpNEQxpression_AST;
	}
	
	public void relationalEqvNEQxpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST relationalEqvNEQxpression_AST = null;
		
		relationalXorNEQxpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == EQV))
			{
				AST tmp297_AST = null;
				tmp297_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp297_AST);
				match(EQV);
				relationalXorNEQxpression();
				if (0 ==  inputState.guessing)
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
		relationalEqvNEQxpression_AST = (AST)currentAST.root;
		returnAST = relationalEqvNEQxpression_AST;
	}
	
	public void relationalEqvExpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST relationalEqvExpression_AST = null;
		
		relationalXORExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == EQV))
			{
				AST tmp298_AST = null;
				tmp298_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp298_AST);
				match(EQV);
				relationalXORExpression();
				if (0 ==  inputState.guessing)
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
		relationalEqvExpression_AST = (AST)currentAST.root;
		returnAST = relationalEqvExpression_AST;
	}
	
	public void relationalXorNEQxpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST relationalXorNEQxpression_AST = null;
		
		relationalORNEQxpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == XOR))
			{
				AST tmp299_AST = null;
				tmp299_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp299_AST);
				match(XOR);
				relationalORNEQxpression();
				if (0 ==  inputState.guessing)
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
		relationalXorNEQxpression_AST = (AST)currentAST.root;
		returnAST = relationalXorNEQxpression_AST;
	}
	
	public void relationalXORExpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST relationalXORExpression_AST = null;
		
		relationalORExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == XOR))
			{
				AST tmp300_AST = null;
				tmp300_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp300_AST);
				match(XOR);
				relationalORExpression();
				if (0 ==  inputState.guessing)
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
		relationalXORExpression_AST = (AST)currentAST.root;
		returnAST = relationalXORExpression_AST;
	}
	
	public void relationalORNEQxpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST relationalORNEQxpression_AST = null;
		
		relationlANDNEQxpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == OR))
			{
				AST tmp301_AST = null;
				tmp301_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp301_AST);
				match(OR);
				relationlANDNEQxpression();
				if (0 ==  inputState.guessing)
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
		relationalORNEQxpression_AST = (AST)currentAST.root;
		returnAST = relationalORNEQxpression_AST;
	}
	
	public void relationalORExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST relationalORExpression_AST = null;
		
		relationalANDExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == OR))
			{
				AST tmp302_AST = null;
				tmp302_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp302_AST);
				match(OR);
				relationalANDExpression();
				if (0 ==  inputState.guessing)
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
		relationalORExpression_AST = (AST)currentAST.root;
		returnAST = relationalORExpression_AST;
	}
	
	public void relationlANDNEQxpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST relationlANDNEQxpression_AST = null;
		
		comparissonNEQxpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == AND))
			{
				AST tmp303_AST = null;
				tmp303_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp303_AST);
				match(AND);
				comparissonNEQxpression();
				if (0 ==  inputState.guessing)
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
		relationlANDNEQxpression_AST = (AST)currentAST.root;
		returnAST = relationlANDNEQxpression_AST;
	}
	
	public void relationalANDExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST relationalANDExpression_AST = null;
		
		comparissonExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == AND))
			{
				AST tmp304_AST = null;
				tmp304_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp304_AST);
				match(AND);
				comparissonExpression();
				if (0 ==  inputState.guessing)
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
		relationalANDExpression_AST = (AST)currentAST.root;
		returnAST = relationalANDExpression_AST;
	}
	
	public void comparissonNEQxpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST comparissonNEQxpression_AST = null;
		
		stringConcatanateExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_5_.member(LA(1))))
			{
				{
				switch ( LA(1) )
				{
				case LS:
				{
					AST tmp305_AST = null;
					tmp305_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp305_AST);
					match(LS);
					break;
				}
				case GT:
				{
					AST tmp306_AST = null;
					tmp306_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp306_AST);
					match(GT);
					break;
				}
				case LE:
				{
					AST tmp307_AST = null;
					tmp307_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp307_AST);
					match(LE);
					break;
				}
				case GE:
				{
					AST tmp308_AST = null;
					tmp308_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp308_AST);
					match(GE);
					break;
				}
				case NEQ:
				{
					AST tmp309_AST = null;
					tmp309_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp309_AST);
					match(NEQ);
					break;
				}
				case IS:
				{
					AST tmp309a_AST = null;
					tmp309a_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp309a_AST);
					match(IS);
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
				}
				stringConcatanateExpression();
				if (0 ==  inputState.guessing)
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
		comparissonNEQxpression_AST = (AST)currentAST.root;
		returnAST = comparissonNEQxpression_AST;
	}
	
	public void comparissonExpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST comparissonExpression_AST = null;
		Token  astEq = null;
		AST astEq_AST = null;
		
		stringConcatanateExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((tokenSet_6_.member(LA(1))))
			{
				{
				switch ( LA(1) )
				{
				case LS:
				{
					AST tmp310_AST = null;
					tmp310_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp310_AST);
					match(LS);
					break;
				}
				case GT:
				{
					AST tmp311_AST = null;
					tmp311_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp311_AST);
					match(GT);
					break;
				}
				case LE:
				{
					AST tmp312_AST = null;
					tmp312_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp312_AST);
					match(LE);
					break;
				}
				case GE:
				{
					AST tmp313_AST = null;
					tmp313_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp313_AST);
					match(GE);
					break;
				}
				case NEQ:
				{
					AST tmp314_AST = null;
					tmp314_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp314_AST);
					match(NEQ);
					break;
				}
				case IS:
				{
					AST tmp314a_AST = null;
					tmp314a_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp314a_AST);
					match(IS);
					break;
				}
				case ASSIGN:
				{
					astEq = LT(1);
					astEq_AST = astFactory.create(astEq);
					astFactory.makeASTRoot(currentAST, astEq_AST);
					match(ASSIGN);
					if (0 == inputState.guessing)
					{
						astEq_AST.setType(EQ);
					}
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
				}
				stringConcatanateExpression();
				if (0 ==  inputState.guessing)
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
		comparissonExpression_AST = (AST)currentAST.root;
		returnAST = comparissonExpression_AST;
	}
	
	public void stringConcatanateExpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST stringConcatanateExpression_AST = null;
		
		addSubExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == CONCAT))
			{
				AST tmp315_AST = null;
				tmp315_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp315_AST);
				match(CONCAT);
				addSubExpression();
				if (0 ==  inputState.guessing)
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
		stringConcatanateExpression_AST = (AST)currentAST.root;
		returnAST = stringConcatanateExpression_AST;
	}
	
	public void addSubExpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST addSubExpression_AST = null;
		
		modExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if (((LA(1) == PLUS || LA(1) == MINUS) && (tokenSet_7_.member(LA(2)))))
			{
				{
				switch ( LA(1) )
				{
				case PLUS:
				{
					AST tmp316_AST = null;
					tmp316_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp316_AST);
					match(PLUS);
					break;
				}
				case MINUS:
				{
					AST tmp317_AST = null;
					tmp317_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp317_AST);
					match(MINUS);
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
				}
				modExpression();
				if (0 ==  inputState.guessing)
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
		addSubExpression_AST = (AST)currentAST.root;
		returnAST = addSubExpression_AST;
	}
	
	public void modExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST modExpression_AST = null;
		
		intDivideExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == MOD))
			{
				AST tmp318_AST = null;
				tmp318_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp318_AST);
				match(MOD);
				intDivideExpression();
				if (0 ==  inputState.guessing)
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
		modExpression_AST = (AST)currentAST.root;
		returnAST = modExpression_AST;
	}
	
	public void intDivideExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST intDivideExpression_AST = null;
		
		multiplicativeExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == INT_DIVIDE))
			{
				AST tmp319_AST = null;
				tmp319_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp319_AST);
				match(INT_DIVIDE);
				multiplicativeExpression();
				if (0 ==  inputState.guessing)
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
		intDivideExpression_AST = (AST)currentAST.root;
		returnAST = intDivideExpression_AST;
	}
	
	public void multiplicativeExpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST multiplicativeExpression_AST = null;
		
		expExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == ASTERISK || LA(1) == DIVIDE))
			{
				{
				switch ( LA(1) )
				{
				case ASTERISK:
				{
					AST tmp320_AST = null;
					tmp320_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp320_AST);
					match(ASTERISK);
					break;
				}
				case DIVIDE:
				{
					AST tmp321_AST = null;
					tmp321_AST = astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp321_AST);
					match(DIVIDE);
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
				}
				expExpression();
				if (0 ==  inputState.guessing)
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
		multiplicativeExpression_AST = (AST)currentAST.root;
		returnAST = multiplicativeExpression_AST;
	}
	
	public void expExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST expExpression_AST = null;
		
		unaryExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == POW))
			{
				AST tmp322_AST = null;
				tmp322_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp322_AST);
				match(POW);
				unaryExpression();
				if (0 ==  inputState.guessing)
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
		expExpression_AST = (AST)currentAST.root;
		returnAST = expExpression_AST;
	}
	
	public void unaryExpression() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST unaryExpression_AST = null;
		
		switch ( LA(1) )
		{
		case MINUS:
		{
			AST tmp323_AST = null;
			tmp323_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp323_AST);
			match(MINUS);
			unaryExpression();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			unaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case PLUS:
		{
			AST tmp324_AST = null;
			tmp324_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp324_AST);
			match(PLUS);
			unaryExpression();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			unaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case NOT:
		{
			AST tmp325_AST = null;
			tmp325_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp325_AST);
			match(NOT);
			unaryExpression();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			unaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case DINT:
		case DSTRING:
		case DDATE:
		case DFLOAT:
		case NEW:
		case IDENTIFIER:
		case DOT:
		case LPAREN:
		case TRUE:
		case FALSE:
		case EMPTY:
		case NULL:
		case NOTHING:
		{
			withExpression();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			unaryExpression_AST = (AST)currentAST.root;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		returnAST = unaryExpression_AST;
	}
	
	public void withExpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST withExpression_AST = null;
		
		if ((LA(1) == DOT) && (inWith))
		{
			AST tmp328_AST = null;
			tmp328_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp328_AST);
			match(DOT);
			postFixExpression();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			withExpression_AST = (AST)currentAST.root;
		}
		else if ((tokenSet_8_.member(LA(1)))) {
			postFixExpression();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			withExpression_AST = (AST)currentAST.root;
		}
		else
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		
		returnAST = withExpression_AST;
	}
	
	public void postFixExpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST postFixExpression_AST = null;
		
		primaryExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == DOT) && (LA(2) == IDENTIFIER))
			{
				AST tmp329_AST = null;
				tmp329_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp329_AST);
				match(DOT);
				AST tmp330_AST = null;
				tmp330_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp330_AST);
				match(IDENTIFIER);
			}
			else if ((LA(1) == LPAREN) && (tokenSet_9_.member(LA(2)))) {
				AST tmp331_AST = null;
				tmp331_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp331_AST);
				match(LPAREN);
				{
				if ((tokenSet_7_.member(LA(1))) && (tokenSet_10_.member(LA(2))) && (isArray))
				{
					indexList();
					if (0 ==  inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else if ((tokenSet_9_.member(LA(1))) && (tokenSet_11_.member(LA(2)))) {
					{
					switch ( LA(1) )
					{
					case NEW:
					case IDENTIFIER:
					case NULL:
					case FALSE:
					case TRUE:
					case PLUS:
					case MINUS:
					case NOT:
					case NOTHING:
					case EMPTY:
					case DSTRING:
					case DDATE:
					case LPAREN:
					case DINT:
					case DFLOAT:
					case DOT:
					{
						expressionList();
						if (0 ==  inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						break;
					}
					case RPAREN:
					{
						break;
					}
					default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					}
					}
				}
				else
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				
				}
				match(RPAREN);
			}
			else
			{
				break;
			}
			
		}
		}    // ( ... )*
		postFixExpression_AST = (AST)currentAST.root;
		returnAST = postFixExpression_AST;
	}
	
	public void primaryExpression() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST primaryExpression_AST = null;
		Token  in_identifier = null;
		AST in_identifier_AST = null;
		
		switch ( LA(1) )
		{
		case DINT:
		{
			AST tmp332_AST = null;
			tmp332_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp332_AST);
			match(DINT);
			primaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case DFLOAT:
		{
			AST tmp333_AST = null;
			tmp333_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp333_AST);
			match(DFLOAT);
			primaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case DSTRING:
		{
			AST tmp334_AST = null;
			tmp334_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp334_AST);
			match(DSTRING);
			primaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case DDATE:
		{
			AST tmp335_AST = null;
			tmp335_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp335_AST);
			match(DDATE);
			primaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case TRUE:
		{
			AST tmp336_AST = null;
			tmp336_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp336_AST);
			match(TRUE);
			primaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case FALSE:
		{
			AST tmp337_AST = null;
			tmp337_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp337_AST);
			match(FALSE);
			primaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case EMPTY:
		{
			AST tmp338_AST = null;
			tmp338_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp338_AST);
			match(EMPTY);
			primaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case NULL:
		{
			AST tmp339_AST = null;
			tmp339_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp339_AST);
			match(NULL);
			primaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case NOTHING:
		{
			AST tmp340_AST = null;
			tmp340_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp340_AST);
			match(NOTHING);
			primaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case IDENTIFIER:
		{
			in_identifier = LT(1);
			in_identifier_AST = astFactory.create(in_identifier);
			astFactory.addASTChild(currentAST, in_identifier_AST);
			match(IDENTIFIER);
			primaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case NEW:
		{
			AST tmp341_AST = null;
			tmp341_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp341_AST);
			match(NEW);
			AST tmp342_AST = null;
			tmp342_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp342_AST);
			match(IDENTIFIER);
			primaryExpression_AST = (AST)currentAST.root;
			break;
		}
		case LPAREN:
		{
			AST tmp343_AST = null;
			tmp343_AST = astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp343_AST);
			match(LPAREN);
			relationalImpExpression();
			if (0 ==  inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			match(RPAREN);
			primaryExpression_AST = (AST)currentAST.root;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
		returnAST = primaryExpression_AST;
	}
	
	public void indexList() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST indexList_AST = null;
		
		relationalImpExpression();
		if (0 ==  inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
		for (;;)
		{
			if ((LA(1) == COMMA))
			{
				match(COMMA);
				relationalImpExpression();
				if (0 ==  inputState.guessing)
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
		indexList_AST = (AST)currentAST.root;
		returnAST = indexList_AST;
	}
	
	private void initializeFactory()
	{
		if (astFactory == null)
		{
			astFactory = new ASTFactory();
		}
		initializeASTFactory( astFactory );
	}
	static public void initializeASTFactory( ASTFactory factory )
	{
		factory.setMaxNodeType(101);
	}
	readonly public static string[] tokenNames_ = new string[] {
		@"""<0>""",
		@"""EOF""",
		@"""<2>""",
		@"""NULL_TREE_LOOKAHEAD""",
		@"""EXPONENT""",
		@"""FLT_SUFFIX""",
		@"""INT_CONST""",
		@"""DSTRING""",
		@"""DDATE""",
		@"""COMMA""",
		@"""LPAREN""",
		@"""RPAREN""",
		@"""ASTERISK""",
		@"""PLUS""",
		@"""MINUS""",
		@"""DIVIDE""",
		@"""INT_DIVIDE""",
		@"""ASSIGN""",
		@"""GR""",
		@"""LS""",
		@"""GE""",
		@"""LE""",
		@"""NEQ""",
		@"""POW""",
		@"""COLON""",
		@"""CONTINUE_STAT""",
		@"""IDENTIFIER_TYPES""",
		@"""WS""",
		@"""DIGIT""",
		@"""HEX_DIGIT""",
		@"""LETTER""",
		@"""IDENTIFIER""",
		@"""LINE""",
		@"""COMMENT""",
		@"""IGNORED""",
		@"""ON""",
		@"""ERROR""",
		@"""RESUME""",
		@"""NEXT""",
		@"""GOTO""",
		@"""DINT""",
		@"""DIM""",
		@"""REDIM""",
		@"""OPTION""",
		@"""EXPLICIT""",
		@"""ERASE""",
		@"""CALL""",
		@"""DOT""",
		@"""SET""",
		@"""RANDOMIZE""",
		@"""STATEMENT_END""",
		@"""EQ_HTML""",
		@"""HTML""",
		@"""INCLUDE""",
		@"""CONST""",
		@"""EXIT""",
		@"""PROPERTY""",
		@"""DO""",
		@"""SUB""",
		@"""FUNCTION""",
		@"""FOR""",
		@"""PUBLIC""",
		@"""DEFAULT""",
		@"""PRIVATE""",
		@"""CLASS""",
		@"""END""",
		@"""GET""",
		@"""LET""",
		@"""WHILE""",
		@"""UNTIL""",
		@"""LOOP""",
		@"""EACH""",
		@"""IN""",
		@"""TO""",
		@"""STEP""",
		@"""ELSE""",
		@"""IF""",
		@"""THEN""",
		@"""ELSEIF""",
		@"""SELECT""",
		@"""CASE""",
		@"""DFLOAT""",
		@"""WEND""",
		@"""WITH""",
		@"""BYREF""",
		@"""BYVAL""",
		@"""IMP""",
		@"""EQV""",
		@"""XOR""",
		@"""OR""",
		@"""AND""",
		@"""GT""",
		@"""IS""",
		@"""CONCAT""",
		@"""MOD""",
		@"""NOT""",
		@"""TRUE""",
		@"""FALSE""",
		@"""EMPTY""",
		@"""NULL""",
		@"""NOTHING""",
		@"""NEW"""
	};
	
	readonly public static BitSet tokenSet_0_ = new BitSet(mk_tokenSet_0_());
	readonly public static BitSet tokenSet_1_ = new BitSet(mk_tokenSet_1_());
	readonly public static BitSet tokenSet_2_ = new BitSet(mk_tokenSet_2_());
	readonly public static BitSet tokenSet_3_ = new BitSet(mk_tokenSet_3_());
	readonly public static BitSet tokenSet_4_ = new BitSet(mk_tokenSet_4_());
	readonly public static BitSet tokenSet_5_ = new BitSet(mk_tokenSet_5_());
	readonly public static BitSet tokenSet_6_ = new BitSet(mk_tokenSet_6_());
	readonly public static BitSet tokenSet_7_ = new BitSet(mk_tokenSet_7_());
	readonly public static BitSet tokenSet_8_ = new BitSet(mk_tokenSet_8_());
	readonly public static BitSet tokenSet_9_ = new BitSet(mk_tokenSet_9_());
	readonly public static BitSet tokenSet_10_ = new BitSet(mk_tokenSet_10_());
	readonly public static BitSet tokenSet_11_ = new BitSet(mk_tokenSet_11_());
	
	private static long[] mk_tokenSet_0_()
	{
		long[] data = { -4683762267638962816L, 272731115537L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_1_()
	{
		long[] data = { 2147485696L, 3145728L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_2_()
	{
		long[] data = { -4683762267638962816L, 272731115539L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_3_()
	{
		long[] data = { -994251639424L, 274874470579L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_4_()
	{
		long[] data = { 72339069014638592L, 12L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_5_()
	{
		long[] data = { 7864320L, 402653184L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_6_()
	{
		long[] data = { 7995392L, 402653184L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_7_()
	{
		long[] data = { 141839147492736L, 272730554368L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_8_()
	{
		long[] data = { 1101659112832L, 270583070720L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_9_()
	{
		long[] data = { 141839147494784L, 272730554368L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_10_()
	{
		long[] data = { 141839163981696L, 274873843712L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_11_()
	{
		long[] data = { -4611704398706638974L, 274874760787L, 0L, 0L};
		return data;
	}
	
	}
}
