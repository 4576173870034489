/*
 * VmBase keeps the interpreter's process-wide state in statics: the global dictionary keyed by
 * interned symbols, the symbol table, the CLR-type-to-class map, cached kernel classes and
 * constants, reflected big-integer methods, and a weak table of tracked objects. VOop is the root
 * of script objects. Its constructor registers each non-number instance in that table, and its
 * virtual arithmetic, conversion and indexing members throw VmException unless a subclass
 * overrides them. NewVOop wraps plain CLR values, consulting the class map filled by MapType and
 * the big-integer type set by InitBigInteger. VHandler and VHandlerVm expose a script block as a
 * CLR delegate that passes the block to ProcessScheduler when an event fires. Serializing a VmBase
 * that is not a VOop saves the global dictionary, class map and startup settings, while a VOop
 * saves only its class.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters;

namespace Kernel
{
   /// <summary>
   /// Every field here is static, so all VmBase-derived objects share one set of globals. Instances
   /// matter only for serialization, where GetObjectData and the serialization constructor move
   /// that static state out and back in.
   /// </summary>
   public class VmBase : z_bo_z, System.Runtime.Serialization.ISerializable
    {
		protected static object[] args0 = new object[]{};
		protected static object[] args1 = new object[]{
		null};
		protected static object[] args2 = new object[]{
		null,null};
		protected static object[] args3 = new object[]{
		null,null,null};
		protected static object[] args4 = new object[]{
		null,null,null,null};
		protected static object[] args5 = new object[]{
		null,null,null,null,null};
		protected static object[] args6 = new object[]{
		null,null,null,null,null,null};
		protected static object[] args7 = new object[]{
		null,null,null,null,null,null,null};
		/// <summary>
		/// Maps an exact CLR Type to the script class used to wrap its values. MappedClassOf looks
		/// up obj.GetType() directly, so a subclass of a mapped type is not matched. The map is
		/// saved with the image.
		/// </summary>
		internal static System.Collections.Specialized.HybridDictionary classMap = new System.Collections.Specialized.HybridDictionary();
		internal static System.DateTime dateSaved;
		internal static System.Collections.ArrayList startupAssemblies = new System.Collections.ArrayList();
		internal static System.String startupString = "";
		/// <summary>
		/// Maps a string to its VSymbol and is filled by Intern, so equal strings yield one symbol
		/// object. It is not among the serialized values.
		/// </summary>
		internal static System.Collections.Hashtable symbolTable = new System.Collections.Hashtable();
		/// <summary>
		/// Holds globals, classes among them, keyed by VSymbol. PutGlobal, DefineGlobal and
		/// RegisterKernelClass write it, and it is saved with the image.
		/// </summary>
		internal static System.Collections.Hashtable systemDictionary = new System.Collections.Hashtable();
		internal static Dalsavo.VSymbol subclassSelector;
		internal static Dalsavo.VSymbol subclassSelectorMapped;
		/// <summary>
		/// These class caches are filled by RegisterKernelClass when a class is registered under
		/// the matching name, and they stay null until then.
		/// </summary>
		internal static Dalsavo.VClass arrayClass;
		internal static Dalsavo.VClass behaviorClass;
		internal static Dalsavo.VClass bigIntegerClass;
		internal static Dalsavo.VClass blockContextClass;
		internal static Dalsavo.VClass classClass;
		internal static Dalsavo.VClass charClass;
		internal static Dalsavo.VClass compiledMethodClass;
		internal static Dalsavo.VClass decimalClass;
		public static Dalsavo.VClass handlerClass;
		public static Dalsavo.VClass handlerVmClass;
		internal static Dalsavo.VClass integerClass;
		internal static Dalsavo.VClass keyedVariableClass;
		internal static Dalsavo.VClass messageClass;
		internal static Dalsavo.VClass metaClassClass;
		internal static Dalsavo.VClass methodContextClass;
		internal static Dalsavo.VClass stringClass;
		internal static Dalsavo.VClass symbolClass;
		internal static Dalsavo.VClass undefinedObjectClass;
		internal static Dalsavo.VClass unmappedObjectClass;
		/// <summary>
		/// NewVOop returns nilObject for null and trueObject or falseObject for bool, so these must
		/// be set before such values are wrapped.
		/// </summary>
		internal static Dalsavo.VOop falseObject = null;
		internal static Dalsavo.VOop minusOneObject = null;
		public static Dalsavo.VOop nilObject = null;
		internal static Dalsavo.VOop oneObject = null;
		internal static Dalsavo.VOop trueObject = null;
		internal static Dalsavo.VOop twoObject = null;
		internal static Dalsavo.VOop zeroObject = null;
		/// <summary>
		/// Set only when InitBigInteger finds an assembly named BigInteger. While it is null,
		/// NewVOop never creates a VBigInteger.
		/// </summary>
		internal static Type bigIntegerType = null;
		/// <summary>
		/// Reflection handles into the big-integer type, found by InitBigInteger. Each one stays
		/// null if its method was not found.
		/// </summary>
		internal static MethodBase bigIntAdd = null;
		internal static MethodBase bigIntSub = null;
		internal static MethodBase bigIntMul = null;
		internal static MethodBase bigIntDiv = null;
		internal static MethodBase bigIntBitAnd = null;
		internal static MethodBase bigIntBitOr = null;
		internal static MethodBase bigIntGe = null;
		internal static MethodBase bigIntGt = null;
		internal static MethodBase bigIntEq = null;
		internal static MethodBase bigIntLe = null;
		internal static MethodBase bigIntLt = null;
		internal static MethodBase bigIntMod = null;
		internal static MethodBase bigIntIntValue = null;
		internal static MethodBase bigIntInc = null;
		internal static MethodBase bigIntNegate = null;
		internal static MethodBase bigIntIsZero = null;
		/// <summary>
		/// TrackInstance checks this first. It is changed only through InstanceTracingEnabled,
		/// which also empties the table.
		/// </summary>
		private static bool instanceTracing = true;

		internal static Dalsavo.VSymbol stdSelectorAdd;
		internal static Dalsavo.VSymbol stdSelectorAt;
		internal static Dalsavo.VSymbol stdSelectorAtPut;
		internal static Dalsavo.VSymbol stdSelectorBitAnd;
		internal static Dalsavo.VSymbol stdSelectorBitOr;
		internal static Dalsavo.VSymbol stdSelectorBlockCopy;
		internal static Dalsavo.VSymbol stdSelectorClass;
		internal static Dalsavo.VSymbol stdSelectorDivide;
		internal static Dalsavo.VSymbol stdSelectorDivideInt;
		internal static Dalsavo.VSymbol stdSelectorEq;
		internal static Dalsavo.VSymbol stdSelectorEquals;
		internal static Dalsavo.VSymbol stdSelectorGe;
		internal static Dalsavo.VSymbol stdSelectorGt;
		internal static Dalsavo.VSymbol stdSelectorLe;
		internal static Dalsavo.VSymbol stdSelectorLt;
		internal static Dalsavo.VSymbol stdSelectorMod;
		internal static Dalsavo.VSymbol stdSelectorMultiply;
		internal static Dalsavo.VSymbol stdSelectorNe;
		internal static Dalsavo.VSymbol stdSelectorPerform;
		internal static Dalsavo.VSymbol stdSelectorPerformArg;
		internal static Dalsavo.VSymbol stdSelectorPerformWithArguments;
		internal static Dalsavo.VSymbol stdSelectorSubtract;
		internal static Dalsavo.VSymbol stdSelectorValue;
		internal static Dalsavo.VSymbol stdSelectorValueArg;
		internal static Dalsavo.VSymbol stdSelectorValueWithArguments;
		/// <summary>
		/// Interned by the static constructor: Intern creates a tracked VSymbol, so it must run
		/// after ResetInstances has built instanceRefs, which no field initializer may precede.
		/// </summary>
		internal static Dalsavo.VSymbol doesNotUnderstandSymbol;

		/// <summary>
		/// Slots below instanceTop hold entries added since the last compaction, and slots from
		/// instanceTop upward are free. instanceTop is the next slot to fill, and instanceCount is
		/// the number of live entries found by the last compaction.
		/// </summary>
		protected static WeakReference[] instanceRefs;
		protected static int instanceCount;
		protected static int instanceTop;

		/// <summary>
		/// Runs after all field initializers, so instanceRefs starts as an empty array. The first
		/// TrackInstance, that of the doesNotUnderstand: symbol, then compacts and grows it.
		/// </summary>
		static VmBase()
		{
			ResetInstances();
			doesNotUnderstandSymbol = Intern("doesNotUnderstand:");
		}

		protected VmBase()
		{
		}

		protected VmBase(SerializationInfo info, StreamingContext context)
		{
			// Runs whenever a VmBase instance is deserialized and overwrites the process-wide
			// globals, so loading replaces the current dictionary and class map. The VOop
			// serialization constructor chains to the parameterless constructor, so script objects
			// do not trigger this.
			classMap = (System.Collections.Specialized.HybridDictionary)info.GetValue("classMap", typeof(System.Collections.Specialized.HybridDictionary));
			dateSaved = info.GetDateTime("dateSaved");
			startupAssemblies = (System.Collections.ArrayList)info.GetValue("startupAssemblies", typeof(System.Collections.ArrayList));
			startupString = info.GetString("startupString");
			systemDictionary = (System.Collections.Hashtable)info.GetValue("systemDictionary", typeof(System.Collections.Hashtable));
		}

		/// <summary>
		/// Number objects are skipped and never counted. When every slot is used, the table is
		/// compacted, which forces a garbage collection and may grow the array, before the new
		/// entry takes slot instanceTop.
		/// </summary>
		protected static void TrackInstance(Dalsavo.VOop obj)
		{
			if (!instanceTracing) return;
			if (obj.IsNumber()) return;

			instanceCount++;
			if (instanceTop >= instanceRefs.Length)
				CompactInstances();
			// CompactInstances always leaves a free slot here: either fewer than half the slots
			// are live, or the array has grown by a block.
			instanceRefs[instanceTop++].Target = obj;
		}
		
		internal static void AddStartupAssembly(System.String assemblyName)
		{
			// The name is recorded so that LoadStartupAssemblies can load it again after an image
			// is restored, and duplicates are not filtered. LoadWithPartialName answers null when
			// nothing matches, and that result is ignored, so the name stays listed even if no
			// assembly loads.
			startupAssemblies.Add(assemblyName);
			System.Reflection.Assembly.LoadWithPartialName(assemblyName);
		}

		internal static System.Collections.ArrayList AllInstancesOf(Dalsavo.VClass aClass)
		{
			// Compacting first forces a collection, so dead objects drop out. The match uses the
			// exact class object, so instances of subclasses are left out. Target is re-read into
			// o and null-checked because the object can be collected between IsAlive and the read.
			CompactInstances();
			System.Collections.ArrayList obs = new System.Collections.ArrayList();
			Dalsavo.VOop o;
			for (int n = 0; n < instanceRefs.Length; n++)
			{
				if (instanceRefs[n].IsAlive)
				{
					if ((o=(Dalsavo.VOop)instanceRefs[n].Target) != null
						&& o.GetClass() == aClass)
						obs.Add(o);
				}
			}
			return obs;
		}

		protected static void CompactInstances()
		{
			// Collecting first makes entries for unreachable objects read as null, so they are
			// skipped. Live targets move down in order, and the i > instanceTop test avoids
			// copying a slot onto itself. Example: live targets in slots 0, 2 and 5 of 8 end up in
			// slots 0, 1 and 2 with instanceTop 3. Slots 3 to 7 are then cleared, and since 3 <
			// 8/2 the array does not grow.
			System.GC.Collect();
			instanceCount = 0;
			instanceTop = 0;
			int i;
			for (i = 0; i < instanceRefs.Length; i++)
			{
				if (instanceRefs[i].Target == null)
					continue;
				if (instanceRefs[i].IsAlive)
				{
					instanceCount++;
					if (i > instanceTop)
						instanceRefs[instanceTop].Target = instanceRefs[i].Target;
					instanceTop++;
				}
			}

			// Clearing the tail drops the copies left behind by moved entries, so a later scan
			// does not see the same object twice.
			for (i = instanceTop; i < instanceRefs.Length; i++)
				instanceRefs[i].Target = null;

			// From an empty array, 0 >= 0 holds, so the very first track grows the array to one
			// block of InstanceBlockSize slots.
			if (instanceTop >= (instanceRefs.Length/2))
				GrowInstances();
		}
		
		internal static void DefineGlobal(System.String name, Dalsavo.VObject anObject)
		{
			// The name is interned, so DefineGlobal("X", c) writes the same entry as
			// PutGlobal(Intern("X"), c). An existing value is replaced.
			systemDictionary[Intern(name)] = anObject;
		}

		/// <summary>
		/// Rounds the new length to the next whole block: a length L becomes (L / InstanceBlockSize + 1) *
		/// InstanceBlockSize. When L is already a multiple, this adds exactly one block. Old WeakReference
		/// objects are reused and only the new tail slots get fresh ones.
		/// </summary>
		protected static void GrowInstances()
		{
			int i;
			int blockCount = instanceRefs.Length/InstanceBlockSize;
			WeakReference[] oldRefs = instanceRefs;
			instanceRefs = new WeakReference[(blockCount + 1) * InstanceBlockSize];
			for (i = 0; i < oldRefs.Length; i++)
				instanceRefs[i] = oldRefs[i];
			for (i = oldRefs.Length; i < instanceRefs.Length; i++)
				instanceRefs[i] = new WeakReference(null);
		}

		internal static Dalsavo.VClass ClassNamed(System.String name)
		{
			// Answers null both when no global has that name and when the global is not a VClass.
			object obj = GetGlobal(Intern(name));
			if (obj != null && obj is Dalsavo.VClass)
				return (Dalsavo.VClass)obj;
			return null;
		}

		/// <summary>
		/// Layout: an optional leading Assembly, then the type name, the member name, then one type
		/// name per parameter. For example, {"Dalsavo.BigInteger", "Add", "System.Object"} looks up
		/// Add(object) on Dalsavo.BigInteger. The name ".ctor" selects a constructor. It returns null
		/// when the type is not found, or when a parameter type is not found and is passed as null.
		/// </summary>
		internal static MethodBase FindMethod(object[] args)
		{
			System.Reflection.Assembly anAssembly = null;
			int firstParamIndex = 0;
			if (args[0] is System.Reflection.Assembly)
			{
				anAssembly = (System.Reflection.Assembly)args[0];
				firstParamIndex = 3;
			}
			else
				firstParamIndex = 2;
			// firstParamIndex is the index of the first parameter type name: 3 when an Assembly leads,
			// otherwise 2.
			string typeName = args[firstParamIndex-2].ToString();
			string aSelector = args[firstParamIndex-1].ToString();
			Type aType = FindType(anAssembly, typeName);
			if (aType == null)
				return null;
			// One slot per trailing parameter type name. With no trailing names the array is
			// empty, which selects a parameterless member.
			Type[] types = new Type[args.Length - firstParamIndex];
			for (int i = firstParamIndex; i < args.Length; i++)
				types[i-firstParamIndex] = FindType(anAssembly, args[i].ToString());
			MethodBase method;
			// GetConstructor and GetMethod with a Type array consider public members whose
			// parameter list matches exactly.
			if (aSelector == ".ctor")
				method = aType.GetConstructor(types);
			else
				method = aType.GetMethod(aSelector, types);
			return method;
		}

		internal static object GetGlobal(object key)
		{
			// The Hashtable indexer answers null for a missing key, so an absent global and one
			// stored as null look the same.
			return systemDictionary[key];
		}

		internal static Type FindType(string className)
		{
			return FindType(null, className);
		}

		internal static Type FindType(Assembly assembly, string className)
		{
			Type type = null;

			if (assembly != null)
				type = assembly.GetType(className);
			else
			{
				// Searches assemblies already loaded in the current AppDomain, in the order
				// GetAssemblies returns them, and keeps the first match. Nothing is loaded here,
				// so a type whose assembly is not yet loaded is not found, and the name must
				// include its namespace.
				foreach (System.Reflection.Assembly anAssembly in System.AppDomain.CurrentDomain.GetAssemblies())
                {
                    if ((type = anAssembly.GetType(className)) != null)
                    {
                        break;
                    }
                }
			}
			return type;
		}

		protected static Dalsavo.VClass MappedClassOf(object obj)
		{
			// HybridDictionary answers null for an unknown key, which NewVOop treats as an
			// unmapped type.
			return ((Dalsavo.VClass)classMap[obj.GetType()]);
		}

		internal static int CountInstances()
		{
			// Forces a full garbage collection on every call. The count covers only non-number
			// objects tracked since the table was last reset.
			CompactInstances();
			return instanceCount;
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These keys must match the ones the serialization constructor reads. VOop overrides
			// this method without calling it, so only instances outside the VOop hierarchy carry
			// the globals.
			info.AddValue("classMap", classMap, typeof(System.Collections.Specialized.HybridDictionary));
			info.AddValue("dateSaved", dateSaved);
			info.AddValue("startupAssemblies", startupAssemblies, typeof(System.Collections.ArrayList));
			info.AddValue("startupString", startupString);
			info.AddValue("systemDictionary", systemDictionary, typeof(System.Collections.Hashtable));
		}
		
		internal static System.String GetStartupString()
		{
			return startupString;
		}
		
		internal static void InitBigInteger()
		{
			// Each array follows the FindMethod layout without an assembly: type name, member
			// name, then parameter type names. A size of 2+1 means one parameter of type
			// System.Object, and 0+2 means no parameters.
			object[] bigint_add = new object[2+1] {"Dalsavo.BigInteger", "Add", "System.Object" };
			object[] bigint_sub = new object[2+1] {"Dalsavo.BigInteger", "Sub", "System.Object" };
			object[] bigint_mul = new object[2+1] {"Dalsavo.BigInteger", "Mul", "System.Object" };
			object[] bigint_div = new object[2+1] {"Dalsavo.BigInteger", "Div", "System.Object" };
			object[] bigint_and = new object[2+1] {"Dalsavo.BigInteger", "BitAnd", "System.Object" };
			object[] bigint_or = new object[2+1] {"Dalsavo.BigInteger", "BitOr", "System.Object" };
			object[] bigint_ge = new object[2+1] {"Dalsavo.BigInteger", "Ge", "System.Object" };
			object[] bigint_gt = new object[2+1] {"Dalsavo.BigInteger", "Gt", "System.Object" };
			object[] bigint_eq = new object[2+1] {"Dalsavo.BigInteger", "Eq", "System.Object" };
			object[] bigint_lt = new object[2+1] {"Dalsavo.BigInteger", "Lt", "System.Object" };
			object[] bigint_le = new object[2+1] {"Dalsavo.BigInteger", "Le", "System.Object" };
			object[] bigint_mod = new object[2+1] {"Dalsavo.BigInteger", "Mod", "System.Object" };
			object[] bigint_int = new object[0+2] {"Dalsavo.BigInteger", "IntValue" };
			object[] bigint_inc = new object[0+2] {"Dalsavo.BigInteger", "Inc" };
			object[] bigint_negate = new object[0+2] {"Dalsavo.BigInteger", "Negate" };
			object[] bigint_is_zero = new object[0+2] {"Dalsavo.BigInteger", "IsZero" };
			// This only checks that an assembly named BigInteger loads. The type and methods are
			// then found by scanning all loaded assemblies, and any method not found leaves its
			// handle null.
			Assembly assy = Assembly.LoadWithPartialName("BigInteger");
            if (assy != null)
            {
                bigIntegerType = FindType("Dalsavo.BigInteger");
                bigIntAdd = FindMethod(bigint_add);
                bigIntSub = FindMethod(bigint_sub);
                bigIntMul = FindMethod(bigint_mul);
                bigIntDiv = FindMethod(bigint_div);
                bigIntBitAnd = FindMethod(bigint_and);
                bigIntBitOr = FindMethod(bigint_or);
                bigIntGe = FindMethod(bigint_ge);
                bigIntGt = FindMethod(bigint_gt);
                bigIntEq = FindMethod(bigint_eq);
                bigIntLe = FindMethod(bigint_le);
                bigIntLt = FindMethod(bigint_lt);
                bigIntMod = FindMethod(bigint_mod);
                bigIntIntValue = FindMethod(bigint_int);
                bigIntInc = FindMethod(bigint_inc);
                bigIntNegate = FindMethod(bigint_negate);
                bigIntIsZero = FindMethod(bigint_is_zero);
            }
		}

		private static void ResetInstances()
		{
			// Everything tracked so far is forgotten, live entries as well as dead ones.
			instanceRefs = new WeakReference[0] ;
			instanceCount = 0;
			instanceTop = 0;
		}

		internal static bool InstanceTracingEnabled
		{
			get
			{
				return instanceTracing;
			}
			set
			{
				// The table is emptied on every set, even to the same value. Counts after enabling
				// therefore cover only objects created afterwards, and objects created while
				// tracing was off are never added.
				ResetInstances();
				instanceTracing = value;
			}
		}

		internal static Dalsavo.VSymbol Intern(System.String str)
		{
			Dalsavo.VSymbol sym;
			// Lookup uses case-sensitive string equality. A miss creates, stores and returns a new
			// symbol, so equal strings always return the same object.
			if ((sym = ((Dalsavo.VSymbol)symbolTable[str])) != null)
				return sym;
			sym = new Dalsavo.VSymbol(str);
			symbolTable[str] = sym;
			return sym;
		}

		internal static void LoadStartupAssemblies()
		{
			// Called to reload names kept in the restored list. An assembly that fails to load is
			// ignored.
			foreach (System.String anAssembly in startupAssemblies)
			{
				System.Reflection.Assembly.LoadWithPartialName(anAssembly);
			}
		}

		internal static System.Collections.Hashtable FindImplementors(Dalsavo.VSymbol methodName)
		{
			System.Collections.Hashtable dict = new System.Collections.Hashtable();
			// Walks the class tree from RootClass through GetSubclasses, checking each class and
			// its metaclass. Keys are the class's printed name and values the method source, so
			// two classes that print the same keep only the later entry.
			FindImplementors(RootClass(), methodName, dict);
			return dict;
		}

		private static void FindImplementors(Dalsavo.VClass aClass, Dalsavo.VSymbol methodName, System.Collections.Hashtable dict)
		{
			Dalsavo.VCompiledMethod compmeth;
			if ((compmeth = aClass.LookupSelectorLocally(methodName)) != null)
				dict[aClass.ToString()] = compmeth.Text();
			// The class of a class is checked as well, so class-side methods appear under the
			// metaclass's printed name.
			if ((compmeth = aClass.GetClass().LookupSelectorLocally(methodName)) != null)
				dict[aClass.GetClass().ToString()] = compmeth.Text();

			foreach (Dalsavo.VClass subclass in aClass.GetSubclasses())
				FindImplementors(subclass, methodName, dict);
		}

		internal static System.Collections.Hashtable FindSenders(Dalsavo.VSymbol methodName)
		{
			System.Collections.Hashtable dict = new System.Collections.Hashtable();
			FindSenders(RootClass(), methodName, dict);
			return dict;
		}

		private static void FindSenders(Dalsavo.VClass aClass, Dalsavo.VSymbol methodName, System.Collections.Hashtable dict)
		{
			Dalsavo.VCompiledMethod compmeth;
			// Each selector of this class that SendersOf reports is stored under "Class>>selector"
			// with its source, instance side first, then the metaclass, then the subclasses.
			// Example: if Foo>>bar sends #baz, FindSenders(#baz) holds the key "Foo>>bar" mapped
			// to bar's text.
			foreach (Dalsavo.VSymbol selector in aClass.SendersOf(methodName))
			{
				compmeth = aClass.LookupSelectorLocally(selector);
				if (compmeth != null)
					dict[aClass.ToString() + ">>" + selector.ToString()] = compmeth.Text();
			}
			foreach (Dalsavo.VSymbol selector in aClass.GetClass().SendersOf(methodName))
			{
				compmeth = aClass.GetClass().LookupSelectorLocally(selector);
				if (compmeth != null)
					dict[aClass.GetClass().ToString() + ">>" + selector.ToString()] = compmeth.Text();
			}
			foreach (Dalsavo.VClass subclass in aClass.GetSubclasses())
				FindSenders(subclass, methodName, dict);
		}

		internal static void RemoveStartupAssembly(System.String assemblyName)
		{
			// Removes only the first entry equal to the name, using ordinal comparison. An
			// assembly that is already loaded stays loaded.
			for (int i = 0; i < startupAssemblies.Count; i++)
			{
				if (startupAssemblies[i].ToString() == assemblyName)
				{
					startupAssemblies.RemoveAt(i);
					return;
				}
			}
		}

		internal static Dalsavo.VClass RootClass()
		{
			// The root is whatever global is stored under z_bo_z.RootClassName. The cast throws if
			// that global is not a VClass and yields null if it is absent.
			return (Dalsavo.VClass)GetGlobal(Intern(z_bo_z.RootClassName));
		}

		internal static void MapType(System.Type aType, Dalsavo.VClass aClass)
		{
			// Replaces any earlier mapping for the type. NewVOop then wraps values of exactly that
			// type as a VMappedObject of aClass.
			classMap[aType] = aClass;
		}

		protected static void PutGlobal(Dalsavo.VSymbol key, object anObject)
		{
			systemDictionary[key] = anObject;
		}

		internal static void RegisterKernelClass(string keyname, object anObject)
		{
			PutGlobal(Intern(keyname), anObject);
			// Every name is stored as a global, and only the names below also fill a cached field.
			// Matching is case-sensitive, and a non-VClass object under one of these names throws
			// InvalidCastException after the global has already been stored.
			switch (keyname) {
				case "Array": arrayClass = (Dalsavo.VClass)anObject; break;
				case "Behavior": behaviorClass = (Dalsavo.VClass)anObject; break;
				case "BigInteger": bigIntegerClass = (Dalsavo.VClass)anObject; break;
				case "BlockContext": blockContextClass = (Dalsavo.VClass)anObject; break;
				case "Char": charClass = (Dalsavo.VClass)anObject; break;
				case "Class": classClass = (Dalsavo.VClass)anObject; break;
				case "CompiledMethod": compiledMethodClass = (Dalsavo.VClass)anObject; break;
				case "Decimal": decimalClass = (Dalsavo.VClass)anObject; break;
				case "Handler": handlerClass = (Dalsavo.VClass)anObject; break;
				case "HandlerVm": handlerVmClass = (Dalsavo.VClass)anObject; break;
				case "Integer": integerClass = (Dalsavo.VClass)anObject; break;
				case "KeyedVariable": keyedVariableClass = (Dalsavo.VClass)anObject; break;
				case "Message": messageClass = (Dalsavo.VClass)anObject; break;
				case "MetaClass": metaClassClass = (Dalsavo.VClass)anObject; break;
				case "MethodContext": methodContextClass = (Dalsavo.VClass)anObject; break;
				case "String": stringClass = (Dalsavo.VClass)anObject; break;
				case "Symbol": symbolClass = (Dalsavo.VClass)anObject; break;
				case "UndefinedObject": undefinedObjectClass = (Dalsavo.VClass)anObject; break;
				case "UnMappedObject": unmappedObjectClass = (Dalsavo.VClass)anObject; break;
			}
		}

		internal static void SetStartupString(System.String startupString)
		{
			// The parameter hides the field, so the class name is needed to assign the static.
			VmBase.startupString = startupString;
		}

		public static bool CheckLicense(System.String license)
		{
			// The result is stored in z_bo_z.z_fx_z as well as returned.
			return z_bo_z.z_fx_z = ValidateLicense(license);
		}

		private static bool ValidateLicense(System.String cipher)
		{
			// The string is split by position: x is the five characters from index 2, and y runs
			// from index 7 up to the last two characters. For a 12-character string, x is
			// characters 2 to 6 and y is characters 7 to 9. Strings shorter than nine characters
			// make Substring throw, a nine-character string gives an empty y, and any non-digit
			// part makes int.Parse throw.
			string x = cipher.Substring(2, 5);
			string y = cipher.Substring(7, cipher.Length-9);
			int start = int.Parse(x) - z_bo_z.z_gt_z;
			// If start is zero, the integer division throws DivideByZeroException rather than
			// returning false.
			int num = (int.Parse(y) / (z_bo_z.z_gu_z * start));
			int remainder = num % 10;
			// Only the last decimal digit of the quotient is compared, against z_gx_z and z_hz_z.
			return (remainder == z_gx_z || remainder == z_hz_z);
		}
    }
}

namespace Dalsavo
{
	/// <summary>
	/// m_class holds the receiver's class. The defaults throw VmException naming the receiver for
	/// arithmetic, conversion and indexing, while Negate and Value answer the receiver.
	/// </summary>
	[Serializable()]
    public class VOop : Kernel.VmBase, System.Runtime.Serialization.ISerializable
    {
		/// <summary>
		/// GetObjectData writes any value that is not a VClass under the VMetaClass type, and the
		/// serialization constructor reads it back the same way.
		/// </summary>
		public VBehavior m_class;
		
		public VOop(VClass aClass)
		{

			// A null class falls back to nil's class, so an object made without a class behaves
			// like nil. Before nilObject exists, m_class stays null.
			if (aClass != null)
				m_class = aClass;
			else if (Kernel.VmBase.nilObject != null)
				m_class = ((Dalsavo.VClass)Kernel.VmBase.nilObject.GetClass());
			// Tracking happens in the base constructor, so IsNumber runs the most derived override
			// before that subclass's constructor body has run.
			Kernel.VmBase.TrackInstance(this);
		}

		protected VOop(SerializationInfo info, StreamingContext context)
		{
			Kernel.ImageLoader.Count(this);
			// The "classtyp" tag written by GetObjectData chooses the declared type under which
			// "class" is read back.
			string classtyp = info.GetString("classtyp");
			if (classtyp == "VClass")
				m_class = (VBehavior)info.GetValue("class", typeof(Dalsavo.VClass));
			else
				m_class = (VBehavior)info.GetValue("class", typeof(Dalsavo.VMetaClass));
			Kernel.VmBase.TrackInstance(this);
		}

		public virtual VOop Add(VOop aNumber)
		{
			throw new VmException(ToString() + " is not a number");
		}

		public virtual VBlockContext AsBlockContext() 
		{
			throw new VmException(ToString() + " is not a block context");
		}

		public virtual VClass AsClass() 
		{
			throw new VmException(ToString() + " is not a class");
		}

		public virtual VContext AsContext() 
		{
			throw new VmException(ToString() + " is not a context");
		}

		public virtual object AsObject() 
		{
			return this;
		}

		public virtual VSymbol AsSymbol() 
		{
			// The printed form is interned, so any two objects that print the same answer the same
			// symbol.
			return Kernel.VmBase.Intern(ToString());
		}

		public virtual object BigIntGet() 
		{
			throw new VmException(ToString() + " cannot ne converted to IBigInteger");
		}

		public virtual VOop BitAnd(VOop anInteger) 
		{
			throw new VmException(ToString() + " cannot ne converted to integer");
		}

		public virtual VOop BitOr(VOop anInteger) 
		{
			throw new VmException(ToString() + " cannot ne converted to integer");
		}

		public virtual decimal DecGet() 
		{
			throw new VmException(ToString() + " cannot ne converted to decimal");
		}

		public virtual VOop Div(VOop aNumber) 
		{
			throw new VmException(ToString() + " is not a number");
		}

		public virtual VOop DivInt(VOop aNumber) 
		{
			throw new VmException(ToString() + " is not a number");
		}

		public virtual VOop Eq(VOop aNumber) 
		{
			throw new VmException(ToString() + " is not a number");
		}

		public virtual VOop Ge(VOop aNumber) 
		{
			throw new VmException(ToString() + " is not a number");
		}

		public VBehavior GetClass() 
		{
			return m_class;
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			Kernel.ImageLoader.Count(this);
			// Any m_class that is not a VClass, including null, is tagged "VMetaClass".
			string classtyp = (m_class is Dalsavo.VClass ? "VClass" : "VMetaClass");
			info.AddValue("classtyp", classtyp);
			if (classtyp == "VClass")
				info.AddValue("class", m_class, typeof(Dalsavo.VClass));
			else
				info.AddValue("class", m_class, typeof(Dalsavo.VMetaClass));
		}

		public virtual VOop Gt(VOop aNumber) 
		{
			throw new VmException(ToString() + " is not a number");
		}

		public virtual VOop InstanceAt(int n) 
		{
			throw new VmException(ToString() + " is not an indexable object");
		}

		public virtual VOop InstanceAt(uint n) 
		{
			throw new VmException(ToString() + " is not an indexable object");
		}

		public virtual void InstanceAtPut(int n, VOop val) 
		{
			throw new VmException(ToString() + " is not an indexable object");
		}

		public virtual void InstanceAtPut(uint n, VOop val) 
		{
		}

		public virtual int IntGet() 
		{
			throw new VmException(ToString() + " cannot ne converted to integer");
		}

		/// <summary>
		/// Unlike the arithmetic defaults, Inc and IntSet do nothing on a receiver that does not
		/// override them.
		/// </summary>
		public virtual void Inc() 
		{
		}

		public virtual void IntSet(int val) 
		{
		}

		/// <summary>
		/// Compares with the cached Array class exactly, so subclasses of Array answer false.
		/// Before "Array" is registered, an object whose class is null answers true.
		/// </summary>
		public bool IsArray() 
		{
			return this.m_class == Kernel.VmBase.arrayClass;
		}
		
		public virtual bool IsBigInteger() 
		{
			return false;
		}

		public virtual bool IsBlock() 
		{
			return false;
		}

		public virtual bool IsDecimal() 
		{
			return false;
		}

		public virtual bool IsInteger() 
		{
			return false;
		}

		public virtual bool IsMinusOne() 
		{
			return false;
		}

		public virtual bool IsNumber() 
		{
			return false;
		}

		public virtual bool IsObject() 
		{
			return false;
		}

		public virtual bool IsSpecialWriteBinding() 
		{
			return false;
		}

		public virtual bool IsSymbol() 
		{
			return false;
		}

		public virtual bool IsVariableBinding() 
		{
			return false;
		}

		public virtual bool IsZero() 
		{
			return false;
		}

		public virtual VOop Le(VOop aNumber) 
		{
			throw new VmException(ToString() + " is not a number");
		}

		public virtual VOop Lt(VOop aNumber) 
		{
			throw new VmException(ToString() + " is not a number");
		}

		public virtual VOop Mod(VOop aNumber) 
		{
			throw new VmException(ToString() + " is not a number");
		}

		public virtual VOop Mul(VOop aNumber) 
		{
			throw new VmException(ToString() + " is not a number");
		}

		public virtual VOop Ne(VOop aNumber) 
		{
			throw new VmException(ToString() + " is not a number");
		}

		/// <summary>
		/// Unlike the arithmetic defaults, this answers the receiver unchanged instead of throwing.
		/// </summary>
		public virtual VOop Negate() 
		{
			return this;
		}

		public static VOop NewVOop(object obj)
		{
			// The order of tests matters. Int, bool and decimal values are converted before the
			// class map is consulted, so a mapping for those types has no effect here, and a
			// mapped array type wins over the generic Array wrapping. Example: NewVOop(5) yields a
			// new VInteger, and NewVOop(new int[3]) yields a VMappedObject of arrayClass unless
			// int[] itself is mapped.
			if (obj == null)
				return Kernel.VmBase.nilObject;
			if (obj is VOop)
				return (VOop)obj;
			if (obj is int)
				return new VInteger((int)obj);
			if (obj is bool)
				return (bool)obj ? Kernel.VmBase.trueObject : Kernel.VmBase.falseObject;
			if (obj is decimal)
				return new VDecimal((decimal)obj);
			VClass aClass;
			if ((aClass = Kernel.VmBase.MappedClassOf(obj)) != null)
				return new VMappedObject(aClass, obj);
			if (obj is System.Array)
				return new VMappedObject(Kernel.VmBase.arrayClass, obj);
			// Only the simple type name is compared, so any type named BigInteger, in any
			// namespace, is wrapped as a VBigInteger once bigIntegerType is set.
			if (Kernel.VmBase.bigIntegerType != null && obj.GetType().Name == Kernel.VmBase.bigIntegerType.Name)
				return new VBigInteger(obj);
			// Anything not matched above becomes an unmapped wrapper around the CLR object.
			return new VUnMappedObject(obj);
		}

		/// <summary>
		/// The lookup follows m_class. The method found runs to its end and its answer is
		/// returned; when no method is found, nothing runs and nilObject is returned.
		/// </summary>
		public virtual VOop Perform(VSymbol selector, params VOop[] arguments)
		{
			VCompiledMethod method = m_class.LookupSelector(selector);
			if (method != null)
				return Kernel.ProcessScheduler.RunMethodWithArguments(this, selector, arguments);
			return Kernel.VmBase.nilObject;
		}

		public void SetClass(VBehavior aClass)
		{
			m_class = aClass;
		}

		public virtual int Size() 
		{
			throw new VmException(ToString() + " is not an indexable object");
		}

		public virtual VOop Sub(VOop aNumber) 
		{
			throw new VmException(ToString() + " is not a number");
		}

		/// <summary>
		/// Answers the full CLR type name, for example "Dalsavo.VOop" for a plain instance.
		/// </summary>
		public virtual string TypeName() 
		{
			return this.GetType().ToString();
		}

		public virtual VOop Value() 
		{
			return this;
		}

		public virtual void Value(VOop val) 
		{
		}
	}
}

namespace Handlers
{
    /// <summary>
    /// Wraps a script block as a .NET EventHandler obtained through AsObject. m_synchronous chooses
    /// which of the two calls in ProcessScheduler runs the block.
    /// </summary>
    [Serializable()]
	public class VHandler : Dalsavo.VOop
	{
		private Dalsavo.VBlockContext m_block;
		/// <summary>
		/// This is the delegate AsObject hands out. The public constructors bind an EventHandler
		/// here, while the protected ones leave it null for a subclass to set.
		/// </summary>
		protected object m_eventHandler;
		/// <summary>
		/// Held weakly so the handler does not keep its requestor alive. In the code shown, only
		/// VHandlerVm sets it.
		/// </summary>
		protected WeakReference m_requestor;
		private bool m_synchronous;

		public VHandler(Dalsavo.VBlockContext block) : base(Kernel.VmBase.handlerClass)
		{
			m_block = block;
			// this.Perform resolves to the (object, EventArgs) overload, the only one matching
			// EventHandler, rather than VOop.Perform.
			m_eventHandler = new EventHandler(this.Perform);
			m_requestor = null;
			m_synchronous = true;
		}

		public VHandler(Dalsavo.VBlockContext block, bool synchFlag) : base(Kernel.VmBase.handlerClass)
		{
			m_block = block;
			m_eventHandler = new EventHandler(Perform);
			m_requestor = null;
			m_synchronous = synchFlag;
		}

		protected VHandler(Dalsavo.VBlockContext block, Dalsavo.VClass aClass) 
			: base(aClass)
		{
			m_block = block;
			m_synchronous = true;
		}

		protected VHandler(Dalsavo.VBlockContext block, Dalsavo.VClass aClass, bool synchFlag)
			: base(aClass)
		{
			m_block = block;
			m_synchronous = synchFlag;
		}

		/// <summary>
		/// Only the class is restored. GetObjectData writes none of m_block, m_eventHandler,
		/// m_requestor or m_synchronous, so a deserialized handler has no block and no delegate.
		/// </summary>
		protected VHandler(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override object AsObject()
		{
			return m_eventHandler;
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		internal object getRequestor()
		{
			// Answers null when no requestor was set or when it has been collected.
			if (m_requestor == null || !m_requestor.IsAlive)
				return null;
			return m_requestor.Target;
		}

		/// <summary>
		/// The event arguments are dropped here and the block receives null, whereas
		/// PerformWithArgs forwards e.
		/// </summary>
		protected void Perform(object sender, System.EventArgs e)
		{
			if (m_synchronous)
				Kernel.ProcessScheduler.RunBlockAndWait(m_block, null);
			else
				Kernel.ProcessScheduler.RunBlock(m_block, null);
		}

		protected void PerformWithArgs(object sender, System.EventArgs e)
		{
			if (m_synchronous)
				Kernel.ProcessScheduler.RunBlockAndWait(m_block, e);
			else
				Kernel.ProcessScheduler.RunBlock(m_block, e);
		}

	}
}

namespace Handlers
{
    /// <summary>
    /// Binds a Kernel.Vm.VmEventDelegate instead of an EventHandler. It reacts only to events whose
    /// sender is the requestor given at construction and forwards the VmEventArgs to the block.
    /// </summary>
    [Serializable()]
	public class VHandlerVm : VHandler
	{
		public VHandlerVm(Dalsavo.VOop requestor, Dalsavo.VBlockContext block) : base(block, Kernel.VmBase.handlerVmClass)
		{
			m_eventHandler = new Kernel.Vm.VmEventDelegate(Perform);
			// Because this reference is weak, once the requestor is collected getRequestor answers
			// null and only events with a null sender still run the block.
			m_requestor = new WeakReference(requestor);
		}

		public VHandlerVm(Dalsavo.VOop requestor, Dalsavo.VBlockContext block, bool synchFlag) : base(block, Kernel.VmBase.handlerVmClass, synchFlag)
		{
			m_eventHandler = new Kernel.Vm.VmEventDelegate(Perform);
			m_requestor = new WeakReference(requestor);
		}

		protected VHandlerVm(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		private void Perform(Object sender, Dalsavo.VmEventArgs args)
		{
			// The test is by reference on object, so only the same requestor instance passes.
			// Events from any other sender are ignored without error.
			if (sender != getRequestor())
				return;
			// The VmEventArgs goes in as the EventArgs parameter, so the block receives the VM
			// event arguments.
			PerformWithArgs(sender, args);
		}
	}
}
