/*
 * Gives the virtual machine's plain objects and the classes that own their methods. VObject holds
 * one slot per instance variable, sized from its class's BasicSize and filled with nil. VBehavior
 * keeps a method dictionary with the methods defined here and a cache that also collects methods
 * found in superclasses. Lookup reads the cache, then climbs the superclass chain and caches what
 * it finds; adding or removing a method clears that selector from the cache first. Serialization
 * tags the superclass as VClass or VMetaClass so it is read back as that type.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.Serialization;

using Kernel;
using static Kernel.VmBase;

namespace Dalsavo
{
	//
	// Object
	//
	
	[Serializable]
	public class VObject : VOop
	{
		protected VOop[] m_instanceVars;

		public VObject(VClass aClass) : base(aClass)
		{
			// A null class gives an object with no slots at all.
			if ( aClass != null ) {
				int size = aClass.BasicSize();
		
				m_instanceVars = new VOop[size];
				for ( int i = 0; i < size; i++ ) {
					m_instanceVars[i] = nilObject;
				}
			}
			else {
				m_instanceVars = new VOop[0];
			}
		}
		
		protected VObject(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_instanceVars = (VOop[])info.GetValue("instanceVars", typeof(VOop[]));
		}
		
		public virtual int BasicSize()
		{
			return m_class.BasicSize();
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("instanceVars", m_instanceVars, typeof(VOop[]));
		}
		
		public override VOop InstanceAt(int n)
		{
			return m_instanceVars[n];
		}

		public override VOop InstanceAt(uint n)
		{
			return m_instanceVars[n];
		}
		
		public override void InstanceAtPut(int n, VOop val)
		{
			m_instanceVars[n] = val;
		}

		public override void InstanceAtPut(uint n, VOop val)
		{
			m_instanceVars[n] = val;
		}

		public override bool IsObject()
		{
			return true;
		}
		
		public override int Size()
		{
			return m_instanceVars.Length;
		}
		
		public override string ToString()
		{
			if ( m_class == null )
				return "(no class)";
			
			// The class check comes first, so an object with no class prints "(no class)" even if
			// it is nilObject.
			if ( this == nilObject )
				return "nil";
				
			return "a " + m_class.GetName();
		}
	}
	
	//
	// Behavior
	//
	
	[Serializable]
	public abstract class VBehavior : VObject
	{
		protected string[] m_instanceVariables;
		protected HybridDictionary m_methodCache;
		protected HybridDictionary m_methodDict;
		protected VBehavior m_superclass;
		
		public VBehavior(string[] instvars) : base(behaviorClass)
		{
			m_instanceVariables = instvars;
			
			m_methodCache = new HybridDictionary();
			m_methodDict = new HybridDictionary();
		}
		
		protected VBehavior(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_instanceVariables = (string[])info.GetValue("instanceVariables", typeof(string[]));
			m_methodCache = (HybridDictionary)info.GetValue("methodCache", typeof(HybridDictionary));
			m_methodDict = (HybridDictionary)info.GetValue("methodDict", typeof(HybridDictionary));
			string supertyp = info.GetString("supertyp");
			if ( supertyp == "VClass" ) {
				m_superclass = (VBehavior)info.GetValue("superclass", typeof(VClass));
			}
			else {
				m_superclass = (VBehavior)info.GetValue("superclass", typeof(VMetaClass));
			}
		}
		
		public void AddMethod(VSymbol selector, VCompiledMethod method)
		{
			// The selector is cleared from the cache before the new method goes in; VClass
			// overrides RemoveFromCache so subclasses also lose any copy of the old method they
			// cached.
			RemoveFromCache(selector);

			m_methodCache[selector] = method;
			m_methodDict[selector] = method;
		}
		
		public VClass AddSubclass(string aString)
		{
			VClass aClass = Vm.ParseSubclass(this, aString);
			VmBase.RegisterKernelClass(aClass.GetName(), aClass);
			return aClass;
		}
		
		public void FileOutMethods(FileOutStream w)
		{
			// A behavior with no methods writes nothing; otherwise one "$MethodsFor" header chunk
			// comes first, then one chunk per method holding its source text.
			if ( MethodCount() > 0 ) {
				w.WriteChunkStart();
				w.WriteLine("$MethodsFor " + this);
				w.WriteChunkEnd();

				VSymbol[] selectors = GetMethodSelectors();

				for ( int i = 0; i < selectors.Length; i++ ) {
					VCompiledMethod method = LookupSelector(selectors[i]);
					
					w.WriteChunkStart();
					w.WriteLine(method.Text());
					w.WriteChunkEnd();
				}
			}
		}
		
		public string[] GetInstanceVariables()
		{
			return m_instanceVariables;
		}
		
		/// <summary>
		/// Inherited names come first, so the result lines up with slot indexes: a superclass with
		/// a and b plus this behavior with c gives a, b, c, and c is slot 2.
		/// </summary>
		public string[] GetInstanceVariablesAll()
		{
			if ( m_superclass == null )
				return m_instanceVariables;
			
			string[] inheritedVars = m_superclass.GetInstanceVariablesAll();
			string[] allVars = new string[inheritedVars.Length + m_instanceVariables.Length];

			for ( int i = 0; i < inheritedVars.Length; i++ )
				allVars[i] = inheritedVars[i];
			
			for ( int i = inheritedVars.Length; i < allVars.Length; i++ )
				allVars[i] = m_instanceVariables[i - inheritedVars.Length];

			return allVars;
		}
		
		/// <summary>
		/// Selectors come out in the dictionary's enumeration order, not sorted.
		/// </summary>
		public VSymbol[] GetMethodSelectors()
		{
			int i = 0;
			VSymbol[] selectors = new VSymbol[m_methodDict.Count];
			foreach ( DictionaryEntry entry in m_methodDict ) {
				selectors[i++] = (VSymbol)entry.Key;
			}
			
			return selectors;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("instanceVariables", m_instanceVariables, typeof(string[]));
			info.AddValue("methodCache", m_methodCache, typeof(HybridDictionary));
			info.AddValue("methodDict", m_methodDict, typeof(HybridDictionary));
			// A null superclass is not a VClass, so it is tagged "VMetaClass" and stored as null.
			string supertyp = (m_superclass is VClass) ? "VClass" : "VMetaClass"; 
			info.AddValue("supertyp", supertyp);
			if ( supertyp == "VClass" ) {
				info.AddValue("superclass", m_superclass, typeof(VClass));
			}
			else {
				info.AddValue("superclass", m_superclass, typeof(VMetaClass));
			}
		}
		
		public VBehavior GetSuperclass()
		{
			return m_superclass;
		}
		
		public VCompiledMethod LookupSelector(string name)
		{
			VSymbol selector = VmBase.Intern(name);

			return LookupSelector(selector);
		}
		
		/// <summary>
		/// A hit in the cache returns at once. A miss asks the superclass, which caches the result
		/// on its own way back, then stores it here. For example, if C inherits foo from A through
		/// B, the first lookup on C caches foo in B and in C. A selector found nowhere returns null
		/// and is not cached, so each later miss walks the whole chain again.
		/// </summary>
		public VCompiledMethod LookupSelector(VOop selector)
		{
			VCompiledMethod method;
			
			method = (VCompiledMethod)m_methodCache[selector];
			if ( method != null )
				return method;
			
			if ( m_superclass != null )
				method = m_superclass.LookupSelector(selector);
			
			if ( method != null ) {
				m_methodCache[selector] = method;
			}

			return method;
		}
		
		/// <summary>
		/// Only methods defined here count; the cache and superclasses are ignored.
		/// </summary>
		public VCompiledMethod LookupSelectorLocally(VSymbol key)
		{
			return (VCompiledMethod)m_methodDict[key];
		}
		
		public int MethodCount()
		{
			return m_methodDict.Count;
		}
		
		protected virtual void RemoveFromCache(VSymbol selector)
		{
			m_methodCache.Remove(selector);
		}
		
		public void RemoveMethod(VSymbol selector)
		{
			RemoveFromCache(selector);

			m_methodDict.Remove(selector);
		}
		
		public ArrayList SendersOf(VSymbol aMethod)
		{
			ArrayList senders = new ArrayList();
			
			// Only selectors defined in this behavior are checked, not inherited ones.
			foreach ( VSymbol selector in m_methodDict.Keys ) {
				if ( LookupSelectorLocally(selector).IsSenderOf(aMethod) )
					senders.Add(selector);
			}
			
			return senders;
		}
		
		public abstract string GetName();
		
		public virtual void SetSuperclass(VBehavior superclass)
		{
			m_superclass = superclass;
		}
	}
}
