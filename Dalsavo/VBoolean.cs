/*
 * Wraps a bool under whatever class the caller passes in, so one type serves both truth values;
 * AsObject hands back the raw bool, ToString gives "True" or "False", and serialization stores it
 * under "value".
 */
using System;
using System.Runtime.Serialization;

namespace Dalsavo
{
	//
	// Boolean
	//
	
	[Serializable]
	public class VBoolean : VOop
	{
		bool m_value;
		
		public VBoolean(bool val, VClass aClass) : base(aClass)
		{
			m_value = val;
		}

		protected VBoolean(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_value = info.GetBoolean("value");
		}
		
		public override object AsObject()
		{
			return m_value;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("value", m_value);
		}
		
		public override string ToString()
		{
			return m_value.ToString();
		}
	}
}
