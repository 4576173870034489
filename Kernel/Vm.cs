/*
 * Serves as the program's single static entry point to the virtual machine. Most members pass
 * straight through to VmBase's static state or to ProcessScheduler, while the compilers, the idle
 * handler, the event handlers and the last error message are held here. Compiling goes through
 * whichever compiler was last set as default, so a Set…Compiler call with asDefault true must come
 * before CompileMethod, CompileMethodInClass, CompileMethodAndInstallInClass or ParseSubclass;
 * otherwise the null field throws. Process errors come back in two ways: RaiseProcessException
 * stores the message in a shared field that Eval reads, and the RaiseProcessCallback overloads
 * fire VmEvent for subscribers.
 */
namespace Kernel {
using System;
using System.Collections;

using System.Reflection;
using System.Reflection.Emit;
using System.Runtime;
using System.Resources;
using System.Runtime.CompilerServices;
using Dalsavo;

public class Vm : z_bo_z
{
  private static ICompiler basicCompiler = null;
  /// <summary>
  /// Null until a setter is called with asDefault true. When several setters pass true, the last
  /// one wins: SetSmalltalkCompiler(s, true) followed by SetPythonCompiler(p, false) leaves s as
  /// the default.
  /// </summary>
  private static ICompiler defaultCompiler = null;
  private static ICompiler pythonCompiler = null;
  private static ICompiler smalltalkCompiler = null;
  public static string ImageFilename = "Dalsavo.im";
  /// <summary>
  /// Holds one handler at most. AddProcessIdle replaces any earlier one rather than chaining it.
  /// </summary>
  private static IProcessIdle processIdleHandler = null;

  /// <summary>
  /// A single static slot shared by every process, so the most recent RaiseProcessException
  /// overwrites any earlier message.
  /// </summary>
  private static string lastExceptionMessage;
  public delegate void VmEventDelegate(Object sender, VmEventArgs e);  
  private static VmEventDelegate vmEventHandlers;
  public static event VmEventDelegate VmEvent
  {
    // Synchronized on a static accessor locks on the Vm type, so concurrent subscribe and
    // unsubscribe calls cannot lose each other's updates to the multicast delegate.
    [MethodImpl(MethodImplOptions.Synchronized)] 
    add 
    { 
      vmEventHandlers += value; 
    } 
    [MethodImpl(MethodImplOptions.Synchronized)] 
    remove 
    { 
      vmEventHandlers -= value; 
    } 
  }
  //=================end events

  public static void AddStartupAssembly(string assemblyName){
    VmBase.AddStartupAssembly(assemblyName);
  }
  public static ArrayList AllInstances(VClass aClass) {
    return(VmBase.AllInstancesOf(aClass));
  }
  public static VClass ArrayClass() {
    return(VmBase.arrayClass);
  }
  public static VClass CharClass() {
    return(VmBase.charClass);
  }
  public static VCompiledMethod CompileMethod(string text) {
    return(defaultCompiler.CompileMethod(text));
  }
  /// <summary>
  /// The third argument is the install flag: false here only compiles, while
  /// CompileMethodAndInstallInClass passes true for the same text and class.
  /// </summary>
  public static VCompiledMethod CompileMethodInClass(string text, VBehavior aClass) {
    return(defaultCompiler.CompileMethod(aClass,text,false));
  }
  public static VCompiledMethod CompileMethodAndInstallInClass(
    string text, VBehavior aClass) {
    return(defaultCompiler.CompileMethod(aClass,text,true));
  }
  /// <summary>
  /// Returns at once with no result, unlike Eval, which waits for a value and passes a null
  /// requestor to the scheduler.
  /// </summary>
  public static void DoIt(Object requestor, string text) { 
    ProcessScheduler.ExecuteAsync(requestor,text);
  }
  /// <summary>
  /// Never returns normally. The message is echoed to the console and then thrown as a plain
  /// Exception carrying the same text.
  /// </summary>
  public static void Error(string msg) { 
    Console.WriteLine("*** Error *** "+msg);
    throw new Exception(msg);
  }
  /// <summary>
  /// The error message is discarded, so a failed evaluation still returns whatever value the
  /// scheduler produced. Callers that need to tell failure apart should use the three-argument
  /// overload.
  /// </summary>
  public static Object Eval(string expr) { 
    string errArg = null;
    Object valueArg = null;
    Eval(expr,ref valueArg,ref errArg);
    return(valueArg);
  }
  /// <summary>
  /// Returns true only when no exception message is recorded. Evaluate clears the message before
  /// it runs, and it is read after evaluation.
  /// </summary>
  public static bool Eval(string expr, ref Object retval, ref string errorMsg) {
    // Evaluation runs before the message is read, so the reported error is whatever
    // RaiseProcessException stored while this expression ran.
    retval = ProcessScheduler.Evaluate(null,expr).AsObject();
    errorMsg = ExceptionMessage();
    return (errorMsg == null);
  }
  internal static string ExceptionMessage() {
    return lastExceptionMessage;
  }
  internal static void ExceptionMessage(string msg) {
    lastExceptionMessage = msg;
  }
    
