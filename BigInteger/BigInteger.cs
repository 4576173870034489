namespace Dalsavo
{
	//
	// BigInteger
	//
	
	/// <summary>
	/// The type that VmBase.InitBigInteger loads by reflection from the assembly named BigInteger
	/// and that VBigInteger holds. A value never changes: every operation, Inc and Negate included,
	/// answers a new instance.
	/// </summary>
	public class BigInteger
	{
		private System.Numerics.BigInteger m_value;
		
		public BigInteger(int val)
		{
			m_value = val;
		}
		
		/// <summary>
		/// VDecimal.BigIntGet builds from a long.
		/// </summary>
		public BigInteger(long val)
		{
			m_value = val;
		}
		
		/// <summary>
		/// Parses the decimal text of ToString; literals too large for an int and the values of a
		/// loaded image come back this way.
		/// </summary>
		public BigInteger(string val)
		{
			m_value = System.Numerics.BigInteger.Parse(val);
		}
		
		private BigInteger(System.Numerics.BigInteger val)
		{
			m_value = val;
		}
		
		/// <summary>
		/// The argument is another BigInteger, or a boxed int for BitAnd, BitOr and Mod, which
		/// VBigInteger passes through IntGet.
		/// </summary>
		private static System.Numerics.BigInteger ValueOf(object aNumber)
		{
			if ( aNumber is BigInteger )
				return ((BigInteger)aNumber).m_value;
			return (int)aNumber;
		}
		
		public BigInteger Add(object aNumber)
		{
			return new BigInteger(m_value + ValueOf(aNumber));
		}
		
		public BigInteger BitAnd(object anInteger)
		{
			return new BigInteger(m_value & ValueOf(anInteger));
		}
		
		public BigInteger BitOr(object anInteger)
		{
			return new BigInteger(m_value | ValueOf(anInteger));
		}
		
		/// <summary>
		/// Truncates toward zero, as VInteger.DivInt does.
		/// </summary>
		public BigInteger Div(object aNumber)
		{
			return new BigInteger(m_value / ValueOf(aNumber));
		}
		
		public bool Eq(object aNumber)
		{
			return m_value == ValueOf(aNumber);
		}
		
		public bool Ge(object aNumber)
		{
			return m_value >= ValueOf(aNumber);
		}
		
		public bool Gt(object aNumber)
		{
			return m_value > ValueOf(aNumber);
		}
		
		public BigInteger Inc()
		{
			return new BigInteger(m_value + 1);
		}
		
		/// <summary>
		/// Throws OverflowException when the value does not fit in an int.
		/// </summary>
		public int IntValue()
		{
			return (int)m_value;
		}
		
		public bool IsZero()
		{
			return m_value.IsZero;
		}
		
		public bool Le(object aNumber)
		{
			return m_value <= ValueOf(aNumber);
		}
		
		public bool Lt(object aNumber)
		{
			return m_value < ValueOf(aNumber);
		}
		
		/// <summary>
		/// The remainder takes the sign of the receiver, as VInteger.Mod does.
		/// </summary>
		public BigInteger Mod(object aNumber)
		{
			return new BigInteger(m_value % ValueOf(aNumber));
		}
		
		public BigInteger Mul(object aNumber)
		{
			return new BigInteger(m_value * ValueOf(aNumber));
		}
		
		public BigInteger Negate()
		{
			return new BigInteger(-m_value);
		}
		
		public BigInteger Sub(object aNumber)
		{
			return new BigInteger(m_value - ValueOf(aNumber));
		}
		
		public override string ToString()
		{
			return m_value.ToString();
		}
	}
}
