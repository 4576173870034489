/*
 * Declares compiling method text, with or without a target class and install flag, and parsing
 * methods and subclass definitions.
 */
using System;


namespace Dalsavo {
public interface ICompiler {

		VCompiledMethod CompileMethod(String text);
		VCompiledMethod CompileMethod(VBehavior currentClass, String text, bool install);
		DalsavoParser.IAbstractNode ParseMethod(String text);
		VClass ParseSubclass(VBehavior currentClass, String text);
		}
}
