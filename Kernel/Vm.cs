namespace Kernel {
using System;
using System.Collections;

using System.Reflection;
using System.Reflection.Emit;
using System.Runtime;
using System.Resources;
using System.Runtime.CompilerServices;
using Dalsavo;

/// <summary>
/// Static facade over the runtime: every member is static, so all callers in the process share one
/// set of compilers, handlers and core objects.
/// </summary>
public class Vm : z_bo_z
{
  private static ICompiler basicCompiler = null;
  private static ICompiler defaultCompiler = null;
  private static ICompiler pythonCompiler = null;
  private static ICompiler smalltalkCompiler = null;
  public static string ImageFilename = "Dalsavo.im";
  private static IProcessIdle processIdleHandler = null;

  private static string lastExceptionMessage;
  public delegate void VmEventDelegate(Object sender, VmEventArgs dummy);  
  private static VmEventDelegate vmEventHandlers;
  /// <summary>
  /// The add and remove accessors are synchronized so concurrent subscriptions do not lose updates
  /// to the multicast delegate.
  /// </summary>
  public static event VmEventDelegate VmEvent
  {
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
  /// <summary>
  /// This requires a default compiler to have been set through one of the Set...Compiler methods;
  /// until then defaultCompiler is null.
  /// </summary>
  public static VCompiledMethod CompileMethod(string text) {
    return(defaultCompiler.CompileMethod(text));
  }
  /// <summary>
  /// Passing false compiles the method without installing it in the class;
  /// CompileMethodAndInstallInClass passes true.
  /// </summary>
  public static VCompiledMethod CompileMethodInClass(string text, VBehavior aClass) {
    return(defaultCompiler.CompileMethod(aClass,text,false));
  }
  public static VCompiledMethod CompileMethodAndInstallInClass(
    string text, VBehavior aClass) {
    return(defaultCompiler.CompileMethod(aClass,text,true));
  }
  public static void DoIt(Object requestor, string text) { 
    ProcessScheduler.ExecuteAsync(requestor,text);
  }
  /// <summary>
  /// The message is written to the console before the throw, so it appears even if a caller catches
  /// the exception.
  /// </summary>
  public static void Error(string msg) { 
    Console.WriteLine("*** Error *** "+msg);
    throw new Exception(msg);
  }
  /// <summary>
  /// Convenience overload that discards the error text. A null result can mean either a nil value
  /// or a failure.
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
  /// Order matters here: the first call runs before the image and script are loaded, and the
  /// startup string is evaluated only after loading.
  /// </summary>
  public static void loadImage(string imageName,string scriptName) {
    VmBase.InitBigInteger();
    ProcessScheduler.Start(imageName,scriptName);
    Eval(VmBase.GetStartupString());
    }
  public static bool InstanceTracingEnabled() {
    return(VmBase.InstanceTracingEnabled);
  }
  /// <summary>
  /// Overloaded with the getter above; this form writes the shared tracing flag.
  /// </summary>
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
    return(VmBase.specialObject1);
  }
  public static VOop NilObject() {
    return(VmBase.nilObject);
  }
  public static VOop OneObject() {
    return(VmBase.specialObject2);
  }
  public static VClass ParseSubclass(VBehavior currentClass, string text) {
    return(defaultCompiler.ParseSubclass(currentClass,text));
  }
  public static Object ParseTest(string text) {
    VCompiledMethod method = basicCompiler.CompileMethod(text);
    Object retVal = ProcessScheduler.RunMethod(method);
    return retVal;
  }
  /// <summary>
  /// Does nothing when no idle handler is registered.
  /// </summary>
  internal static void ProcessIdle() {
    if(processIdleHandler != null){
      processIdleHandler.ProcessIdle();
      }
    }
  /// <summary>
  /// The delegate is copied to a local first, so a listener removed on another thread between the
  /// null test and the call cannot cause a null reference.
  /// </summary>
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
  /// <summary>
  /// Without the flag the method prints a notice and returns without writing anything. The
  /// timestamp is set before writing, so the saved image carries the same time that is printed
  /// afterward.
  /// </summary>
  public static void saveImage() {
    if (!z_fx_z) {
      Console.WriteLine("Image not saved.");
      Console.WriteLine("Saving image requires developer license.");
      return;
      }
    VmBase.dateSaved = DateTime.Now;    
    ImageLoader imageWriter = new ImageLoader();
    int objectCount = imageWriter.SaveImage();
    Console.WriteLine("image saved "+VmBase.dateSaved);
    Console.WriteLine(objectCount+" objects written");
  }
  /// <summary>
  /// The basic compiler is always replaced, but it becomes the default only when asDefault is true.
  /// ParseTest always uses the basic compiler, whatever the default is.
  /// </summary>
  public static void SetBasicCompiler(ICompiler compiler, bool asDefault) {
    basicCompiler = compiler;
    if (asDefault) {
      defaultCompiler = compiler;
      }
    }
  /// <summary>
  /// Replaces any earlier idle handler. Passing null turns idle callbacks off.
  /// </summary>
  public static void AddProcessIdle(IProcessIdle processIdle) {
    Vm.processIdleHandler = processIdle;
    }
  /// <summary>
  /// Each language setter overwrites the shared default when asDefault is true. The last setter
  /// called with true wins.
  /// </summary>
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
  /// Each standard selector has a getter and a setter overload. The setters replace the shared
  /// symbol for all later lookups, so callers should pass interned symbols from InternSymbol.
  /// </summary>
  public static VSymbol StdSelectorAdd() {
    return(VmBase.specialSelector1);
  }
  public static void StdSelectorAdd(VSymbol aSymbol) {
    VmBase.specialSelector1 = aSymbol;
  }
  public static VSymbol StdSelectorAt() {
    return(VmBase.specialSelector2);
  }
  public static void StdSelectorAt(VSymbol aSymbol) {
    VmBase.specialSelector2 = aSymbol;
  }
  public static VSymbol StdSelectorAtPut() {
    return VmBase.specialSelector3;
  }
  public static void StdSelectorAtPut(VSymbol aSymbol) {
    VmBase.specialSelector3 = aSymbol;
  }
  public static VSymbol StdSelectorBitAnd() {
    return VmBase.specialSelector4;
  }
  public static void StdSelectorBitAnd(VSymbol aSymbol) {
    VmBase.specialSelector4 = aSymbol;
  }
  public static VSymbol StdSelectorBitOr() {
    return VmBase.specialSelector5;
  }
  public static void StdSelectorBitOr(VSymbol aSymbol) {
    VmBase.specialSelector5 = aSymbol;
  }
  public static VSymbol StdSelectorBlockCopy() {
    return VmBase.specialSelector6;
  }
  public static void StdSelectorBlockCopy(VSymbol aSymbol) {
    VmBase.specialSelector6 = aSymbol;
  }
  public static VSymbol StdSelectorClass() {
    return VmBase.specialSelector7;
  }
  public static void StdSelectorClass(VSymbol aSymbol) {
    VmBase.specialSelector7 = aSymbol;
  }
  public static VSymbol StdSelectorDivide() {
    return VmBase.specialSelector8;
  }
  public static void StdSelectorDivide(VSymbol aSymbol) {
    VmBase.specialSelector8 = aSymbol;
  }
  public static VSymbol StdSelectorDivideInt() {
    return VmBase.specialSelector9;
  }
  public static void StdSelectorDivideInt(VSymbol aSymbol) {
    VmBase.specialSelector9 = aSymbol;
  }
  public static VSymbol StdSelectorEq() {
    return VmBase.specialSelector10;
  }
  public static void StdSelectorEq(VSymbol aSymbol) {
    VmBase.specialSelector10 = aSymbol;
  }
  public static VSymbol StdSelectorEquals() {
    return VmBase.specialSelector11;
  }
  public static void StdSelectorEquals(VSymbol aSymbol) {
    VmBase.specialSelector11 = aSymbol;
  }
  public static VSymbol StdSelectorGe() {
    return VmBase.specialSelector12;
  }
  public static void StdSelectorGe(VSymbol aSymbol) {
    VmBase.specialSelector12 = aSymbol;
  }
  public static VSymbol StdSelectorGt() {
    return VmBase.specialSelector13;
  }
  public static void StdSelectorGt(VSymbol aSymbol) {
    VmBase.specialSelector13 = aSymbol;
  }
  public static VSymbol StdSelectorLe() {
    return VmBase.specialSelector14;
  }
  public static void StdSelectorLe(VSymbol aSymbol) {
    VmBase.specialSelector14 = aSymbol;
  }
  public static VSymbol StdSelectorLt() {
    return VmBase.specialSelector15;
  }
  public static void StdSelectorLt(VSymbol aSymbol) {
    VmBase.specialSelector15 = aSymbol;
  }
  public static VSymbol StdSelectorMod() {
    return VmBase.specialSelector16;
  }
  public static void StdSelectorMod(VSymbol aSymbol) {
    VmBase.specialSelector16 = aSymbol;
  }
  public static VSymbol StdSelectorMultiply() {
    return VmBase.specialSelector17;
  }
  public static void StdSelectorMultiply(VSymbol aSymbol) {
    VmBase.specialSelector17 = aSymbol;
  }
  public static VSymbol StdSelectorNe() {
    return VmBase.specialSelector18;
  }
  public static void StdSelectorNe(VSymbol aSymbol) {
    VmBase.specialSelector18 = aSymbol;
  }
  public static VSymbol StdSelectorPerform() {
    return VmBase.specialSelector19;
  }
  public static void StdSelectorPerform(VSymbol aSymbol) {
    VmBase.specialSelector19 = aSymbol;
  }
  public static VSymbol StdSelectorPerformArg() {
    return VmBase.specialSelector20;
  }
  public static void StdSelectorPerformArg(VSymbol aSymbol) {
    VmBase.specialSelector20 = aSymbol;
  }
  public static VSymbol StdSelectorPerformWithArguments() {
    return VmBase.specialSelector21;
    }
  public static void StdSelectorPerformWithArguments(VSymbol aSymbol) {
    VmBase.specialSelector21 = aSymbol;
  }
  public static VSymbol StdSelectorSubtract() {
    return VmBase.specialSelector22;
  }
  public static void StdSelectorSubtract(VSymbol aSymbol) {
    VmBase.specialSelector22 = aSymbol;
  }
  public static VSymbol StdSelectorValue() {
    return VmBase.specialSelector23;
  }
  public static void StdSelectorValue(VSymbol aSymbol) {
    VmBase.specialSelector23 = aSymbol;
  }
  public static VSymbol StdSelectorValueArg() {
    return VmBase.specialSelector24;
  }
  public static void StdSelectorValueArg(VSymbol aSymbol) {
    VmBase.specialSelector24 = aSymbol;
  }
  public static VSymbol StdSelectorValueWithArguments() {
    return VmBase.specialSelector25;
    }
  public static void StdSelectorValueWithArguments(VSymbol aSymbol) {
    VmBase.specialSelector25 = aSymbol;
  }
  public static VSymbol SubclassSelector() {
    return VmBase.reservedSymbol1;
  }
  public static void SubclassSelector(VSymbol aSymbol) {
    VmBase.reservedSymbol1 = aSymbol;
  }
  public static VSymbol SubclassSelectorMapped() {
    return VmBase.reservedSymbol2;
  }
  public static void SubclassSelectorMapped(VSymbol aSymbol) {
    VmBase.reservedSymbol2 = aSymbol;
  }
  public static Hashtable SystemDictionary() {
    return VmBase.systemDictionary;
  }
  public static VOop TrueObject() {
    return(VmBase.trueObject);
  }
  public static VOop TwoObject() {
    return VmBase.specialObject3;
  }
  public static VClass UndefinedClass() {
    return VmBase.undefinedObjectClass;
  }
  /// <summary>
  /// Joins four fields of the base type into "a b (c) d", with single spaces and parentheses around
  /// the third.
  /// </summary>
  public static string getVmName() {
    return z_bo_z.z_gh_z + " " + 
           z_bo_z.z_gi_z + " (" + 
           z_bo_z.z_gj_z + ") " + 
           z_bo_z.z_gk_z;
  }
  public static VOop ZeroObject() {
    return(VmBase.specialObject4);
    }

} // Vm

} // namespace Kernel
