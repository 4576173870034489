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
  public static string z_ff_z = "Dalsavo.im";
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
    z_c_z.z_fh_z(assemblyName);
  }
  public static ArrayList AllInstances(VClass aClass) {
    return(z_c_z.z_fi_z(aClass));
  }
  public static VClass ArrayClass() {
    return(z_c_z.z_bi_z);
  }
  public static VClass CharClass() {
    return(z_c_z.z_fj_z);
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
    z_a_z.z_fk_z(requestor,text);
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
  /// Returns true only when no exception message is recorded. The message is read after evaluation,
  /// so a message left over from an earlier failure can make this call report an error too.
  /// </summary>
  public static bool Eval(string expr, ref Object retval, ref string errorMsg) {
    retval = z_a_z.z_b_z(null,expr).AsObject();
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
    return(z_c_z.z_q_z);
  }
  public static VClass FindClass(string name) {
    return(z_c_z.z_d_z(name));
  }
  public static MethodBase FindMethod(Object[] args) {
    return(z_c_z.z_fl_z(args));
  }
  public static Object FindObject(Object key) {
    return(z_c_z.z_aj_z(key));
  }
  public static Type FindType(string className) {
    return(z_c_z.z_ah_z(className));
  }
  public static int GetObjectCount() {
    return(z_c_z.z_fm_z());
  }
  public static string GetStartupString() {
    return(z_c_z.z_fn_z());
  }
  public static void HaltCurrentProcess() {
    z_a_z.z_fo_z();
  }
  public static VClass HandlerClass() {
    return(z_c_z.z_bt_z);
  }
  /// <summary>
  /// Order matters here: the first call runs before the image and script are loaded, and the
  /// startup string is evaluated only after loading.
  /// </summary>
  public static void z_fp_z(string imageName,string scriptName) {
    z_c_z.z_fq_z();
    z_a_z.z_fr_z(imageName,scriptName);
    Eval(z_c_z.z_fn_z());
    }
  public static bool InstanceTracingEnabled() {
    return(z_c_z.InstanceTracingEnabled);
  }
  /// <summary>
  /// Overloaded with the getter above; this form writes the shared tracing flag.
  /// </summary>
  public static void InstanceTracingEnabled(bool aBool) {
    z_c_z.InstanceTracingEnabled = aBool;
  }
  public static VSymbol InternSymbol(string str) {
    return(z_c_z.z_g_z(str));
  }
  public static Hashtable MethodImplementors(VSymbol methodName) {
    return(z_c_z.z_fs_z(methodName));
  }
  public static Hashtable MethodSenders(VSymbol methodName) {
    return(z_c_z.z_ft_z(methodName));
  }
  public static VOop MinusOneObject() {
    return(z_c_z.z_eb_z);
  }
  public static VOop NilObject() {
    return(z_c_z.z_ae_z);
  }
  public static VOop OneObject() {
    return(z_c_z.z_ed_z);
  }
  public static VClass ParseSubclass(VBehavior currentClass, string text) {
    return(defaultCompiler.ParseSubclass(currentClass,text));
  }
  public static Object ParseTest(string text) {
    VCompiledMethod method = basicCompiler.CompileMethod(text);
    Object retVal = z_a_z.z_fu_z(method);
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
  /// Only the message is kept; the process and the exception object are dropped. Eval reads this
  /// field as its error report.
  /// </summary>
  public static void RaiseProcessException(VProcess process,Exception e) {
    Vm.lastExceptionMessage = e.Message;
  }
  public static void RemoveStartupAssembly(string assemblyName){
    z_c_z.z_fv_z(assemblyName);
  }
  public static VClass Root() {
    return(z_c_z.z_fw_z());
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
    z_c_z.z_fy_z = DateTime.Now;    
    z_bh_z imageWriter = new z_bh_z();
    int objectCount = imageWriter.SaveImage();
    Console.WriteLine("image saved "+z_c_z.z_fy_z);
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
  public static void z_gz_z(IProcessIdle processIdle) {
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
    z_c_z.z_ga_z(startupString);
  }
  public static VClass StringClass() {
    return(z_c_z.z_gb_z);
  }
  /// <summary>
  /// Each standard selector has a getter and a setter overload. The setters replace the shared
  /// symbol for all later lookups, so callers should pass interned symbols from InternSymbol.
  /// </summary>
  public static VSymbol StdSelectorAdd() {
    return(z_c_z.z_ef_z);
  }
  public static void StdSelectorAdd(VSymbol aSymbol) {
    z_c_z.z_ef_z = aSymbol;
  }
  public static VSymbol StdSelectorAt() {
    return(z_c_z.z_et_z);
  }
  public static void StdSelectorAt(VSymbol aSymbol) {
    z_c_z.z_et_z = aSymbol;
  }
  public static VSymbol StdSelectorAtPut() {
    return z_c_z.z_eu_z;
  }
  public static void StdSelectorAtPut(VSymbol aSymbol) {
    z_c_z.z_eu_z = aSymbol;
  }
  public static VSymbol StdSelectorBitAnd() {
    return z_c_z.z_er_z;
  }
  public static void StdSelectorBitAnd(VSymbol aSymbol) {
    z_c_z.z_er_z = aSymbol;
  }
  public static VSymbol StdSelectorBitOr() {
    return z_c_z.z_es_z;
  }
  public static void StdSelectorBitOr(VSymbol aSymbol) {
    z_c_z.z_es_z = aSymbol;
  }
  public static VSymbol StdSelectorBlockCopy() {
    return z_c_z.z_gc_z;
  }
  public static void StdSelectorBlockCopy(VSymbol aSymbol) {
    z_c_z.z_gc_z = aSymbol;
  }
  public static VSymbol StdSelectorClass() {
    return z_c_z.z_gd_z;
  }
  public static void StdSelectorClass(VSymbol aSymbol) {
    z_c_z.z_gd_z = aSymbol;
  }
  public static VSymbol StdSelectorDivide() {
    return z_c_z.z_eo_z;
  }
  public static void StdSelectorDivide(VSymbol aSymbol) {
    z_c_z.z_eo_z = aSymbol;
  }
  public static VSymbol StdSelectorDivideInt() {
    return z_c_z.z_eq_z;
  }
  public static void StdSelectorDivideInt(VSymbol aSymbol) {
    z_c_z.z_eq_z = aSymbol;
  }
  public static VSymbol StdSelectorEq() {
    return z_c_z.z_el_z;
  }
  public static void StdSelectorEq(VSymbol aSymbol) {
    z_c_z.z_el_z = aSymbol;
  }
  public static VSymbol StdSelectorEquals() {
    return z_c_z.z_ge_z;
  }
  public static void StdSelectorEquals(VSymbol aSymbol) {
    z_c_z.z_ge_z = aSymbol;
  }
  public static VSymbol StdSelectorGe() {
    return z_c_z.z_ek_z;
  }
  public static void StdSelectorGe(VSymbol aSymbol) {
    z_c_z.z_ek_z = aSymbol;
  }
  public static VSymbol StdSelectorGt() {
    return z_c_z.z_ei_z;
  }
  public static void StdSelectorGt(VSymbol aSymbol) {
    z_c_z.z_ei_z = aSymbol;
  }
  public static VSymbol StdSelectorLe() {
    return z_c_z.z_ej_z;
  }
  public static void StdSelectorLe(VSymbol aSymbol) {
    z_c_z.z_ej_z = aSymbol;
  }
  public static VSymbol StdSelectorLt() {
    return z_c_z.z_eh_z;
  }
  public static void StdSelectorLt(VSymbol aSymbol) {
    z_c_z.z_eh_z = aSymbol;
  }
  public static VSymbol StdSelectorMod() {
    return z_c_z.z_ep_z;
  }
  public static void StdSelectorMod(VSymbol aSymbol) {
    z_c_z.z_ep_z = aSymbol;
  }
  public static VSymbol StdSelectorMultiply() {
    return z_c_z.z_en_z;
  }
  public static void StdSelectorMultiply(VSymbol aSymbol) {
    z_c_z.z_en_z = aSymbol;
  }
  public static VSymbol StdSelectorNe() {
    return z_c_z.z_em_z;
  }
  public static void StdSelectorNe(VSymbol aSymbol) {
    z_c_z.z_em_z = aSymbol;
  }
  public static VSymbol StdSelectorPerform() {
    return z_c_z.z_ex_z;
  }
  public static void StdSelectorPerform(VSymbol aSymbol) {
    z_c_z.z_ex_z = aSymbol;
  }
  public static VSymbol StdSelectorPerformArg() {
    return z_c_z.z_ey_z;
  }
  public static void StdSelectorPerformArg(VSymbol aSymbol) {
    z_c_z.z_ey_z = aSymbol;
  }
  public static VSymbol StdSelectorPerformWithArguments() {
    return z_c_z.z_fz_z;
    }
  public static void StdSelectorPerformWithArguments(VSymbol aSymbol) {
    z_c_z.z_fz_z = aSymbol;
  }
  public static VSymbol StdSelectorSubtract() {
    return z_c_z.z_eg_z;
  }
  public static void StdSelectorSubtract(VSymbol aSymbol) {
    z_c_z.z_eg_z = aSymbol;
  }
  public static VSymbol StdSelectorValue() {
    return z_c_z.z_dh_z;
  }
  public static void StdSelectorValue(VSymbol aSymbol) {
    z_c_z.z_dh_z = aSymbol;
  }
  public static VSymbol StdSelectorValueArg() {
    return z_c_z.z_ev_z;
  }
  public static void StdSelectorValueArg(VSymbol aSymbol) {
    z_c_z.z_ev_z = aSymbol;
  }
  public static VSymbol StdSelectorValueWithArguments() {
    return z_c_z.z_ew_z;
    }
  public static void StdSelectorValueWithArguments(VSymbol aSymbol) {
    z_c_z.z_ew_z = aSymbol;
  }
  public static VSymbol SubclassSelector() {
    return z_c_z.z_al_z;
  }
  public static void SubclassSelector(VSymbol aSymbol) {
    z_c_z.z_al_z = aSymbol;
  }
  public static VSymbol SubclassSelectorMapped() {
    return z_c_z.z_am_z;
  }
  public static void SubclassSelectorMapped(VSymbol aSymbol) {
    z_c_z.z_am_z = aSymbol;
  }
  public static Hashtable SystemDictionary() {
    return z_c_z.z_gf_z;
  }
  public static VOop TrueObject() {
    return(z_c_z.z_p_z);
  }
  public static VOop TwoObject() {
    return z_c_z.z_ee_z;
  }
  public static VClass UndefinedClass() {
    return z_c_z.z_gg_z;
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
    return(z_c_z.z_ec_z);
    }

} // Vm

} // namespace Kernel
