using System;
using Kernel;
using System.Runtime.Serialization;



namespace Dalsavo {
	/// <summary>
	/// Interned name; the runtime expects exactly one instance per string in VmBase.symbolTable.
	/// </summary>
	[Serializable()]
		public class VSymbol : VOop, IComparable, IObjectReference {
           protected String m_string;

		public VSymbol(String str) : base(Kernel.VmBase.symbolClass)
			{ m_string = str; }

		protected VSymbol(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
            m_string = info.GetString("string");
			// A string not yet interned is registered with the loaded symbol; one already interned
			// keeps its symbol, which GetRealObject hands to the loaded objects in place of this copy.
			if (VmBase.symbolTable[m_string] == null) VmBase.symbolTable[m_string] = this; 
//System assumes that all symbols are in the symbol table.			
		}

		public override VSymbol AsSymbol() {return this;}

		// to implement generic sorting of symbols
		public int CompareTo(Object sym)
			{return m_string.CompareTo(((VSymbol) sym).ToString());}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("string", m_string);
		}

		public Object GetRealObject(StreamingContext context) {return VmBase.symbolTable[m_string];}

		public override bool IsSymbol() {return true;}

		public override String ToString() {return m_string;}
    }
}
