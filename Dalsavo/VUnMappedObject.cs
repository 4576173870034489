/*
 * Wraps a .NET object under VmBase's unmapped-object class. ToString and TypeName tolerate a null
 * object.
 */
using System;
using Kernel;
using System.Runtime.Serialization;

namespace Dalsavo {
	[Serializable()]
		public class VUnMappedObject : VOop {

		protected Object m_object;

		public VUnMappedObject(Object anObject) : 
			base(Kernel.VmBase.unmappedObjectClass)
			{m_object = anObject;} 


		/// <summary>
		/// Only base state is restored, and GetObjectData writes nothing of the wrapped object, so
		/// after loading m_object is null.
		/// </summary>
		protected VUnMappedObject(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
		}

		public override Object AsObject() {return m_object;}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// With a null object, ?. yields null and the concatenation treats it as empty, giving "an
		/// UnMappedObject()".
		/// </summary>
		public override string ToString() {return ("an UnMappedObject("+m_object?.GetType()+")");}

		public override string TypeName() {return m_object?.GetType().ToString();}	
	}
}
