/*
 * Wraps a 32-bit int as a VM integer and widens results by the operand's kind. An int operand
 * keeps int arithmetic, a decimal operand gives a VDecimal, and any other operand is read as a big
 * integer and handled by the reflected big integer methods held in VmBase. Add, Sub and Mul use
 * checked int arithmetic; on overflow they redo the operation on a VBigInteger built from this
 * value. Comparisons use the same three-way dispatch and answer VmBase's true or false objects.
 * Inc, IntSet and Negate change this object in place.
 */
using System;
using Kernel;
using System.Runtime.Serialization;

namespace Dalsavo {
	[Serializable()]
		public class VInteger : VOop {

		private  int value;

		public VInteger(int val) : base(Kernel.VmBase.integerClass)
			{value = val;}

		protected VInteger(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
			value = info.GetInt32("value");
		}

		public override VOop Add(VOop aNumber) 
			{try {
				if (aNumber.IsInteger())
					return new VInteger(checked(value + aNumber.IntGet()));
				if (aNumber.IsDecimal())
					return new VDecimal(value + aNumber.DecGet());
				// Neither int nor decimal: the operand's big integer form is added through the
				// reflected bigIntAdd, invoked on this value converted by BigIntGet.
				Object[] arg = {aNumber.BigIntGet()};
				return new VBigInteger(Kernel.VmBase.bigIntAdd.Invoke(BigIntGet(), arg));
				}
			catch (OverflowException)
				{return new VBigInteger(BigIntGet()).Add(aNumber);}

			}

		public override Object AsObject() {return value;} 

		/// <summary>
		/// Built by reflection from the big integer type held by VmBase, taking the int as
		/// its one argument.
		/// </summary>
		public override object BigIntGet() 
			{
			Object[] args = {value};
			return System.Activator.CreateInstance(Kernel.VmBase.bigIntegerType, args);
			}
        
		public override VOop BitAnd(VOop anInteger) 
			{return new VInteger(value & anInteger.IntGet());} 

		public override VOop BitOr(VOop anInteger) 
			{return new VInteger(value | anInteger.IntGet());} 


		public override decimal DecGet() {return Convert.ToDecimal(value);}


		public override VOop Div(VOop aNumber) 
			{if (aNumber.IsZero()) throw new VmException("Divide by zero");
			  // A big integer divisor takes integer division through DivInt, so no fraction is
			  // kept.
			  if (aNumber.IsBigInteger()) return DivInt(aNumber);
			 decimal dividend = DecGet();
			 decimal divisor = aNumber.DecGet();
			 // Exact int division stays an int: 6 / 3 has remainder 0 and answers VInteger 2,
			 // while 7 / 2 falls through and answers VDecimal 3.5.
			 if (aNumber.IsInteger() && Decimal.Remainder(dividend, divisor) == 0) return new VInteger(value / aNumber.IntGet());
			 return new VDecimal(this.value / aNumber.DecGet());}


		public override VOop DivInt(VOop aNumber)
			{if (aNumber.IsZero()) throw new VmException("Divide by zero");
			 // C# int division truncates toward zero, so -7 DivInt 2 is -3. A divisor of any other
			 // kind, decimal included, is read through its BigIntGet and divided through
			 // bigIntDiv.
			 if (aNumber.IsInteger()) return new VInteger(value/aNumber.IntGet());
			 Object[] args = {aNumber.BigIntGet()};
			return new VBigInteger(Kernel.VmBase.bigIntDiv.Invoke
			(BigIntGet(), args));
			}

		public override VOop Eq(VOop aNumber)
			{if (aNumber.IsInteger())
				{if (value!=aNumber.IntGet()) return (Kernel.VmBase.falseObject);
				return (Kernel.VmBase.trueObject);}
			if (aNumber.IsDecimal())
				{if (value!=aNumber.DecGet()) return Kernel.VmBase.falseObject;
				return Kernel.VmBase.trueObject;}
			Object[] args = {aNumber.BigIntGet()};
			// The reflected bigIntEq answers a boxed bool, which is unboxed here before it is
			// mapped to the VM's true or false object.
			bool retobj = (bool)Kernel.VmBase.bigIntEq.Invoke(BigIntGet(), args);
			if (retobj) return Kernel.VmBase.trueObject;
			return Kernel.VmBase.falseObject;} 


		public override VOop Ge(VOop aNumber) {
			if (aNumber.IsInteger())
				{
				if (value<aNumber.IntGet()) return Kernel.VmBase.falseObject;
				return Kernel.VmBase.trueObject;}
			if (aNumber.IsDecimal())
				{
				if (value<aNumber.DecGet()) return Kernel.VmBase.falseObject;
				return Kernel.VmBase.trueObject;}
			Object[] args = {aNumber.BigIntGet()};
			bool retobj = (bool)Kernel.VmBase.bigIntGe.Invoke(BigIntGet(), args);
			if (retobj) return Kernel.VmBase.trueObject;
			return Kernel.VmBase.falseObject;} 

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("value", value);
		}


