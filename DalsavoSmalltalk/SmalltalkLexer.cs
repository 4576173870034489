using System.IO;
using System.Text.RegularExpressions;
using DalsavoParser;

namespace DalsavoSmalltalk
{
	/// <summary>
	/// Turns method text into the tokens of SmalltalkParser, with the texts that Smalltalk2Normal
	/// and the compile factory read. White space and "comments" are skipped; at the end it returns
	/// EOF as often as asked.
	/// </summary>
	public class SmalltalkLexer : CharScanner, TokenStream
	{
		/// <summary>
		/// Characters of binary selectors; "-", "|" and "," are tokens of their own instead.
		/// </summary>
		const string OperatorChars = "+*/\\<>=~@%&!?";

		const string SingleChars = "^[]().;#|,";

		static readonly int[] SingleTypes = { SmalltalkParser.CharCaret, SmalltalkParser.CharLBracket,
			SmalltalkParser.CharRBracket, SmalltalkParser.CharLParen, SmalltalkParser.CharRParen,
			SmalltalkParser.CharPeriod, SmalltalkParser.CharSemi, SmalltalkParser.CharSharp,
			SmalltalkParser.CharBar, SmalltalkParser.CharComma };

		// Type of the last token returned, 0 before the first.
		int previous;

		// Depth of "(" inside a literal array, 0 outside one.
		int arrayDepth;

		// How much of the method's message pattern has been read: 0 nothing, 2 a selector part
		// waiting for its argument name, 1 a name that may end the pattern, -1 the pattern is over.
		int pattern;
		bool keywordPattern;

		public SmalltalkLexer(TextReader input):base(input)
		{
		}

		public Token nextToken()
		{
			skipBlanks();
			int line = getLine();
			int column = getColumn();
			int start = getIndex();
			int type = scan();
			string text = getText(start);
			if (type == SmalltalkParser.EOF)
			{
				text = "<end of input>";
			}
			else if (type == SmalltalkParser.Primitive)
			{
				// The compile factory splits the primitive's names at single spaces.
				text = Regex.Replace(text, @"\s+", " ");
			}
			follow(type);
			return new Token(type, text, line, column);
		}

		void skipBlanks()
		{
			for (;;)
			{
				if (char.IsWhiteSpace(LA(1)))
				{
					consume();
				}
				else if (LA(1) == '"')
				{
					consume();
					skipTo('"', "comment");
				}
				else
				{
					return;
				}
			}
		}

		/// <summary>
		/// Consumes up to and including the next c.
		/// </summary>
		void skipTo(char c, string what)
		{
			while (LA(1) != c)
			{
				if (LA(1) == EOF_CHAR)
				{
					throw new RecognitionException("unterminated " + what, getFilename(), getLine(), getColumn());
				}
				consume();
			}
			consume();
		}

		int scan()
		{
			char c = LA(1);
			if (c == EOF_CHAR)
			{
				return SmalltalkParser.EOF;
			}
			if (char.IsLetter(c) || c == '_')
			{
				return word();
			}
			if (isDigit(c) || c == '-' && isDigit(LA(2)) && operandMayStart())
			{
				return number();
			}
			int single = SingleChars.IndexOf(c);
			if (single >= 0)
			{
				if (c == '(' && (previous == SmalltalkParser.CharSharp || arrayDepth > 0))
				{
					arrayDepth++;
				}
				else if (c == ')' && arrayDepth > 0)
				{
					arrayDepth--;
				}
				consume();
				return SingleTypes[single];
			}
			if (c == '<' && lookingAt("<primitive:"))
			{
				skipTo('>', "primitive");
				return SmalltalkParser.Primitive;
			}
			if (c == '-' || OperatorChars.IndexOf(c) >= 0)
			{
				consume();
				int length = 1;
				while (OperatorChars.IndexOf(LA(1)) >= 0)
				{
					consume();
					length++;
				}
				if (length > 1)
				{
					return SmalltalkParser.OpSeq;
				}
				return c == '-' ? SmalltalkParser.CharMinus : SmalltalkParser.Op;
			}
			if (c == ':')
			{
				consume();
				if (LA(1) != '=')
				{
					return SmalltalkParser.CharColon;
				}
				consume();
				return SmalltalkParser.Assign;
			}
			if (c == '$' && LA(2) != EOF_CHAR)
			{
				consume();
				consume();
				return SmalltalkParser.LitChar;
			}
			if (c == '\'')
			{
				return str();
			}
			throw new NoViableAltForCharException(c, this);
		}

