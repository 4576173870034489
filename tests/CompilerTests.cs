/*
 * Compiles and evaluates Smalltalk source through the VM against a freshly built image, one per
 * test instance. The tests cover operator precedence, conditionals and loops, blocks, cascades,
 * literals, methods with many temporaries and literals, classes defined and extended from text,
 * and how errors reach the caller. Results are compared as .NET values: integers as int, fractions
 * as decimal, characters as char and strings as string, with nil as the VM's nil object.
 */
using System;
using System.Linq;
using Dalsavo;
using DalsavoParser;
using Kernel;
using Xunit;

namespace QuaroZa.Tests
{
    public class CompilerTests
    {
        public CompilerTests()
        {
            new ImageBuilder().Build();
            Vm.SetSmalltalkCompiler(new SmalltalkProxy(), true);
        }

        [Fact]
        public void ArithmeticAndComparison()
        {
            // Binary operators go left to right, so 3 + 4 * 2 is 14. // truncates to 3, while /
            // answers the decimal 3.5.
            Assert.Equal(new object[] { 14, 3, 3.5m, true, false },
                new[] { Vm.Eval("^3 + 4 * 2"), Vm.Eval("^7 // 2"), Vm.Eval("^7 / 2"), Vm.Eval("^3 < 4"), Vm.Eval("^3 = 4") });
        }

        [Fact]
        public void ConditionalsAnswerValuesAndRunAsStatements()
        {
            // A conditional whose chosen branch is missing or empty answers nil. The loops below
            // check that a conditional used as a statement inside a loop body still lets forty
            // iterations run.
            Assert.Equal(new object[] { 1, 2, Vm.NilObject(), Vm.NilObject() },
                new[] { Vm.Eval("^3 > 2 ifTrue: [1] ifFalse: [2]"), Vm.Eval("^3 > 2 ifFalse: [1] ifTrue: [2]"),
                    Vm.Eval("^3 > 2 ifFalse: [1]"), Vm.Eval("^3 > 2 ifTrue: [] ifFalse: [2]") });
            // Forty statements in a loop would overflow the context's stack if each left a value.
            Assert.Equal(new object[] { 40, 40, 1 },
                new[] { Vm.Eval("| x | 1 to: 40 do: [:i | i > 0 ifTrue: [x := i]]. ^x"),
                    Vm.Eval("| x | 1 to: 40 do: [:i | i < 0 ifFalse: [x := i]]. ^x"),
                    Vm.Eval("| x | x := 1. x < 0 ifTrue: [[x]. x := 2]. ^x") });
        }

        [Fact]
        public void LoopsAndIfNil()
        {
            // ifNil: runs its block only for nil and otherwise answers the receiver, as 3 ifNil:
            // [5] answering 3 shows.
            Assert.Equal(new object[] { 5, 55, 5, 3 },
                new[] { Vm.Eval("| x | x := 0. [x < 5] whileTrue: [x := x + 1]. ^x"),
                    Vm.Eval("| s | s := 0. 1 to: 10 do: [:i | s := s + i]. ^s"),
                    Vm.Eval("^nil ifNil: [5]"), Vm.Eval("^3 ifNil: [5]") });
        }

        [Fact]
        public void BlocksTakeArgumentsAndCascadesShareTheirReceiver()
        {
            Assert.Equal(42, Vm.Eval("^[:a | a * 2] value: 21"));
            // The cascade resends to the receiver of the last message, 3 + 4 = 7, so * 10 gives
            // 70, not 80.
            Assert.Equal(70, Vm.Eval("^3 + 4 + 1; * 10"));
            object value = null;
            string error = null;
            // The ref overload reports failure by answering false with the message in error,
            // instead of throwing. Sending value to a one-argument block is such a failure.
            Assert.False(Vm.Eval("^[:a | a] value", ref value, ref error));
            Assert.Contains("arguments", error);
        }

