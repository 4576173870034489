/*
 * Recognition error for input that parses but breaks a semantic rule. The constructor taking only
 * a file and line passes -1 as the column.
 */
using System;
namespace DalsavoParser
{
	
	public class SemanticException:RecognitionException
	{
		public SemanticException(System.String s)
			: base(s)
		{
		}
		
		/// <summary>Deprecated - use a different constructor! </summary>
		[Obsolete("Replaced by SemanticException(string, string, int, int) since version 2.7.2.6", false)]
		public SemanticException(System.String s, System.String fileName, int line):this(s, fileName, line, - 1)
		{
		}
		
		public SemanticException(System.String s, System.String fileName, int line, int column):base(s, fileName, line, column)
		{
		}
	}
}
