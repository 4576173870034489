/*
 * Declares one call that parses method text into an IAbstractNode, given an install flag and an
 * ICompileFactory.
 */
namespace Dalsavo {

	public interface IParser {
		DalsavoParser.IAbstractNode ParseMethod(string text, bool install, DalsavoParser.ICompileFactory f);
		}
}