  public static VOop FalseObject() {
    return(VmBase.falseObject);
  }
  public static VClass FindClass(string name) {
    return(VmBase.ClassNamed(name));
  }
  public static MethodBase FindMethod(Object[] args) {
    return(VmBase.FindMethod(args));
  }
  public static Object FindObject(Object key) {
    return(VmBase.GetGlobal(key));
  }
  public static Type FindType(string className) {
    return(VmBase.FindType(className));
  }
  public static int GetObjectCount() {
    return(VmBase.CountInstances());
  }
  public static string GetStartupString() {
    return(VmBase.GetStartupString());
  }
  public static void HaltCurrentProcess() {
    ProcessScheduler.HaltCurrent();
  }
  public static VClass HandlerClass() {
    return(VmBase.handlerClass);
  }
  /// <summary>
  /// Order matters: big-integer support is initialised before the scheduler starts on the image and
  /// script. The startup string is evaluated last, since Eval relies on the running scheduler.
  /// </summary>
  public static void loadImage(string imageName,string scriptName) {
    VmBase.InitBigInteger();
    ProcessScheduler.Start(imageName,scriptName);
    Eval(VmBase.GetStartupString());
    }
  public static bool InstanceTracingEnabled() {
    return(VmBase.InstanceTracingEnabled);
  }
  public static void InstanceTracingEnabled(bool aBool) {
    VmBase.InstanceTracingEnabled = aBool;
  }
  public static VSymbol InternSymbol(string str) {
    return(VmBase.Intern(str));
  }
  public static Hashtable MethodImplementors(VSymbol methodName) {
    return(VmBase.FindImplementors(methodName));
  }
  public static Hashtable MethodSenders(VSymbol methodName) {
    return(VmBase.FindSenders(methodName));
  }
  public static VOop MinusOneObject() {
    return(VmBase.minusOneObject);
  }
  public static VOop NilObject() {
    return(VmBase.nilObject);
  }
  public static VOop OneObject() {
    return(VmBase.oneObject);
  }
  public static VClass ParseSubclass(VBehavior currentClass, string text) {
    return(defaultCompiler.ParseSubclass(currentClass,text));
  }
  public static Object ParseTest(string text) {
    // Always uses basicCompiler, whatever the current default is, and runs the method straight
    // away through the scheduler instead of installing it.
    VCompiledMethod method = basicCompiler.CompileMethod(text);
    return ProcessScheduler.RunMethod(method);
  }
  internal static void ProcessIdle() {
    // When no handler has been added, an idle notification does nothing.
    if(processIdleHandler != null){
      processIdleHandler.ProcessIdle();
      }
    }
  internal static void RaiseProcessCallback(
    object requestor, VOop val)
  { VmEventDelegate handlers = vmEventHandlers;
    if (handlers != null) {
      handlers(requestor,new VmEventArgs(val));
      }
  }
  /// <summary>
  /// Tells the requestor of an error by its message alone, as a VmException's text. A failed
  /// primitive's own exception is told rather than the reflection wrapper around it.
  /// </summary>
  internal static void RaiseProcessCallback(
    object requestor, Exception e)
  { VmEventDelegate handlers = vmEventHandlers;
    // Reflection-invoked primitives fail as a TargetInvocationException. Unwrapping it means
    // subscribers see the primitive's own message; any other exception is passed on as is.
    Exception cause = (e is TargetInvocationException) ? e.InnerException : e;
    if (handlers != null) {
      handlers(requestor,new VmEventArgs(new VmException(cause.Message, cause)));
      }
  }
  /// <summary>
  /// The exception, not the stack top, is the answer that a requestor receives; the process
  /// then drops its requestor, so that no end-of-process callback follows. Only the message is
  /// kept; Eval reads this field as its error report.
  /// </summary>
  public static void RaiseProcessException(VProcess process,Exception e) {
    // Recorded whether or not the process has a requestor, so Eval, which runs without one, still
    // sees the failure.
    Vm.lastExceptionMessage = e.Message;
    object requestor = process.getRequestor();
    if (requestor != null) {
      process.setRequestor(null);
      RaiseProcessCallback(requestor, e);
      }
  }
  public static void RemoveStartupAssembly(string assemblyName){
    VmBase.RemoveStartupAssembly(assemblyName);
  }
  public static VClass Root() {
    return(VmBase.RootClass());
  }
  public static void saveImage() {
    // When z_fx_z is false, two notices are printed and nothing is written or timestamped.
    if (!z_fx_z) {
      Console.WriteLine("Image not saved.");
      Console.WriteLine("Saving image requires developer license.");
      return;
      }
    // The timestamp is set before SaveImage runs, and the time printed afterwards is this same
    // value. The count printed is what SaveImage returns.
    VmBase.dateSaved = DateTime.Now;    
    ImageLoader imageWriter = new ImageLoader();
    int objectCount = imageWriter.SaveImage();
    Console.WriteLine("image saved "+VmBase.dateSaved);
    Console.WriteLine(objectCount+" objects written");
  }
  /// <summary>
  /// The language setters share one pattern: each stores its own compiler, and only those called
  /// with asDefault true replace the compiler used by the CompileMethod family and ParseSubclass.
  /// </summary>
  public static void SetBasicCompiler(ICompiler compiler, bool asDefault) {
    basicCompiler = compiler;
    if (asDefault) {
      defaultCompiler = compiler;
      }
    }
  public static void AddProcessIdle(IProcessIdle processIdle) {
    Vm.processIdleHandler = processIdle;
    }
  public static void SetPythonCompiler(ICompiler compiler, bool asDefault) {
    pythonCompiler = compiler;
    if (asDefault) {
      Vm.defaultCompiler = compiler;
      }
    }
  public static void SetSmalltalkCompiler(ICompiler compiler, bool asDefault) {
    smalltalkCompiler = compiler;
    if (asDefault) {
      defaultCompiler = compiler;
      }
    }
  public static void SetStartupString(string startupString) {
    VmBase.SetStartupString(startupString);
  }
  public static VClass StringClass() {
    return(VmBase.stringClass);
  }
  /// <summary>
  /// Each StdSelector getter and setter pair reads or writes a VmBase static field directly. A
  /// setter therefore changes the selector for the whole VM at once, with no checks or copies.
  /// </summary>
  public static VSymbol StdSelectorAdd() {
    return(VmBase.stdSelectorAdd);
  }
  public static void StdSelectorAdd(VSymbol aSymbol) {
    VmBase.stdSelectorAdd = aSymbol;
  }
  public static VSymbol StdSelectorAt() {
    return(VmBase.stdSelectorAt);
  }
  public static void StdSelectorAt(VSymbol aSymbol) {
    VmBase.stdSelectorAt = aSymbol;
  }
  public static VSymbol StdSelectorAtPut() {
    return VmBase.stdSelectorAtPut;
  }
  public static void StdSelectorAtPut(VSymbol aSymbol) {
    VmBase.stdSelectorAtPut = aSymbol;
  }
  public static VSymbol StdSelectorBitAnd() {
    return VmBase.stdSelectorBitAnd;
  }
  public static void StdSelectorBitAnd(VSymbol aSymbol) {
    VmBase.stdSelectorBitAnd = aSymbol;
  }
  public static VSymbol StdSelectorBitOr() {
    return VmBase.stdSelectorBitOr;
  }
  public static void StdSelectorBitOr(VSymbol aSymbol) {
    VmBase.stdSelectorBitOr = aSymbol;
  }
  public static VSymbol StdSelectorBlockCopy() {
    return VmBase.stdSelectorBlockCopy;
  }
  public static void StdSelectorBlockCopy(VSymbol aSymbol) {
    VmBase.stdSelectorBlockCopy = aSymbol;
  }
  public static VSymbol StdSelectorClass() {
    return VmBase.stdSelectorClass;
  }
  public static void StdSelectorClass(VSymbol aSymbol) {
    VmBase.stdSelectorClass = aSymbol;
  }
  public static VSymbol StdSelectorDivide() {
    return VmBase.stdSelectorDivide;
  }
  public static void StdSelectorDivide(VSymbol aSymbol) {
    VmBase.stdSelectorDivide = aSymbol;
  }
  public static VSymbol StdSelectorDivideInt() {
    return VmBase.stdSelectorDivideInt;
  }
  public static void StdSelectorDivideInt(VSymbol aSymbol) {
    VmBase.stdSelectorDivideInt = aSymbol;
  }
  public static VSymbol StdSelectorEq() {
    return VmBase.stdSelectorEq;
  }
  public static void StdSelectorEq(VSymbol aSymbol) {
    VmBase.stdSelectorEq = aSymbol;
  }
  public static VSymbol StdSelectorEquals() {
    return VmBase.stdSelectorEquals;
  }
  public static void StdSelectorEquals(VSymbol aSymbol) {
    VmBase.stdSelectorEquals = aSymbol;
  }
  public static VSymbol StdSelectorGe() {
    return VmBase.stdSelectorGe;
  }
  public static void StdSelectorGe(VSymbol aSymbol) {
    VmBase.stdSelectorGe = aSymbol;
  }
  public static VSymbol StdSelectorGt() {
    return VmBase.stdSelectorGt;
  }
  public static void StdSelectorGt(VSymbol aSymbol) {
    VmBase.stdSelectorGt = aSymbol;
  }
  public static VSymbol StdSelectorLe() {
    return VmBase.stdSelectorLe;
  }
  public static void StdSelectorLe(VSymbol aSymbol) {
    VmBase.stdSelectorLe = aSymbol;
  }
  public static VSymbol StdSelectorLt() {
    return VmBase.stdSelectorLt;
  }
  public static void StdSelectorLt(VSymbol aSymbol) {
    VmBase.stdSelectorLt = aSymbol;
  }
  public static VSymbol StdSelectorMod() {
    return VmBase.stdSelectorMod;
  }
  public static void StdSelectorMod(VSymbol aSymbol) {
    VmBase.stdSelectorMod = aSymbol;
  }
  public static VSymbol StdSelectorMultiply() {
    return VmBase.stdSelectorMultiply;
  }
  public static void StdSelectorMultiply(VSymbol aSymbol) {
    VmBase.stdSelectorMultiply = aSymbol;
  }
  public static VSymbol StdSelectorNe() {
    return VmBase.stdSelectorNe;
  }
  public static void StdSelectorNe(VSymbol aSymbol) {
    VmBase.stdSelectorNe = aSymbol;
  }
  public static VSymbol StdSelectorPerform() {
    return VmBase.stdSelectorPerform;
  }
  public static void StdSelectorPerform(VSymbol aSymbol) {
    VmBase.stdSelectorPerform = aSymbol;
  }
  public static VSymbol StdSelectorPerformArg() {
    return VmBase.stdSelectorPerformArg;
  }
  public static void StdSelectorPerformArg(VSymbol aSymbol) {
    VmBase.stdSelectorPerformArg = aSymbol;
  }
  public static VSymbol StdSelectorPerformWithArguments() {
    return VmBase.stdSelectorPerformWithArguments;
    }
  public static void StdSelectorPerformWithArguments(VSymbol aSymbol) {
    VmBase.stdSelectorPerformWithArguments = aSymbol;
  }
  public static VSymbol StdSelectorSubtract() {
    return VmBase.stdSelectorSubtract;
  }
  public static void StdSelectorSubtract(VSymbol aSymbol) {
    VmBase.stdSelectorSubtract = aSymbol;
  }
  public static VSymbol StdSelectorValue() {
    return VmBase.stdSelectorValue;
  }
  public static void StdSelectorValue(VSymbol aSymbol) {
    VmBase.stdSelectorValue = aSymbol;
  }
  public static VSymbol StdSelectorValueArg() {
    return VmBase.stdSelectorValueArg;
  }
  public static void StdSelectorValueArg(VSymbol aSymbol) {
    VmBase.stdSelectorValueArg = aSymbol;
  }
  public static VSymbol StdSelectorValueWithArguments() {
    return VmBase.stdSelectorValueWithArguments;
    }
  public static void StdSelectorValueWithArguments(VSymbol aSymbol) {
    VmBase.stdSelectorValueWithArguments = aSymbol;
  }
  /// <summary>
  /// Same getter and setter pattern as the StdSelector pairs, applied to the two subclass-creation
  /// selectors.
  /// </summary>
  public static VSymbol SubclassSelector() {
    return VmBase.subclassSelector;
  }
  public static void SubclassSelector(VSymbol aSymbol) {
    VmBase.subclassSelector = aSymbol;
  }
  public static VSymbol SubclassSelectorMapped() {
    return VmBase.subclassSelectorMapped;
  }
  public static void SubclassSelectorMapped(VSymbol aSymbol) {
    VmBase.subclassSelectorMapped = aSymbol;
  }
  /// <summary>
  /// Returns VmBase's own table, not a copy, so changes made by the caller land in the global
  /// dictionary.
  /// </summary>
  public static Hashtable SystemDictionary() {
    return VmBase.systemDictionary;
  }
  public static VOop TrueObject() {
    return(VmBase.trueObject);
  }
  public static VOop TwoObject() {
    return VmBase.twoObject;
  }
  public static VClass UndefinedClass() {
    return VmBase.undefinedObjectClass;
  }
  /// <summary>
  /// Joins four z_bo_z static members as "first second (third) fourth", with single spaces between
  /// them.
  /// </summary>
  public static string getVmName() {
    return z_bo_z.z_gh_z + " " + 
           z_bo_z.z_gi_z + " (" + 
           z_bo_z.z_gj_z + ") " + 
           z_bo_z.z_gk_z;
  }
  public static VOop ZeroObject() {
    return(VmBase.zeroObject);
    }

} // Vm

} // namespace Kernel
