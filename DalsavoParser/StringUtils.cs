namespace DalsavoParser
{
	
	public class StringUtils
	{
		public StringUtils()
		{
		}
		
		/// <summary>
		/// Removes every trailing copy of c; an empty string stays empty.
		/// </summary>
		public static System.String stripBack(System.String s, char c)
		{
			while (s.Length > 0 && s[s.Length - 1] == c)
			{
				s = s.Substring(0, s.Length - 1);
			}
			return s;
		}
		
		/// <summary>
		/// Repeats until no character in remove ends the string, so mixed tails such as " \t \t"
		/// are all stripped.
		/// </summary>
		public static System.String stripBack(System.String s, System.String remove)
		{
			bool changed;
			do 
			{
				changed = false;
				for (int i = 0; i < remove.Length; i++)
				{
					char c = remove[i];
					while (s.Length > 0 && s[s.Length - 1] == c)
					{
						changed = true;
						s = s.Substring(0, s.Length - 1);
					}
				}
			}
			while (changed);
			return s;
		}
		
		public static System.String stripFront(System.String s, char c)
		{
			while (s.Length > 0 && s[0] == c)
			{
				s = s.Substring(1);
			}
			return s;
		}
		
		/// <summary>
		/// Same repeat-until-stable rule as stripBack, applied to the front.
		/// </summary>
		public static System.String stripFront(System.String s, System.String remove)
		{
			bool changed;
			do 
			{
				changed = false;
				for (int i = 0; i < remove.Length; i++)
				{
					char c = remove[i];
					while (s.Length > 0 && s[0] == c)
					{
						changed = true;
						s = s.Substring(1);
					}
				}
			}
			while (changed);
			return s;
		}
		
		/// <summary>
		/// Returns the text strictly between the first head and the last tail, e.g. "(ab)" with "("
		/// and ")" gives "ab"; if either is absent, or the last tail does not come after the first
		/// head, src comes back unchanged. Only a single-character head is skipped, since the
		/// result starts at h + 1.
		/// </summary>
		public static System.String stripFrontBack(System.String src, System.String head, System.String tail)
		{
			int h = src.IndexOf(head);
			int t = src.LastIndexOf(tail);
			if (h == - 1 || t == - 1 || t <= h)
				return src;
			return src.Substring(h + 1, t - (h + 1));
		}
	}
}
