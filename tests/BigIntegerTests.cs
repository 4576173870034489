/*
 * Checks that integer arithmetic in evaluated Smalltalk goes past the 32-bit range into exact big
 * integers, mixes big and small integers in arithmetic and comparisons, and keeps a big integer
 * through an image save and load. Each test instance builds a fresh image, installs the Smalltalk
 * compiler and sets up big integer support before any expression is evaluated. The save-and-load
 * test runs in its own application domain because it replaces the shared system dictionary.
 */
using System.Collections;
using System.IO;
using Kernel;
using Xunit;

namespace QuaroZa.Tests
{
    public class BigIntegerTests
    {
        /// <summary>
        /// One million times one million, the product the overflow and mixing tests compare
        /// against.
        /// </summary>
        const string Big = "1000000000000";

        public BigIntegerTests()
        {
            new ImageBuilder().Build();
            Vm.SetSmalltalkCompiler(new DalsavoParser.SmalltalkProxy(), true);
            VmBase.InitBigInteger();
        }

        static string Eval(string expr)
        {
            // Answers the printed form of the result, so the asserts compare text whatever numeric
            // type the VM answers.
            return Vm.Eval(expr).ToString();
        }

        [Fact]
        public void OverflowPromotesToABigInteger()
        {
            Assert.Equal(Big, Eval("^1000000 * 1000000"));
            // 2147483647 is the largest 32-bit int, so adding one must give 2147483648 and not
            // wrap to a negative value.
            Assert.Equal("2147483648", Eval("^2147483647 + 1"));
            // Overflow the other way: the result is one below the smallest 32-bit int.
            Assert.Equal("-2147483649", Eval("^0 - 2147483647 - 2"));
        }

        [Fact]
        public void FactorialOfThirtyInALoopIsExact()
        {
            Assert.Equal("265252859812191058636308480000000",
                Eval("| f | f := 1. 1 to: 30 do: [:i | f := f * i]. ^f"));
        }

        [Fact]
        public void ArithmeticMixesSmallAndBigIntegers()
        {
            Assert.Equal(new[] { "1000000000005", "1000000000005", "-999999999995", "999999999995" },
                new[] { Eval("^5 + " + Big), Eval("^" + Big + " + 5"), Eval("^5 - " + Big), Eval("^" + Big + " - 5") });
            Assert.Equal(new[] { "142857142857", "1", "1000000000", "0" },
                new[] { Eval("^" + Big + " // 7"), Eval("^" + Big + " \\\\ 7"), Eval("^" + Big + " / 1000"), Eval("^7 // " + Big) });
        }

        [Fact]
        public void ComparisonMixesSmallAndBigIntegers()
        {
            Assert.Equal(new object[] { true, false, true, false, false, true },
                new[] { Vm.Eval("^5 < " + Big), Vm.Eval("^5 > " + Big), Vm.Eval("^5 <= " + Big),
                    Vm.Eval("^5 >= " + Big), Vm.Eval("^5 = " + Big), Vm.Eval("^5 ~= " + Big) });
            Assert.Equal(new object[] { false, true, true, true },
                new[] { Vm.Eval("^" + Big + " < 5"), Vm.Eval("^" + Big + " >= 5"), Vm.Eval("^" + Big + " ~= 5"),
                    Vm.Eval("^1000000 * 1000000 = " + Big) });
        }

        [Fact]
        public void ABigIntegerSurvivesAnImageSaveAndLoad()
        {
            Isolated.Run(SaveAndLoad);
        }

        static void SaveAndLoad()
        {
            // Constructing a test instance repeats the setup inside the new domain, whose static
            // state starts out unset.
            new BigIntegerTests();
            string file = Path.GetTempFileName();
            Vm.ImageFilename = file;
            Vm.Eval("SavedBig := 1000000 * 1000000");
            new ImageLoader().SaveImage();

            // With the dictionary emptied, the later lookup of SavedBig can only succeed if Load
            // restored it from the file.
            VmBase.systemDictionary = new Hashtable();
            Assert.True(new ImageLoader().Load(file));

            Assert.Equal("1000000000001", Eval("^SavedBig + 1"));
            File.Delete(file);
        }
    }
}