        [Fact]
        public void Literals()
        {
            // 'it''s' shows a doubled quote standing for one quote, and 3 - -2 shows that a minus
            // after a binary operator belongs to the number literal.
            Assert.Equal(new object[] { 'a', "it's", 3.25m, -5, 5 },
                new[] { Vm.Eval("^$a"), Vm.Eval("^'it''s'"), Vm.Eval("^3.25"), Vm.Eval("^-5"), Vm.Eval("^3 - -2") });
            Assert.Same(Vm.InternSymbol("at:put:"), Vm.Eval("^#at:put:"));
            // Inside a literal array a bare word prints as foo, and a nested parenthesis is a
            // nested array, which comes wrapped in a VOop and is reached through AsObject.
            object[] array = (object[])Vm.Eval("^#(1 $a 'x' foo (2 3))");
            Assert.Equal(new[] { "1", "a", "x", "foo" }, array.Take(4).Select(e => e.ToString()));
            Assert.Equal(new[] { "2", "3" }, ((object[])((VOop)array[4]).AsObject()).Select(e => e.ToString()));
        }

        [Fact]
        public void TemporariesAndManyLiteralsInOneMethod()
        {
            // Eighteen temporaries and seventy literals: past the short forms of both.
            string temps = string.Join(" ", Enumerable.Range(1, 18).Select(i => "t" + i));
            // Each temporary holds 1000 plus its index. The sum adds the fifty-two literals 2001
            // to 2052 to t1 and t18, giving 1001 + 1018 + 105378.
            string stores = string.Concat(Enumerable.Range(1, 18).Select(i => "t" + i + " := " + (1000 + i) + ". "));
            string sum = string.Join(" + ", Enumerable.Range(1, 52).Select(i => (2000 + i).ToString()));
            Assert.Equal(1001 + 1018 + Enumerable.Range(2001, 52).Sum(),
                Vm.Eval("| " + temps + " | " + stores + "^t1 + t18 + " + sum));
        }

        [Fact]
        public void ClassDefinedByTextRunsItsMethods()
        {
            // ParseSubclass defines the class from its definition text. The class-side new is a
            // primitive naming a .NET type and method, installed on point.GetClass().
            VClass point = Vm.ParseSubclass(Vm.Root(),
                "Object subclass: #Point3 instanceVariableNames: 'x y z a b c d e w' classVariableNames: ''");
            Vm.CompileMethodAndInstallInClass("new\n<primitive: 'Dalsavo.VClass' 'CreateInstance'>", point.GetClass());
            Vm.CompileMethodAndInstallInClass("x: v\nx := v", point);
            Vm.CompileMethodAndInstallInClass("x\n^x", point);
            // Stores into w, the ninth instance variable, from inside forty conditionals. With
            // false the block never assigns, so w stays nil.
            Vm.CompileMethodAndInstallInClass("w: v when: f\n1 to: 40 do: [:i | f ifTrue: [w := v]]. ^w", point);
            Vm.CompileMethodAndInstallInClass("itself\n^self", point.GetClass());
            // Point5 inherits x from Point4, whose x sends x to super once: Point3's x.
            VClass point4 = Vm.ParseSubclass(point, "Point3 subclass: #Point4 instanceVariableNames: '' classVariableNames: ''");
            // The first send sees w nil, sets it to 1 and answers Point3's x, which is 5 in the
            // test below.
            Vm.CompileMethodAndInstallInClass("x\n^w == nil ifTrue: [w := 1. super x] ifFalse: [0]", point4);
            Vm.ParseSubclass(point4, "Point4 subclass: #Point5 instanceVariableNames: '' classVariableNames: ''");

            Assert.Equal(new[] { "x", "y", "z", "a", "b", "c", "d", "e", "w" }, point.GetInstanceVariables());
            Assert.Equal(new object[] { 5, 7, Vm.NilObject() },
                new[] { Vm.Eval("^(Point3 new x: 5) x"), Vm.Eval("^Point3 new w: 7 when: true"),
                    Vm.Eval("^Point3 new w: 7 when: false") });
            Assert.Equal(5, Vm.Eval("^(Point5 new x: 5) x"));
            // ParseSubclass also evaluates text that is not a subclass definition and answers its
            // result, here the class itself.
            Assert.Same(point, Vm.ParseSubclass(Vm.Root(), "Point3 itself"));
        }

        [Fact]
        public void ErrorsReachTheCaller()
        {
            // The plain overload throws a RecognitionException for a parse error. A runtime error
            // such as an unknown selector comes back through the ref overload as false, with the
            // selector named in the message.
            Assert.ThrowsAny<RecognitionException>(() => Vm.Eval("^3 +"));
            object value = null;
            string error = null;
            Assert.False(Vm.Eval("^3 foo", ref value, ref error));
            Assert.Contains("foo", error);
        }
    }
}
