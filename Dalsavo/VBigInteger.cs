/*
 * Gives the virtual machine its large integers by wrapping an instance of the type held in
 * bigIntegerType and calling its methods through reflected method fields from VmBase. Arithmetic
 * answers a new VBigInteger around the returned object, and comparisons turn the returned bool
 * into trueObject or falseObject. Inc, Negate and IntSet instead replace the wrapped value inside
 * this same object. Serialization stores only the decimal text and rebuilds the value through the
 * type's string constructor.
 */
using System;
using System.Runtime.Serialization;

using Kernel;
using static Kernel.VmBase;

namespace Dalsavo
{
	//
	// BigInteger
	//
	
	[Serializable]
	public class VBigInteger : VOop
	{
		/// <summary>
		/// Typed as object; every operation on it goes through reflection, so the argument kinds
		/// must match what the loaded type's methods accept.
		/// </summary>
		private object m_value;
		
		public VBigInteger(object val) : base(bigIntegerClass)
		{
			m_value = val;
		}
		
		public VBigInteger(string val) : base(bigIntegerClass)
		{
			m_value = Activator.CreateInstance(bigIntegerType, new object[] {val});
		}
		
		protected VBigInteger(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_value = Activator.CreateInstance(bigIntegerType,
					new object[] {info.GetString("value")});
		}
		
		/// <summary>
		/// BigIntGet converts the argument; for another VBigInteger it is the wrapped object
		/// itself.
		/// </summary>
		public override VOop Add(VOop aNumber)
		{
			return new VBigInteger(bigIntAdd.Invoke(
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
		
		/// <summary>
		/// The argument goes through IntGet, so it must be a value that fits in an int.
		/// </summary>
		public override VOop BitAnd(VOop anInteger)
		{
			return new VBigInteger(bigIntBitAnd.Invoke(
				m_value, new object[] { anInteger.IntGet() }));
		}
		
		public override VOop BitOr(VOop anInteger)
		{
			return new VBigInteger(bigIntBitOr.Invoke(
				m_value, new object[] { anInteger.IntGet() }));
		}
		
		public override decimal DecGet()
		{
			// The value passes through its decimal text, so Convert.ToDecimal throws
			// OverflowException for values beyond decimal's range.
			return Convert.ToDecimal(m_value.ToString());
		}
		
		public override VOop Div(VOop aNumber)
		{
			// Zero is rejected here with a VmException before the reflected division runs.
			if ( aNumber.IsZero() )
				throw new VmException("Divide by zero");
			
			return new VBigInteger(bigIntDiv.Invoke(
				m_value, new object[] { aNumber.BigIntGet() }));
		}
		
		public override VOop DivInt(VOop aNumber)
		{
			// Runs the same reflected division as Div, so both truncate toward zero.
			if ( aNumber.IsZero() )
				throw new VmException("Divide by zero");
			
			return new VBigInteger(bigIntDiv.Invoke(
				m_value, new object[] { aNumber.BigIntGet() }));
		}
		
		public override VOop Eq(VOop aNumber)
		{
			bool bval = (bool)bigIntEq.Invoke(
				m_value, new object[] { aNumber.BigIntGet() });
			return (bval == false) ? falseObject : trueObject;
		}
		
		public override VOop Ge(VOop aNumber)
		{
			bool bval = (bool)bigIntGe.Invoke(
				m_value, new object[] { aNumber.BigIntGet() });
			return (bval == false) ? falseObject : trueObject;
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// The text written here is parsed by the deserialization constructor above.
			info.AddValue("value", m_value.ToString());
		}
		
		public override VOop Gt(VOop aNumber)
		{
			bool bval = (bool)bigIntGt.Invoke(
				m_value, new object[] { aNumber.BigIntGet() });
			return (bval == false) ? falseObject : trueObject;
		}
		
		public override int IntGet()
		{
			return (int)bigIntIntValue.Invoke(m_value, new object[] { });
		}
		
		public override void Inc()
		{
			// The result replaces the wrapped value, so every reference to this object sees the
			// increment.
			m_value = bigIntInc.Invoke(m_value, new object[] { });
		}

		public override void IntSet(int val)
		{
			m_value = Activator.CreateInstance(bigIntegerType, new object[] { val });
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
			return (bool)bigIntIsZero.Invoke(m_value, new object[] { });
		}
		
		public override VOop Le(VOop aNumber)
		{
			bool bval = (bool)bigIntLe.Invoke(
				m_value, new object[] { aNumber.BigIntGet() });
			return (bval == false) ? falseObject : trueObject;
		}
		
		public override VOop Lt(VOop aNumber)
		{
			bool bval = (bool)bigIntLt.Invoke(
				m_value, new object[] { aNumber.BigIntGet() });
			return (bval == false) ? falseObject : trueObject;
		}
		
		public override VOop Mod(VOop aNumber)
		{
			// The divisor goes through IntGet, so it must fit in an int, and no zero check happens
			// first.
			return new VBigInteger(bigIntMod.Invoke(
				m_value, new object[] { aNumber.IntGet() }));
		}
		
		public override VOop Mul(VOop aNumber)
		{
			return new VBigInteger(bigIntMul.Invoke(
				m_value, new object[] { aNumber.BigIntGet() }));
		}
		
		public override VOop Ne(VOop aNumber)
		{
			bool bval = (bool)bigIntEq.Invoke(
				m_value, new object[] { aNumber.BigIntGet() });
			// Reuses the equality method and inverts its answer.
			return bval ? falseObject : trueObject;
		}
		
		public override VOop Negate()
		{
			// Replaces the wrapped value and answers this same object, not a new one.
			m_value = bigIntNegate.Invoke(m_value, new object[] { });
			return this;
		}
		
		public override VOop Sub(VOop aNumber)
		{
			return new VBigInteger(bigIntSub.Invoke(
				m_value, new object[] { aNumber.BigIntGet() }));
		}
		
		public override string ToString()
		{
			return m_value.ToString();
		}
	}
}
