/*
 * Pairs a caller-chosen VM class with an arbitrary .NET object. AsObject answers that object, and
 * ToString and TypeName defer to it.
 */
using System;
using Kernel;
using System.Runtime.Serialization;

namespace Dalsavo {
	[Serializable()]
		public class VMappedObject : VOop {

        protected Object m_object;

		public VMappedObject(VClass aClass, Object anObject) : base(aClass)
			{m_object = anObject;} 

		protected VMappedObject(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
            Type t = (Type)info.GetValue("type", typeof(Type));
			m_object = info.GetValue("object", t);
		}

		public override Object AsObject() {return m_object;}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
            // The object's runtime type is stored under "type" because the deserializing
            // constructor reads it first to fetch "object" back as that type.
            Type t = m_object.GetType();
			info.AddValue("type", t, typeof(Type));
			info.AddValue("object", m_object, t);
		}

		public override string ToString() {return m_object.ToString();}

		public override string TypeName() {return m_object.GetType().ToString();}
	}
}
