using System.Collections.Generic;
using DalsavoBasic;
using DalsavoParser;
using Xunit;
using static DalsavoBasic.BasicParser;

namespace QuaroZa.Tests
{
    public class BasicParserTests
    {
        // There is no Basic lexer: the tokens are given as they come, then EOF for good.
        class TokenList : TokenStream
        {
            readonly Queue<Token> tokens = new Queue<Token>();

            public TokenList((int type, string text)[] tokens)
            {
                foreach (var t in tokens)
                    this.tokens.Enqueue(new Token(t.type, t.text, 1, this.tokens.Count + 1));
            }

            public Token nextToken()
            {
                return tokens.Count > 0 ? tokens.Dequeue() : new Token(EOF, "", 1, 0);
            }
        }

        // The program's trees in Lisp form: token texts for names and numbers, token type names
        // for the rest.
        static string Parse(params (int, string)[] tokens)
        {
            BasicParser parser = new BasicParser(new TokenList(tokens));
            parser.start_rule();
            string s = "";
            for (AST node = parser.getAST(); node != null; node = node.getNextSibling())
                s += (s == "" ? "" : " ") + Render(node);
            return s;
        }

        static string Render(AST node)
        {
            string s = node.Type == IDENTIFIER || node.Type == DINT ? node.getText() : tokenNames_[node.Type].Trim('"');
            for (AST child = node.getFirstChild(); child != null; child = child.getNextSibling())
                s += " " + Render(child);
            return node.getFirstChild() == null ? s : "(" + s + ")";
        }

        // The parser keeps no node for an expression statement (the assignments) nor for a Sub's
        // arguments; the comparison "=" gets type EQ, which the parser holds as 0.
        [Fact]
        public void ProgramParsesToItsTree()
        {
            Assert.Equal("(DIM total) (IF (<0> total 0) ELSE) (FOR (ASSIGN i 1) (TO 10)) (WITH total) (Show (DIM t))",
                Parse(
                    // Dim total
                    (DIM, "Dim"), (IDENTIFIER, "total"), (STATEMENT_END, "\n"),
                    // total = 0
                    (IDENTIFIER, "total"), (ASSIGN, "="), (DINT, "0"), (STATEMENT_END, "\n"),
                    // If total = 0 Then
                    (IF, "If"), (IDENTIFIER, "total"), (ASSIGN, "="), (DINT, "0"), (THEN, "Then"), (STATEMENT_END, "\n"),
                    //     total = 1
                    (IDENTIFIER, "total"), (ASSIGN, "="), (DINT, "1"), (STATEMENT_END, "\n"),
                    // Else
                    (ELSE, "Else"), (STATEMENT_END, "\n"),
                    //     total = 2
                    (IDENTIFIER, "total"), (ASSIGN, "="), (DINT, "2"), (STATEMENT_END, "\n"),
                    // End If
                    (END, "End"), (IF, "If"), (STATEMENT_END, "\n"),
                    // For i = 1 To 10
                    (FOR, "For"), (IDENTIFIER, "i"), (ASSIGN, "="), (DINT, "1"), (TO, "To"), (DINT, "10"), (STATEMENT_END, "\n"),
                    //     total = total + i
                    (IDENTIFIER, "total"), (ASSIGN, "="), (IDENTIFIER, "total"), (PLUS, "+"), (IDENTIFIER, "i"), (STATEMENT_END, "\n"),
                    // Next
                    (NEXT, "Next"), (STATEMENT_END, "\n"),
                    // With total
                    (WITH, "With"), (IDENTIFIER, "total"), (STATEMENT_END, "\n"),
                    //     .Name = 1
                    (DOT, "."), (IDENTIFIER, "Name"), (ASSIGN, "="), (DINT, "1"), (STATEMENT_END, "\n"),
                    // End With
                    (END, "End"), (WITH, "With"), (STATEMENT_END, "\n"),
                    // Private Sub Show(a, b): "(" is taken for arguments after a guess
                    (PRIVATE, "Private"), (SUB, "Sub"), (IDENTIFIER, "Show"),
                    (LPAREN, "("), (IDENTIFIER, "a"), (COMMA, ","), (IDENTIFIER, "b"), (RPAREN, ")"), (STATEMENT_END, "\n"),
                    //     Dim t
                    (DIM, "Dim"), (IDENTIFIER, "t"), (STATEMENT_END, "\n"),
                    // End Sub
                    (END, "End"), (SUB, "Sub"), (STATEMENT_END, "\n")));
        }

        [Fact]
        public void TokenNoRuleAcceptsIsReported()
        {
            // total = Then
            Assert.Equal("unexpected token: 'Then'", Assert.Throws<NoViableAltException>(() =>
                Parse((IDENTIFIER, "total"), (ASSIGN, "="), (THEN, "Then"), (STATEMENT_END, "\n"))).Message);
        }

        // The Basic compiler builds no method, so there is nothing to run.
        [Fact]
        public void ParseTestOfBasicTextAnswersNull()
        {
            new Kernel.ImageBuilder().Build();
            Kernel.Vm.SetBasicCompiler(new BasicProxy(), false);
            Assert.Null(Kernel.Vm.ParseTest("Dim total"));
        }
    }
}
