/*
 * Checks the kernel directly against a freshly built image, which each test instance builds first.
 * The tests cover the image's globals and small-integer constants, symbol interning, image save
 * and load, change notices with nothing listening, blocks run concurrently through the scheduler,
 * and instance tracking. Tests that load an image or start the scheduler run in their own domain
 * through Isolated.Run. The assembly attribute turns off parallel test runs, since the tests share
 * the VM's static state.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using Dalsavo;
using Kernel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuaroZa.Tests
{
    public class KernelTests
    {
        public KernelTests()
        {
            new ImageBuilder().Build();
        }

        [Fact]
        public void FreshImageHoldsTheGlobalsAndTheNumberObjects()
        {
            Assert.Equal("Object", Vm.FindClass("Object").GetName());
            Assert.Same(Vm.NilObject(), Vm.FindObject(Vm.InternSymbol("nil")));
            Assert.Same(Vm.TrueObject(), Vm.FindObject(Vm.InternSymbol("true")));
            Assert.Same(Vm.FalseObject(), Vm.FindObject(Vm.InternSymbol("false")));
            Assert.Same(Vm.FindClass("Object"), Vm.Root());
            Assert.Equal(new[] { -1, 0, 1, 2 }, new[] {
                Vm.MinusOneObject().IntGet(), Vm.ZeroObject().IntGet(),
                Vm.OneObject().IntGet(), Vm.TwoObject().IntGet() });
        }

        [Fact]
        public void EqualStringsInternToTheSameSymbol()
        {
            // The second string is built from a char array, so it is a distinct instance, yet
            // interning must answer the same symbol.
            Assert.Same(Vm.InternSymbol("at:put:"), Vm.InternSymbol(new string("at:put:".ToCharArray())));
            Assert.NotSame(Vm.InternSymbol("at:"), Vm.InternSymbol("at:put:"));
        }

        [Fact]
        public void SavedImageRestoresTheGlobalsAndTheDateSaved()
        {
            Isolated.Run(SaveAndLoad);
        }

        static void SaveAndLoad()
        {
            new ImageBuilder().Build();
            string file = Path.GetTempFileName();
            Vm.ImageFilename = file;
            VClass point = Vm.FindClass("Object").AddSubclass("SavedPoint", new[] { "x" }, new string[0]);
            VSymbol nil = Vm.InternSymbol("nil");
            // An arbitrary .NET object stored under Host must come back from the file described as
            // an UnMappedObject.
            VmBase.systemDictionary[Vm.InternSymbol("Host")] = new VUnMappedObject(new object());
            DateTime saved = new DateTime(2020, 5, 17, 8, 30, 0);
            // A fixed date is set so the reloaded value can be compared exactly.
            VmBase.dateSaved = saved;
            new ImageLoader().SaveImage();

            // Clearing the dictionary and the date before Load makes every later assertion depend
            // on what the file restored.
            VmBase.systemDictionary = new Hashtable();
            VmBase.dateSaved = DateTime.MinValue;
            Assert.True(new ImageLoader().Load(file));

            Assert.Equal(saved, VmBase.dateSaved);
            VClass loaded = Vm.FindClass("SavedPoint");
            Assert.Equal(new[] { "x" }, loaded.GetInstanceVariables());
            Assert.Same(Vm.FindClass("Object"), loaded.GetSuperclass());
            Assert.Same(Vm.NilObject(), Vm.FindObject(Vm.InternSymbol("nil")));
            // After the load, interning nil still answers the symbol interned before the save.
            Assert.Same(nil, Vm.InternSymbol("nil"));
            Assert.StartsWith("an UnMappedObject", Vm.FindObject(Vm.InternSymbol("Host")).ToString());
            File.Delete(file);
        }

        [Fact]
        public void HaltAndChangeNoticesWithNothingRunningOrListeningDoNothing()
        {
            // Nothing is running and no handlers are attached, so each call must return without
            // throwing.
            Vm.HaltCurrentProcess();
            ProcessScheduler.RaiseClassesChanged();
            ProcessScheduler.RaiseMethodsChanged();
        }

        [Fact]
        public void BlocksRunFromManyThreadsAllRunOnce()
        {
            Isolated.Run(RunFromManyThreads);
        }

        static void RunFromManyThreads()
        {
            Vm.SetSmalltalkCompiler(new DalsavoParser.SmalltalkProxy(), true);
            Vm.loadImage(null, null);
            Vm.Eval("Count := 0");
            Func<int> count = () => ((VOop)Vm.FindObject(Vm.InternSymbol("Count"))).IntGet();
            // Five rounds of forty blocks, added by eight threads that start together.
            for (int round = 1; round <= 5; round++)
            {
                // Each round makes forty fresh blocks. Thread t runs blocks t, t+8, t+16, t+24 and
                // t+32, so the eight threads cover all forty exactly once. The go event releases
                // them together so their RunBlock calls overlap.
                VBlockContext[] blocks = Enumerable.Range(0, 40).Select(i => (VBlockContext)Vm.Eval("^[Count := Count + 1]")).ToArray();
                ManualResetEvent go = new ManualResetEvent(false);
                Thread[] threads = Enumerable.Range(0, 8).Select(t => new Thread(() =>
                {
                    go.WaitOne();
                    for (int i = t; i < 40; i += 8)
                        ProcessScheduler.RunBlock(blocks[i], null);
                })).ToArray();
                foreach (Thread thread in threads)
                    thread.Start();
                go.Set();
                foreach (Thread thread in threads)
                    thread.Join();
                // The count is polled for up to five seconds, then given a further 100 ms in which
                // any extra run would show. It must be exactly 40 per round, for example 120 after
                // round three.
                DateTime end = DateTime.Now.AddSeconds(5);
                while (count() < 40 * round && DateTime.Now < end)
                    Thread.Sleep(20);
                Thread.Sleep(100);
                Assert.Equal(40 * round, count());
            }
        }

        [Fact]
        public void TrackedInstancesAreCountedAndTracingOffAndOnEmptiesThem()
        {
            VClass tracked = Vm.FindClass("Object").AddSubclass("Tracked", new string[0], new string[0]);
            // The count is taken before creating the instance, so exactly one more object is
            // expected.
            int before = Vm.GetObjectCount();
            object instance = tracked.CreateInstance();

            Assert.Equal(new[] { instance }, Vm.AllInstances(tracked).ToArray());
            Assert.Equal(before + 1, Vm.GetObjectCount());

            // Turning tracing off and on again empties the tracked instances even though the
            // instance is still alive; KeepAlive keeps it reachable until after the check.
            Vm.InstanceTracingEnabled(false);
            Vm.InstanceTracingEnabled(true);
            Assert.Empty(Vm.AllInstances(tracked));
            GC.KeepAlive(instance);
        }
    }
}
