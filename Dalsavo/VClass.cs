/*
 * Gives a named class in the virtual machine: its metaclass, its list of subclasses, an optional
 * mapped .NET type, and a basic size equal to the inherited slot count plus its own. Create reuses
 * a global of the same name or else defines a new one. SetSuperclass keeps subclass lists, sizes
 * and the metaclass chain in step. Perform sends the two subclass-creation selectors to
 * AddSubclass and AddSubclassMapped. FileOut writes the definition chunk, then instance methods,
 * then metaclass methods.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;

using Kernel;
using static Kernel.VmBase;

namespace Dalsavo
{
	//
	// Class
	//
	
	[Serializable]
	public class VClass : VBehavior, IComparable
	{
		private int m_basicSize;
		private Type m_mapType;
		private string m_name;
		private ArrayList m_subclasses;
		
		protected VClass(string name, string[] instvars, string[] clsvars) : base(instvars)
		{
			m_basicSize = 0;
			// Class variable names become the metaclass's instance variables; StoreString reads
			// them back from there.
			m_class = new VMetaClass(this, clsvars);
			m_mapType = null;
			m_name = name;
			m_subclasses = new ArrayList();
		}
		
		protected VClass(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_basicSize = info.GetInt32("basicSize");
			m_mapType = (Type)info.GetValue("mapType", typeof(Type));
			m_name = info.GetString("name");
			m_subclasses = (ArrayList)info.GetValue("subclasses", typeof(ArrayList));
		}
		
		public void AddChild(VClass aClass)
		{
			m_subclasses.Add(aClass);
		}
		
		public VClass AddSubclass(VOop[] arguments)
		{
			string className = arguments[0].AsObject().ToString();
			string instVarNames = arguments[1].AsObject().ToString().Trim();
			// Names are trimmed and split on single spaces, so " x y " gives x and y and a blank
			// string gives none.
			string[] instvars = instVarNames.Length > 0 ? instVarNames.Split(' ') : new string[0];
			string classVarNames = arguments[2].AsObject().ToString().Trim();
			string[] clsvars = classVarNames.Length > 0 ? classVarNames.Split(' ') : new string[0];
			
			return AddSubclass(className, instvars, clsvars);
		}
		
		public VClass AddSubclass(string name, string[] instvars, string[] clsvars)
		{
			// Create can return an existing class, which SetSuperclass then moves under this
			// class.
			VClass subclass = Create(name, instvars, clsvars);
			subclass.SetSuperclass(this);
			return subclass;
		}
		
		public VClass AddSubclassMapped(VOop[] arguments)
		{
			VClass subClass = AddSubclass(arguments);

			string typeName = arguments[3].AsObject().ToString();
			
			// If FindType finds no type, the class is still made but left unmapped.
			Type mapType = VmBase.FindType(typeName);
			if ( mapType != null ) {
				subClass.SetMapType(mapType);
				VmBase.MapType(mapType, subClass);
			}
			
			return subClass;
		}
		
		public override VClass AsClass()
		{
			return this;
		}
		
		public override int BasicSize()
		{
			return m_basicSize;
		}

		/// <summary>
		/// Each call recomputes the superclass's size as well, so the whole chain is refreshed. For
		/// example, A with 2 variables, B with 1 and C with 3 give sizes 2, 3 and 6. Every
		/// superclass must be a VClass.
		/// </summary>
		public int CalculateBasicOffset()
		{
			if ( m_superclass == null )
				return 0;
			
			return ((VClass)m_superclass).CalculateBasicSize();
		}
		
		public int CalculateBasicSize()
		{
			m_basicSize = m_instanceVariables.Length + CalculateBasicOffset();
			return m_basicSize;
		}
		
		public string ClassTemplateString()
		{
			return ToCode(this, "NameOfSubclass", new string[0], new string[0]);	
		}
		
		public int CompareTo(object cls)
		{
			return m_name.CompareTo(((VClass)cls).GetName());
		}
		
		public static VClass Create(string name, string[] instvars, string[] clsvars)
		{
			VClass newClass;
			
			// An existing global of that name is returned as it is, and the given variable lists
			// are ignored.
			if ( (newClass = (VClass)VmBase.GetGlobal(VmBase.Intern(name))) != null ) {
				return newClass;
			}
			
			newClass = new VClass(name, instvars, clsvars);
			VmBase.DefineGlobal(name, newClass);
			return newClass;
		}
		
		/// <summary>
		/// Makes the class without defining it as a global.
		/// </summary>
		public static VClass CreateNoSymbol(string name, string[] instvars, string[] clsvars)
		{
			return new VClass(name, instvars, clsvars);
		}
		
		public VObject CreateInstance()
		{
			return new VObject(this);
		}
		
		public void FileOut(FileOutStream w)
		{
			w.WriteChunkStart();
			w.WriteLine(StoreString().Trim());
			w.WriteChunkEnd();

			FileOutMethods(w);
			
			m_class.FileOutMethods(w);
		}
		
		public Type GetMapType()
		{
			return m_mapType;
		}
		
		public override string GetName()
		{
			return m_name;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("basicSize", m_basicSize);
			info.AddValue("mapType", m_mapType, typeof(Type));
			info.AddValue("name", m_name);
			info.AddValue("subclasses", m_subclasses, typeof(ArrayList));
		}
		
		public ArrayList GetSubclasses()
		{
			return m_subclasses;
		}
		
		public VMetaClass MetaClass()
		{
			return (VMetaClass)m_class;
		}
		
		public static string MethodTemplateString()
		{
			StringWriter w = new StringWriter();
			w.WriteLine("selector: argument");
			w.WriteLine("   \"comments stating purpose of message\"");
			w.WriteLine("");
			w.WriteLine("   | temporary variable names |");
			w.WriteLine("   statements");
			return w.ToString();
		}
		
		public override VOop Perform(VSymbol selector, params VOop[] arguments)
		{
			if ( selector == subclassSelector ) {
				return AddSubclass(arguments);
			}
			
			if ( selector == subclassSelectorMapped ) {
				return AddSubclassMapped(arguments);
			}
			
			return base.Perform(selector, arguments);
		}
		
		public void RemoveChild(VClass aClass)
		{
			// The loop stops at the first name match, which also keeps it from going on after the
			// list changes, since ArrayList enumeration throws once the list is modified.
			foreach ( VClass cls in m_subclasses ) {
				if ( aClass.GetName() == cls.GetName() ) {
					m_subclasses.Remove(cls);
					break;
				}
			}
		}
		
		/// <summary>
		/// Recursing through every subclass clears cached copies of a method that descendants
		/// picked up during lookup.
		/// </summary>
		protected override void RemoveFromCache(VSymbol selector)
		{
			base.RemoveFromCache(selector);
			
			foreach ( VClass subclass in m_subclasses ) {
				subclass.RemoveFromCache(selector);
			}
		}
		
		private void SetMapType(Type aType)
		{
			m_mapType = aType;
		}
		
		/// <summary>
		/// Detaching from the old superclass comes first so it no longer lists this class.
		/// </summary>
		public override void SetSuperclass(VBehavior superclass)
		{
			if ( m_superclass != null )
				((VClass)m_superclass).RemoveChild(this);
			
			m_superclass = superclass;
			// Removing before adding keeps this class listed at most once under the new
			// superclass.
			if ( m_superclass != null ) {
				((VClass)m_superclass).RemoveChild(this);
				((VClass)m_superclass).AddChild(this);

				// The size is recomputed only when there is a superclass; with none, m_basicSize
				// keeps its old value.
				CalculateBasicSize();

				MetaClass().SetSuperclass(((VClass)m_superclass).MetaClass());
			}
			else {
				MetaClass().SetSuperclass(null);
			}
		}
		
		/// <summary>
		/// Counts only the variables declared here, unlike BasicSize, which includes inherited
		/// ones.
		/// </summary>
		public override int Size()
		{
			return m_instanceVariables.Length;
		}
		
		public string StoreString()
		{
			return ToCode((VClass)m_superclass, m_name, m_instanceVariables, m_class.GetInstanceVariables());
		}
		
		/// <summary>
		/// Produces text such as "Object subclass: #Foo", then "instanceVariableNames: 'a b '" and
		/// "classVariableNames: ''", each name followed by a space. The mapToType line uses this
		/// class's map type even when another name is given.
		/// </summary>
		public string ToCode(VClass superclass, string name, string[] instvars, string[] clsvars)
		{
			StringWriter w = new StringWriter();
			if ( superclass == null )
				w.Write("nil");
			else
				w.Write(superclass.GetName());
			w.Write(" subclass: #");
			w.WriteLine(name);
			w.Write("instanceVariableNames: '");
			foreach ( string var in instvars )
				w.Write(var + ' ');
			w.WriteLine("'");
			w.Write("classVariableNames: '");
			foreach ( string var in clsvars )
				w.Write(var + ' ');
			w.Write("'");
			
			if ( m_mapType != null ) {
				w.WriteLine();
				w.Write("mapToType: '");
				w.Write(m_mapType.ToString());
				w.Write("'");
			}
			
			return w.ToString();
		}
		
		public override string ToString()
		{
			return m_name;
		}
	}
}
