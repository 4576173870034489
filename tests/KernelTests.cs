using System;
using System.Collections;
using System.IO;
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
            DateTime saved = new DateTime(2020, 5, 17, 8, 30, 0);
            VmBase.dateSaved = saved;
            new ImageLoader().SaveImage();

            VmBase.systemDictionary = new Hashtable();
            VmBase.dateSaved = DateTime.MinValue;
            Assert.True(new ImageLoader().Load(file));

            Assert.Equal(saved, VmBase.dateSaved);
            VClass loaded = Vm.FindClass("SavedPoint");
            Assert.Equal(new[] { "x" }, loaded.GetInstanceVariables());
            Assert.Same(Vm.FindClass("Object"), loaded.GetSuperclass());
            Assert.Same(Vm.NilObject(), Vm.FindObject(Vm.InternSymbol("nil")));
            File.Delete(file);
        }

        [Fact]
        public void TrackedInstancesAreCountedAndTracingOffAndOnEmptiesThem()
        {
            VClass tracked = Vm.FindClass("Object").AddSubclass("Tracked", new string[0], new string[0]);
            int before = Vm.GetObjectCount();
            object instance = tracked.CreateInstance();

            Assert.Equal(new[] { instance }, Vm.AllInstances(tracked).ToArray());
            Assert.Equal(before + 1, Vm.GetObjectCount());

            Vm.InstanceTracingEnabled(false);
            Vm.InstanceTracingEnabled(true);
            Assert.Empty(Vm.AllInstances(tracked));
            GC.KeepAlive(instance);
        }
    }
}
