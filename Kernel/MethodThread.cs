/*
 * Runs a reflected method on its own thread: the constructor binds a thread to Run, Start stores
 * the target and method then starts it, and Run invokes the method with no arguments.
 */
using System.Reflection;
using System.Threading;

using Dalsavo;
namespace Kernel {
internal class MethodThread {
    private object target;
    private MethodInfo method;
    private object[] arguments;
    private Thread thread;

    internal MethodThread() : base() {
        target = null;
        method = null;
        arguments = new object[0];
        thread = new Thread(new ThreadStart(Run));
    }

    internal void Start(object instance, MethodInfo method) {
        target = instance;
        this.method = method;
        thread.Start();
    }

    private void Run() {
        method.Invoke(target, arguments);
    }
}
}
