/// <summary>
/// Unsigned right shifts for int and long. Negative inputs get 2 &lt;&lt; ~bits added to clear
/// sign-extended bits, so URShift(-1, 28) gives 15.
/// </summary>
internal class SupportClass
{
	public SupportClass()
	{
	}
	
	public static int URShift(int number, int bits)
	{
		if (number >= 0)
			return number >> bits;
		else
			return (number >> bits) + (2 << ~bits);
	}
	
	public static int URShift(int number, long bits)
	{
		return URShift(number, (int) bits);
	}
	
	public static long URShift(long number, int bits)
	{
		if (number >= 0)
			return number >> bits;
		else
			return (number >> bits) + (2L << ~bits);
	}
	
	public static long URShift(long number, long bits)
	{
		return URShift(number, (int) bits);
	}
}
