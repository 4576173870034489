/*
 * Binds a symbol key to one entry of a Hashtable that the caller supplies and may share, so reads
 * and writes go straight to that table. Value answers VmBase's nil object when the entry is
 * missing or null. Value(val) stores or replaces the entry. The key and the whole table are both
 * serialized with the binding.
 */
using System;
using System.Collections;
using Kernel;
using System.Runtime.Serialization;

namespace Dalsavo {
	[Serializable()]
		public class VKeyedVar : VOop {

		private VSymbol key;
		private System.Collections.Hashtable m_hashtable;

		public VKeyedVar(VSymbol aKey, System.Collections.Hashtable aHashtable)
			: base(Kernel.VmBase.keyedVariableClass)
			{key = aKey; m_hashtable = aHashtable;}

		protected VKeyedVar(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
			key = (VSymbol)info.GetValue("key", typeof(VSymbol));
			m_hashtable = (Hashtable)info.GetValue("hashtable", typeof(Hashtable));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("key", key, typeof(VSymbol));
			info.AddValue("hashtable", m_hashtable, typeof(Hashtable));
		}

		public override bool IsVariableBinding() {return true;}

		public override VOop Value() 
			{VOop val = (VOop)m_hashtable[key];
			// Hashtable indexing answers null for a missing key instead of throwing, so an unset
			// key reads as nil.
			if (val == null) return VmBase.nilObject;
			return val; }

		public override void Value(VOop val) {
			m_hashtable[key] = val;
			return ;}  
	}
}
