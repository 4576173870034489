/*
 * Parses Smalltalk method source through the lexer and parser and compares each resulting AST,
 * flattened to one string, with the tree the source should give. Each parse starts at the rule for
 * a whole method, and the root of the built tree is then rendered recursively. The tests cover
 * ordinary syntax, negative numbers, selectors in literals and the message of the exception raised
 * for an unknown character.
 */
using System.IO;
using DalsavoParser;
using DalsavoSmalltalk;
using Xunit;

namespace QuaroZa.Tests
{
    public class SmalltalkParserTests
    {
        // The method's tree in Lisp form: node types for the parser's own nodes, token texts for
        // the leaves.
        static string Parse(string text)
        {
            // The lexer reads characters from the string and the parser pulls tokens from it, so
            // nothing is read until method() runs.
            SmalltalkParser parser = new SmalltalkParser(new SmalltalkLexer(new StringReader(text)));
            // getAST holds the tree only after this rule has parsed the input.
            parser.method();
            return Render(parser.getAST());
        }

        static string Render(AST node)
        {
            // This relies on every type numbered below ASSIGNMENT being a token with its own text,
            // while ASSIGNMENT and the types after it are printed by name with their quotes
            // stripped.
            string s = node.Type < SmalltalkParser.ASSIGNMENT ? node.getText() : SmalltalkParser.tokenNames_[node.Type].Trim('"');
            for (AST child = node.getFirstChild(); child != null; child = child.getNextSibling())
                s += " " + Render(child);
            // A node without children stays bare, so VARIABLE_NAME with the leaf i prints as
            // (VARIABLE_NAME i).
            return node.getFirstChild() == null ? s : "(" + s + ")";
        }

        [Fact]
        public void MethodWithEveryConstructParsesToItsTree()
        {
            // The comment is dropped, and the tabs and double spaces in the primitive print as
            // single spaces.
            Assert.Equal("(METHOD (KEYWORD_PATTERN at: (VARIABLE_NAME i))"
                + " (TEMPORARIES (VARIABLE_NAME t)) (PRIMITIVE <primitive: 'A' 'B' 'C'>)"
                + " (ASSIGNMENT (VARIABLE_NAME t) (EXPRESSION (VARIABLE_NAME Set) (UNARY_MESSAGE (UNARY_SELECTOR new))"
                + " (KEYWORD_MESSAGE (KEYWORD add:) (BINARY_OPERAND (BLOCK (BLOCK_ARGS (TEMP_NAME x))"
                + " (EXPRESSION (VARIABLE_NAME x)))))"
                + " (CASCADED_MESSAGES (UNARY_MESSAGE (UNARY_SELECTOR yourself)))))"
                + " (RETURN (EXPRESSION (SHARP_CONSTANT (LIT_ARRAY (NUMBER_CONSTANT (LIT_INT 1)) (LIT_CHAR $')"
                + " (LIT_STR 'it''s') (RESERVED_SYMBOL nil))))))",
                Parse("at: i\n\t\"comment\"\n\t| t |\n\t<primitive: 'A'\t'B'  'C'>\n"
                    + "\tt := Set new add: [:x | x]; yourself.\n\t^#(1 $' 'it''s' nil)"));
        }

        [Fact]
        public void StrayCharacterIsReportedByItsMessage()
        {
            // The lexer itself rejects '{' before the parser sees a token.
            Assert.Equal("unexpected char: '{'",
                Assert.Throws<NoViableAltForCharException>(() => Parse("foo ^ {")).Message);
        }

        [Fact]
        public void MinusFoldsIntoTheNumberOnlyWhereAnOperandStarts()
        {
            // -1 at the start of a statement and -2 or -3 after an operator become negative
            // literals, while x-1.5 stays a binary minus followed by 1.5.
            Assert.Equal("(METHOD (UNARY_PATTERN (UNARY_SELECTOR doIt))"
                + " (EXPRESSION (NUMBER_CONSTANT (LIT_INT -1)) (UNARY_MESSAGE (UNARY_SELECTOR abs)))"
                + " (RETURN (EXPRESSION (VARIABLE_NAME x)"
                + " (BINARY_MESSAGE (BINARY_SELECTOR -) (BINARY_OPERAND (NUMBER_CONSTANT (LIT_DEC 1.5))))"
                + " (BINARY_MESSAGE (BINARY_SELECTOR -) (BINARY_OPERAND (NUMBER_CONSTANT (LIT_INT -2))))"
                + " (BINARY_MESSAGE (BINARY_SELECTOR >=) (BINARY_OPERAND (NUMBER_CONSTANT (LIT_INT -3)))))))",
                Parse("doIt\n-1 abs.\n^x-1.5 - -2>=-3."));
        }

        [Fact]
        public void KeywordsAfterSharpAndInLiteralArraysAreSelectors()
        {
            // Keywords after # or inside a literal array become selectors, and -1 there is still a
            // number.
            Assert.Equal("(METHOD (UNARY_PATTERN (UNARY_SELECTOR m)) (RETURN (EXPRESSION (VARIABLE_NAME x)"
                + " (KEYWORD_MESSAGE (KEYWORD at:) (BINARY_OPERAND (SHARP_CONSTANT (KEYWORD_SELECTOR at:)))"
                + " (KEYWORD put:) (BINARY_OPERAND (SHARP_CONSTANT (LIT_ARRAY (KEYWORD_SELECTOR at:)"
                + " (KEYWORD_SELECTOR a:b:) (BINARY_SELECTOR -) (NUMBER_CONSTANT (LIT_INT -1))"
                + " (LIT_ARRAY (BINARY_SELECTOR ->) (UNARY_SELECTOR foo)))))))))",
                Parse("m ^x at: #at: put: #(at: a:b: - -1 (-> foo))"));
        }
    }
}
