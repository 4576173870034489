using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Kernel {
internal class ProcessScheduler : VmBase {
    internal delegate void ClassesDelegate(object sender, EventArgs dummy);
    /**
     * Hook for callbacks informing that the classes changed.
     */
    private static ClassesDelegate classesChanged;

    internal delegate void MethodsDelegate(object sender, EventArgs dummy);
    /**
     * Hook for callbacks informing that the methods changed.
     */
    private static MethodsDelegate methodsChanged;

    private static VProcess currentProcess;
    private static int currentIndex;
    private static int processCount;
    private static VProcess[] processes;
    private static Thread schedulerThread;

    internal static event ClassesDelegate ClassesEvent {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { classesChanged += value; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { classesChanged -= value; }
    }

    internal static event MethodsDelegate MethodsEvent {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { methodsChanged += value; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { methodsChanged -= value; }
    }

    static ProcessScheduler() {
        currentProcess = null;
        currentIndex = 0;
        processCount = 0;
        processes = new VProcess[50];
        for (int i = 0; i < 50; i++)
            processes[i] = null;
    }

    /**
     * If there are vacant slots in the process queue
     * then add the new process at the next slot.
     */
    private static bool AddProcess(VProcess aProcess) {
        lock (processes) {
        if (processCount >= 50) return false;

        // Increment the next available slot indicator
        processCount++;

        // Move entries right starting with the process after
        // the current process. The last process goes in the last slot.
        for (int i = processCount - 2; i >= currentIndex + 1; i--)
            processes[i + 1] = processes[i];

        // Place the new process to the right of the
        // currently executing process.
        processes[Math.Min(currentIndex + 1, processCount - 1)] = aProcess;
        return true;
        }
    }

    internal static void ExecuteAsync(object requestor, string text) {

        if (requestor == Vm.NilObject()) requestor = null;

        Dalsavo.VCompiledMethod method;
        try {
            method = Vm.CompileMethod("doIt\n" + text);
        } catch (Exception e) {
            // A requestor gets a compile error as its answer; without one it propagates.
            if (requestor == null) throw;
            Vm.RaiseProcessCallback(requestor, e);
            return;
        }
        if (method == null) return;
        // Create a process for it and add it to the queue
        VProcess process = new VProcess(method);
        process.setRequestor(requestor);
        if (!AddProcess(process)) {
            // A full queue is told as a compile error is.
            Dalsavo.VmException full = new Dalsavo.VmException("The process queue is full");
            if (requestor == null) throw full;
            Vm.RaiseProcessCallback(requestor, full);
        }
        return;
    }

    /**
     * Execute a compiled method in a dedicated process
     * and wait until it has finished.
     */
    internal static Dalsavo.VOop RunMethod(Dalsavo.VCompiledMethod method) {

        Dalsavo.VOop result = null;
        if (method != null) {
            VProcess process = new VProcess(method);
            do {
                Vm.ProcessIdle();
            } while (!process.Interpret(100));
            result = process.getStackTop();
        }
        return result;
    }

    internal static Dalsavo.VOop Evaluate(object requestor, string text) {
        Vm.ExceptionMessage(null);
        Dalsavo.VOop result = null;
        Dalsavo.VCompiledMethod method = Vm.CompileMethod("doIt\n" + text);
        if (method != null) {
            VProcess process = new VProcess(method);
            process.setRequestor(requestor);
            do {
                Vm.ProcessIdle();
            } while (!process.Interpret(100));
            result = process.getStackTop();
        }
        return result;
    }

    internal static void HaltCurrent() {
        currentProcess?.halt();
    }

    private static void LoadImage(string imageName, string scriptName) {
        Vm.ProcessIdle();
        ImageLoader loader = new ImageLoader();
        if (!loader.Load(imageName)) {
            ImageBuilder builder = new ImageBuilder();
            builder.Build();
            if ((scriptName != null) && (File.Exists(scriptName))) {
                Dalsavo.FileInStream reader = new Dalsavo.FileInStream(File.OpenText(scriptName));
                reader.FileIn();
            }
        }
    }

    /**
     * Execute a block in a new process.
     */
    internal static void RunBlock(Dalsavo.VBlockContext block, System.EventArgs args) {
        VProcess process = new VProcess(block, args);
        AddProcess(process);
    }

    internal static Dalsavo.VOop RunMethodWithArguments(Dalsavo.VOop receiver, Dalsavo.VSymbol selector, Dalsavo.VOop[] arguments) {
        VProcess process = new VProcess(receiver, selector, arguments);
        do {
            Vm.ProcessIdle();
        } while (!process.Interpret(100));
        return process.getStackTop();
    }

    internal static void RunBlockAndWait(Dalsavo.VBlockContext block, System.EventArgs args) {
        VProcess process = new VProcess(block, args);
        do {
            Vm.ProcessIdle();
        } while (!process.Interpret(100));
        if (process.getRequestor() != null) {
            Vm.RaiseProcessCallback(process.getRequestor(), process.getStackTop());
        }
    }

    internal static void RaiseClassesChanged() {
        classesChanged?.Invoke(null, null);
    }

    internal static void RaiseMethodsChanged() {
        methodsChanged?.Invoke(null, null);
    }

    // Advance to the next process in the queue.
    private static bool NextProcess() {
        lock (processes) {

        // Increment to the next process.
        if ((currentIndex = currentIndex + 1) >= processCount) currentIndex = 0;

        // Get the next process
        currentProcess = processes[currentIndex];

        // If the current process is null (finished)
        // return.
        if (currentProcess != null) return true;
        return false;
        }
    }
    /**
    * Run all queued processes.
    * Round robin scheduling.
    */
    internal static void Schedule() {
        while (true) {

            if (NextProcess()) {
                // Execute 100 virtual machine instructions
                if (currentProcess.Interpret(100)) {
                    // Finished - raise callback
                    RemoveCurrentProcess();
                }
            }
            else Thread.Sleep(20);
            Vm.ProcessIdle();
        }
    }

    internal static void Start(string imageName, string scriptName) {
        LoadImage(imageName, scriptName);
        LoadStartupAssemblies();
        schedulerThread = new Thread(new ThreadStart(Schedule));
        schedulerThread.IsBackground = true;
        schedulerThread.Start();
    }

    /**
     * Make a process ineligible for execution.
     */
    private static void RemoveCurrentProcess() {
        if (currentProcess.getRequestor() != null) {
            Vm.RaiseProcessCallback(currentProcess.getRequestor(), currentProcess.getStackTop());
        }

        // Wait until the queue is not being modified,
        // then delete the process from the queue.
        lock (processes) {
        // Move each process to the left starting at the process
        // after the current one
        for (int i = currentIndex; i < processCount - 1; i++)
            processes[i] = processes[i + 1];

        // Set the current pointer to null so we do not attempt to
        // execute the process again
        currentProcess = null;

        // Decrement the index of the next available slot
        processes[processCount = processCount - 1] = null;
        if (processCount == 0) {
            currentIndex = 0;
        }
        }
    }
}
}
