using System;
using System.Runtime.Serialization;

using Kernel;
using static Kernel.Smalltalk;

namespace Dalsavo
{
	//
	// BigInteger
	//
	
	[Serializable]
	public class VBigInteger : VOop
	{
		private object m_value;
		
		/// <summary>
		/// The value is a runtime-loaded big integer type held as object; every operation goes
		/// through reflection on that type.
		/// </summary>
		public VBigInteger(object val) : base(k_BigInteger)
		{
			m_value = val;
		}
		
		public VBigInteger(string val) : base(k_BigInteger)
		{
			m_value = Activator.CreateInstance(k_BigIntType, new object[] {val});
		}
		
		protected VBigInteger(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Restored by parsing the decimal string written in GetObjectData, so the type must
			// round-trip through ToString.
			m_value = Activator.CreateInstance(k_BigIntType,
					new object[] {info.GetString("value")});
		}
		
		public override VOop Add(VOop aNumber)
		{
			return new VBigInteger(k_BigIntType_Add.Invoke(
				m_value, new object[] { aNumber.BigIntGet() }));
		}
		
		public override object AsObject()
		{
			return m_value;
		}
		
		public override object BigIntGet()
		{
			return m_value;
		}
		
		public override VOop BitAnd(VOop anInteger)
		{
			// Bitwise operations and Mod take the argument through IntGet, so the operand must fit
			// in an int.
			return new VBigInteger(k_BigIntType_And.Invoke(
				m_value, new object[] { anInteger.IntGet() }));
		}
		
		public override VOop BitOr(VOop anInteger)
		{
			return new VBigInteger(k_BigIntType_Or.Invoke(
				m_value, new object[] { anInteger.IntGet() }));
		}
		
		public override decimal DecGet()
		{
			return Convert.ToDecimal(m_value);
		}
		
		public override VOop Div(VOop aNumber)
		{
			// Zero is checked here so the caller gets a VmException instead of a
			// reflection-wrapped division error.
			if ( aNumber.IsZero() )
				throw new VmException("Divide by zero");
			
			return new VBigInteger(k_BigIntType_Div.Invoke(
				m_value, new object[] { aNumber.BigIntGet() }));
		}
		
		public override VOop DivInt(VOop aNumber)
		{
			if ( aNumber.IsZero() )
				throw new VmException("Divide by zero");
			
			return new VBigInteger(k_BigIntType_Div.Invoke(
				m_value, new object[] { aNumber.BigIntGet() }));
		}
		
		public override VOop Eq(VOop aNumber)
		{
			bool bval = (bool)k_BigIntType_Eq.Invoke(
				m_value, new object[] { aNumber.BigIntGet() });
			return (bval == false) ? k_false : k_true;
		}
		
		public override VOop Ge(VOop aNumber)
		{
			bool bval = (bool)k_BigIntType_Ge.Invoke(
				m_value, new object[] { aNumber.BigIntGet() });
			return (bval == false) ? k_false : k_true;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("value", m_value.ToString());
		}
		
		public override VOop Gt(VOop aNumber)
		{
			bool bval = (bool)k_BigIntType_Gt.Invoke(
				m_value, new object[] { aNumber.BigIntGet() });
			return (bval == false) ? k_false : k_true;
		}
		
		public override int IntGet()
		{
			// Conversion to int is done by the big integer type and may fail when the value is out
			// of range.
			return (int)k_BigIntType_ToInt.Invoke(m_value, new object[] { });
		}
		
		public override void Inc()
		{
			// Inc and Negate change this object in place, unlike the arithmetic operations that
			// return a new instance.
			m_value = k_BigIntType_Inc.Invoke(m_value, new object[] { });
		}

		public override void IntSet(int val)
		{
			m_value = Activator.CreateInstance(k_BigIntType, new object[] { val });
		}
		
		public override bool IsBigInteger()
		{
			return true;
		}
		
		public override bool IsNumber()
		{
			return true;
		}
		
		public override bool IsZero()
		{
			return (bool)k_BigIntType_IsZero.Invoke(m_value, new object[] { });
		}
		
		public override VOop Le(VOop aNumber)
		{
			bool bval = (bool)k_BigIntType_Le.Invoke(
				m_value, new object[] { aNumber.BigIntGet() });
			return (bval == false) ? k_false : k_true;
		}
		
		public override VOop Lt(VOop aNumber)
		{
			bool bval = (bool)k_BigIntType_Lt.Invoke(
				m_value, new object[] { aNumber.BigIntGet() });
			return (bval == false) ? k_false : k_true;
		}
		
		public override VOop Mod(VOop aNumber)
		{
			return new VBigInteger(k_BigIntType_Rem.Invoke(
				m_value, new object[] { aNumber.IntGet() }));
		}
		
		public override VOop Mul(VOop aNumber)
		{
			return new VBigInteger(k_BigIntType_Mul.Invoke(
				m_value, new object[] { aNumber.BigIntGet() }));
		}
		
		public override VOop Ne(VOop aNumber)
		{
			bool bval = (bool)k_BigIntType_Eq.Invoke(
				m_value, new object[] { aNumber.BigIntGet() });
			// Ne reuses the equality call and inverts the result.
			return bval ? k_false : k_true;
		}
		
		public override VOop Negate()
		{
			m_value = k_BigIntType_Neg.Invoke(m_value, new object[] { });
			return this;
		}
		
		public override VOop Sub(VOop aNumber)
		{
			return new VBigInteger(k_BigIntType_Sub.Invoke(
				m_value, new object[] { aNumber.BigIntGet() }));
		}
		
		public override string ToString()
		{
			return m_value.ToString();
		}
	}
}
