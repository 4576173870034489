/*
 * Wraps a .NET decimal as a VM number of VmBase's decimal class, and reads any other operand
 * through its DecGet. Arithmetic answers a new VDecimal, except DivInt, which answers a VInteger.
 * Comparisons answer VmBase's shared true or false objects. Inc and Negate change this object in
 * place. The value is saved and restored under the name "value".
 */
using System;
using Kernel;
using System.Runtime.Serialization;

namespace Dalsavo {
	[Serializable()]
		public class VDecimal : VOop {

		private Decimal value;

		public VDecimal(decimal val) : base(Kernel.VmBase.decimalClass)
			{value = val;}

		protected VDecimal(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
			value = info.GetDecimal("value");
		}

		public override VOop Add(VOop aNumber)
			{return new VDecimal(value+aNumber.DecGet());}

		public override object AsObject() {return value;}

		public override Object BigIntGet()
			{ 
				// Convert.ToInt64 rounds to the nearest whole number with halves going to even
				// (2.5 gives 2, 3.5 gives 4) and throws OverflowException outside the long range.
				// The big integer type is then built by reflection from that long.
				Object[] args = {Convert.ToInt64(value)};
                return System.Activator.CreateInstance(Kernel.VmBase.bigIntegerType, args);
			}

		public override decimal DecGet() {return value;}

		public override VOop Div(VOop aNumber) 
			{if (aNumber.IsZero()) throw new VmException("Divide by zero");
			return new VDecimal(this.value / aNumber.DecGet());}

		public override VOop DivInt(VOop aNumber)
			{if (aNumber.IsZero()) throw new VmException("Divide by zero");
			 // IntGet rounds each side before the int division, which truncates toward zero; for
			 // example 7.6 DivInt 2.5 becomes 8 / 2 = 4.
			 return new VInteger(IntGet()/aNumber.IntGet());}

		public override VOop Eq(VOop aNumber)
			{if (value!=aNumber.DecGet())	return Kernel.VmBase.falseObject;
			return Kernel.VmBase.trueObject;}


		public override VOop Ge(VOop aNumber) 
			{if (value<aNumber.DecGet()) return Kernel.VmBase.falseObject;
			return Kernel.VmBase.trueObject;}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("value", value);
		}


		public override VOop Gt(VOop aNumber) 
			{if (value<=aNumber.DecGet()) return Kernel.VmBase.falseObject;
			return Kernel.VmBase.trueObject;}

		public override void Inc() {value += 1;}

		/// <summary>
		/// Rounds to nearest with halves to even, so 2.5 gives 2 and 3.5 gives 4, and throws
		/// OverflowException outside the int range.
		/// </summary>
		public override int IntGet() {return Convert.ToInt32(value);}

		public override bool IsDecimal() {return true;}

		public override bool IsNumber() {return true;}

		public override bool IsZero() {return value == 0;}

		public override VOop Le(VOop aNumber) 
			{if (value>aNumber.DecGet()) return Kernel.VmBase.falseObject;
			return Kernel.VmBase.trueObject;}


		public override VOop Lt(VOop aNumber) 
			{if (value>=aNumber.DecGet()) return Kernel.VmBase.falseObject;
			return Kernel.VmBase.trueObject;}

		public override VOop Mod(VOop aNumber)
			{return new VDecimal(this.value % aNumber.DecGet());}

		public override VOop Mul(VOop aNumber) 
			{return new VDecimal(this.value * aNumber.DecGet());}

		public override VOop Ne(VOop aNumber) 
			{if (value==aNumber.DecGet()) return Kernel.VmBase.falseObject;
			return Kernel.VmBase.trueObject;}


		/// <summary>
		/// Flips the sign of this object itself instead of making a new one, so every holder of
		/// this reference sees the negated value.
		/// </summary>
		public override VOop Negate() {value *= -1; return this;}

		public override VOop Sub(VOop aNumber)
			{return new VDecimal(this.value - aNumber.DecGet());}

		public override string ToString() {return value.ToString();}
	}
}
