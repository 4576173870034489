/*
 * Represents the class side of one VClass. It keeps that class and is itself an instance of
 * VmBase's metaclass class. It names itself after that class with " class" added, so a class named
 * Point gives "Point class".
 */
using System;
using Kernel;
using System.Runtime.Serialization;

namespace Dalsavo {
    [Serializable()]
        public class VMetaClass : VBehavior
    {

        private VClass m_this;

        public VMetaClass(VClass thisClass, string[] clsvars)
            : base(clsvars) { m_this = thisClass; m_class = Kernel.VmBase.metaClassClass; }

        protected VMetaClass(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            m_this = (VClass)info.GetValue("this", typeof(VClass));
        }

        public override string GetName() { return m_this.GetName() + " class"; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("this", m_this, typeof(VClass));
        }

        public VClass GetThisClass() { return m_this; }

        public override string ToString()
        {
            return m_this.GetName() + " class";
        }
    }
}