		/// <summary>
		/// A "-" before a digit belongs to the number where an operand may start: inside a literal
		/// array, right after the message pattern, and after any token that cannot end an operand.
		/// </summary>
		bool operandMayStart()
		{
			bool endsOperand = previous == SmalltalkParser.Identifier || previous == SmalltalkParser.CharRParen
				|| previous == SmalltalkParser.CharRBracket || previous == SmalltalkParser.LitIntRadixed
				|| previous >= SmalltalkParser.LitChar && previous <= SmalltalkParser.LitTrue;
			return arrayDepth > 0 || pattern == 1 || !endsOperand;
		}

		/// <summary>
		/// A name, a reserved word, a keyword "at:", or several keywords without space between,
		/// "at:put:". A keyword after "#" or inside a literal array is a selector, KeywordSeq.
		/// </summary>
		int word()
		{
			int start = getIndex();
			int parts = 0;
			int length = nameLength();
			while (length > 0 && LA(length + 1) == ':' && LA(length + 2) != '=')
			{
				for (int i = 0; i <= length; i++)
				{
					consume();
				}
				parts++;
				length = nameLength();
			}
			if (parts > 1 || parts == 1 && (previous == SmalltalkParser.CharSharp || arrayDepth > 0))
			{
				return SmalltalkParser.KeywordSeq;
			}
			if (parts == 1)
			{
				return SmalltalkParser.Keyword;
			}
			for (int i = 0; i < length; i++)
			{
				consume();
			}
			switch (getText(start))
			{
				case "self":
					return SmalltalkParser.LitSelf;
				case "super":
					return SmalltalkParser.LitSuper;
				case "nil":
					return SmalltalkParser.LitNil;
				case "true":
					return SmalltalkParser.LitTrue;
				case "false":
					return SmalltalkParser.LitFalse;
				default:
					return SmalltalkParser.Identifier;
			}
		}

		/// <summary>
		/// Length of the name that starts at the next character, 0 if none does.
		/// </summary>
		int nameLength()
		{
			if (!char.IsLetter(LA(1)) && LA(1) != '_')
			{
				return 0;
			}
			int length = 1;
			while (char.IsLetterOrDigit(LA(length + 1)) || LA(length + 1) == '_')
			{
				length++;
			}
			return length;
		}

		/// <summary>
		/// [-]digits, with .digits a LitDec. A "." without a digit after it ends the statement.
		/// </summary>
		int number()
		{
			if (LA(1) == '-')
			{
				consume();
			}
			digits();
			if (LA(1) != '.' || !isDigit(LA(2)))
			{
				return SmalltalkParser.LitInt;
			}
			consume();
			digits();
			return SmalltalkParser.LitDec;
		}

		void digits()
		{
			while (isDigit(LA(1)))
			{
				consume();
			}
		}

		static bool isDigit(char c)
		{
			return c >= '0' && c <= '9';
		}

		/// <summary>
		/// A quoted string, its text as written: LitStr2 when it holds a doubled quote.
		/// </summary>
		int str()
		{
			int type = SmalltalkParser.LitStr1;
			consume();
			for (;;)
			{
				skipTo('\'', "string");
				if (LA(1) != '\'')
				{
					return type;
				}
				consume();
				type = SmalltalkParser.LitStr2;
			}
		}

		bool lookingAt(string s)
		{
			for (int i = 0; i < s.Length; i++)
			{
				if (LA(i + 1) != s[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Notes the token returned, and how far the message pattern goes: a unary name, a binary
		/// selector and a name, or keywords each with a name.
		/// </summary>
		void follow(int type)
		{
			if (pattern == 0)
			{
				keywordPattern = type == SmalltalkParser.Keyword;
				bool binary = type == SmalltalkParser.Op || type == SmalltalkParser.OpSeq || type == SmalltalkParser.CharMinus
					|| type == SmalltalkParser.CharBar || type == SmalltalkParser.CharComma;
				pattern = type == SmalltalkParser.Identifier ? 1 : keywordPattern || binary ? 2 : -1;
			}
			else if (pattern == 2)
			{
				pattern = type == SmalltalkParser.Identifier ? 1 : -1;
			}
			else if (pattern == 1)
			{
				pattern = keywordPattern && type == SmalltalkParser.Keyword ? 2 : -1;
			}
			previous = type;
		}
	}
}