		public override VOop Gt(VOop aNumber) {
			if (aNumber.IsInteger())
				{
				if (value<=aNumber.IntGet()) return Kernel.VmBase.falseObject;
				return Kernel.VmBase.trueObject;}
			if (aNumber.IsDecimal())
				{
				if (value<=aNumber.DecGet()) return Kernel.VmBase.falseObject;
				return Kernel.VmBase.trueObject;}
			Object[] args = {aNumber.BigIntGet()};
			bool retobj = (bool)Kernel.VmBase.bigIntGt.Invoke(BigIntGet(), args);
			if (retobj) return Kernel.VmBase.trueObject;
			return Kernel.VmBase.falseObject;} 


		public override int IntGet() {return value;} 

		public override void Inc() {value += 1;}

		/// <summary>
		/// Overwrites the value of this object in place rather than making a new VInteger.
		/// </summary>
		public override void IntSet(int val) {value = val;}

		public override bool IsInteger() {return true;}

		public override bool IsMinusOne() {return value == -1;}

		public override bool IsNumber() {return true;}

		public override bool IsZero() {return value == 0;}

		public override VOop Le(VOop aNumber) {
			if (aNumber.IsInteger())
				{
				if (value>aNumber.IntGet()) return Kernel.VmBase.falseObject;
				return Kernel.VmBase.trueObject;}
			if (aNumber.IsDecimal())
				{
				if (value>aNumber.DecGet()) return Kernel.VmBase.falseObject;
				return Kernel.VmBase.trueObject;}
			Object[] args = {aNumber.BigIntGet()};
			bool retobj = (bool)Kernel.VmBase.bigIntLe.Invoke(BigIntGet(), args);
			if (retobj) return Kernel.VmBase.trueObject;
			return Kernel.VmBase.falseObject;} 


		public override VOop Lt(VOop aNumber) {
			if (aNumber.IsInteger())
				{
				if (value>=aNumber.IntGet()) return Kernel.VmBase.falseObject;
				return Kernel.VmBase.trueObject;}
			if (aNumber.IsDecimal())
				{
				if (value>=aNumber.DecGet()) return Kernel.VmBase.falseObject;
				return Kernel.VmBase.trueObject;}
			Object[] args = {aNumber.BigIntGet()};
			bool retobj = (bool)Kernel.VmBase.bigIntLt.Invoke(BigIntGet(), args);
			if (retobj) return Kernel.VmBase.trueObject;
			return Kernel.VmBase.falseObject;} 


		public override VOop Mod(VOop aNumber)
			{return new VInteger(this.value % aNumber.IntGet());}

		public override VOop Mul(VOop aNumber)
			{
			 try {
				if (aNumber.IsInteger())
					return new VInteger(checked(value * aNumber.IntGet()));
				if (aNumber.IsDecimal())
					return new VDecimal(value * aNumber.DecGet());
				Object[] arg = {aNumber.BigIntGet()};
				return new VBigInteger(Kernel.VmBase.bigIntMul.Invoke(BigIntGet(), arg));
				}
			catch (OverflowException)
				{return new VBigInteger(BigIntGet()).Mul(aNumber);}
			 }

		public override VOop Ne(VOop aNumber)
			{if (aNumber.IsInteger())
				{if (value==aNumber.IntGet()) return Kernel.VmBase.falseObject;
				return Kernel.VmBase.trueObject;}
			// Unlike Eq, every operand that is not an int, big integers included, is compared here
			// through its DecGet.
			if (value==aNumber.DecGet()) return Kernel.VmBase.falseObject;
			return Kernel.VmBase.trueObject;}

		public override VOop Negate()
			{value *= -1; return this;}

		public override VOop Sub(VOop aNumber)
			{if (aNumber.IsInteger())
				try {return new VInteger(checked(this.value - aNumber.IntGet()));}
				catch (OverflowException) {return new VBigInteger(BigIntGet()).Sub(aNumber);}
			 // Only the int branch above is overflow-checked; a decimal operand answers a VDecimal
			 // directly.
			 if (aNumber.IsDecimal())
				return new VDecimal(this.value - aNumber.DecGet());
			 // For any other operand the subtraction runs through the reflected bigIntSub on both
			 // big integer forms.
			 Object[] args = {aNumber.BigIntGet()};
			return new VBigInteger(Kernel.VmBase.bigIntSub.Invoke
				(BigIntGet(), args));
			}

		public override string ToString() {return value.ToString();} 

	}
}
