// Stand-in for the ANTLR 2 parser runtime that the generated parsers (DalsavoSmalltalk/SmalltalkParser.cs,
// DalsavoBasic/basic.g.cs) and the lexer were written against. Written from their calls: token lookahead
// with mark/rewind for guessing, token matching, bit sets, the recognition exceptions and the
// character scanner under the lexer. The tree half is in TreeRuntime.cs.
using System;
using System.Collections.Generic;
using System.IO;

namespace DalsavoParser
{
	/// <summary>
	/// A token: its type (one of the parser's constants), its text and where it starts.
	/// </summary>
	public class Token
	{
		int type;
		string text;
		int line;
		int column;

		public Token(int type, string text, int line, int column)
		{
			this.type = type;
			this.text = text;
			this.line = line;
			this.column = column;
		}

		public int getType()
		{
			return type;
		}

		public string getText()
		{
			return text;
		}

		public int getLine()
		{
			return line;
		}

		public int getColumn()
		{
			return column;
		}
	}

	/// <summary>
	/// What a lexer offers the parser. After the input ends it keeps returning EOF (type 1).
	/// </summary>
	public interface TokenStream
	{
		Token nextToken();
	}

	/// <summary>
	/// Keeps every token read from the stream, so that the parser can look ahead and go back to a
	/// mark after a guess.
	/// </summary>
	public class TokenBuffer
	{
		TokenStream input;
		List<Token> tokens = new List<Token>();
		int position;

		public TokenBuffer(TokenStream input)
		{
			this.input = input;
		}

		public Token LT(int i)
		{
			while (tokens.Count < position + i)
			{
				tokens.Add(input.nextToken());
			}
			return tokens[position + i - 1];
		}

		public void consume()
		{
			LT(1);
			position++;
		}

		public int mark()
		{
			return position;
		}

		public void rewind(int mark)
		{
			position = mark;
		}
	}

	/// <summary>
	/// The token buffer and the guessing level. While guessing is above 0 the rules build no tree.
	/// </summary>
	public class ParserSharedInputState
	{
		public int guessing;
		internal TokenBuffer input;

		public ParserSharedInputState(TokenBuffer input)
		{
			this.input = input;
		}
	}

	/// <summary>
	/// Base of the generated parsers. Each rule leaves its tree in returnAST.
	/// </summary>
	public class LLkParser
	{
		public string[] tokenNames;
		protected ASTFactory astFactory;
		protected AST returnAST;
		protected ParserSharedInputState inputState;

		// k, the lookahead depth, needs no setting: the buffer reads as far ahead as asked.
		public LLkParser(TokenBuffer tokenBuf, int k):this(new ParserSharedInputState(tokenBuf), k)
		{
		}

		public LLkParser(TokenStream lexer, int k):this(new TokenBuffer(lexer), k)
		{
		}

		public LLkParser(ParserSharedInputState state, int k)
		{
			inputState = state;
		}

		public int LA(int i)
		{
			return LT(i).getType();
		}

		public Token LT(int i)
		{
			return inputState.input.LT(i);
		}

		public void match(int type)
		{
			Token t = LT(1);
			if (t.getType() != type)
			{
				throw new MismatchedTokenException(tokenNames, type, t.getText(), getFilename(), t.getLine(), t.getColumn());
			}
			inputState.input.consume();
		}

		public int mark()
		{
			return inputState.input.mark();
		}

		public void rewind(int mark)
		{
			inputState.input.rewind(mark);
		}

		public string getFilename()
		{
			return null;
		}

		public AST getAST()
		{
			return returnAST;
		}
	}

	/// <summary>
	/// A set of token types given as 64-bit words: type e is bit e % 64 of word e / 64. Types
	/// beyond the words are not members.
	/// </summary>
	public class BitSet
	{
		long[] words;

		public BitSet(long[] words)
		{
			this.words = words;
		}

		public bool member(int e)
		{
			int word = e >> 6;
			return e >= 0 && word < words.Length && (words[word] & (1L << (e & 63))) != 0;
		}
	}

	/// <summary>
	/// Input that fits no rule. Guessing parsers catch it to learn that a guess failed.
	/// </summary>
	public class RecognitionException : Exception
	{
		public string fileName;
		public int line = -1;
		public int column = -1;

		public RecognitionException(string s):base(s)
		{
		}

		public RecognitionException(string s, string fileName, int line, int column):base(s)
		{
			this.fileName = fileName;
			this.line = line;
			this.column = column;
		}
	}

	/// <summary>
	/// No alternative of a rule starts with the token or tree node found.
	/// </summary>
	public class NoViableAltException : RecognitionException
	{
		public NoViableAltException(Token t, string fileName):base("unexpected token: '" + t.getText() + "'", fileName, t.getLine(), t.getColumn())
		{
		}

		public NoViableAltException(AST t):base("unexpected tree node: " + (t == null ? "none" : t.getText()))
		{
		}
	}

	/// <summary>
	/// A token or tree node of another type than the one required.
	/// </summary>
	public class MismatchedTokenException : RecognitionException
	{
		public MismatchedTokenException():base("mismatched tree node")
		{
		}

		public MismatchedTokenException(string[] tokenNames, int expecting, string found, string fileName, int line, int column)
			:base("expecting " + (tokenNames != null && expecting < tokenNames.Length ? tokenNames[expecting] : expecting.ToString()) + ", found '" + found + "'", fileName, line, column)
		{
		}
	}

	/// <summary>
	/// Base of a lexer: the whole input with character lookahead, and the line and column (both
	/// from 1) of the next character.
	/// </summary>
	public class CharScanner
	{
		/// <summary>What LA returns past the end of the input.</summary>
		public const char EOF_CHAR = '\uFFFF';

		string text;
		int index;
		int line = 1;
		int column = 1;

		public CharScanner(TextReader input)
		{
			text = input.ReadToEnd();
		}

		protected char LA(int i)
		{
			int at = index + i - 1;
			return at < text.Length ? text[at] : EOF_CHAR;
		}

		protected void consume()
		{
			if (text[index] == '\n')
			{
				line++;
				column = 1;
			}
			else
			{
				column++;
			}
			index++;
		}

		/// <summary>Where the next character is, for getText.</summary>
		protected int getIndex()
		{
			return index;
		}

		/// <summary>The characters consumed since start, a value of getIndex.</summary>
		protected string getText(int start)
		{
			return text.Substring(start, index - start);
		}

		public string getFilename()
		{
			return null;
		}

		public int getLine()
		{
			return line;
		}

		public int getColumn()
		{
			return column;
		}
	}
}
