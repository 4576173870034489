/*
 * Scanner error for a character that no rule accepts. It records the character and builds the
 * message on demand, quoting a printable ASCII character and writing any other as hex.
 */
namespace DalsavoParser
{
	
	public class NoViableAltForCharException:RecognitionException
	{
		public char foundChar;
		
		public NoViableAltForCharException(char c, CharScanner scanner):base("NoViableAlt", scanner.getFilename(), scanner.getLine(), scanner.getColumn())
		{
			foundChar = c;
		}
		
		public NoViableAltForCharException(char c, System.String fileName, int line, int column):base("NoViableAlt", fileName, line, column)
		{
			foundChar = c;
		}
		
		override public System.String Message
		{
			get
			{
				System.Text.StringBuilder mesg = new System.Text.StringBuilder("unexpected char: ");
				// ' ' to '~' is the printable ASCII range 0x20 to 0x7E.
				if (foundChar >= ' ' && foundChar <= '~')
				{
					mesg.Append('\'');
					mesg.Append(foundChar);
					mesg.Append('\'');
				}
				else
				{
					mesg.Append("0x");
					// Writes the high nibble and then the low nibble as hex digits, so a tab (9)
					// shows as "0x09". '0' | i equals '0' + i for i below 10.
					int i = (int) foundChar >> 4;
					if (i < 10)
						mesg.Append((char) ('0' | i));
					else
						mesg.Append((char) ('A' + i - 10));
					i = (int) foundChar & 0xf;
					if (i < 10)
						mesg.Append((char) ('0' | i));
					else
						mesg.Append((char) ('A' + i - 10));
				}
				return mesg.ToString();
			}
			
		}
	}
}
