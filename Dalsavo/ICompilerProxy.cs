/*
 * Declares the same compile and parse calls as ICompiler, plus seven SetType setters that each
 * take an int for a kind such as Char, Dec, Ident, Int or Str.
 */
using System;
namespace Dalsavo {
public interface ICompilerProxy {
	
		VCompiledMethod CompileMethod(String text);
		VCompiledMethod CompileMethod(VBehavior currentClass, String text, bool install);
		DalsavoParser.IAbstractNode ParseMethod(String text);
		VClass ParseSubclass(VBehavior currentClass, String text);
		void SetTypeChar(int n); 
		void SetTypeDec(int n); 
		void SetTypeIdent(int n); 
		void SetTypeInt(int n); 
		void SetTypePseudoReceiver(int n);
		void SetTypeReservedSymbol(int n); 
		void SetTypeStr(int n); 
		}
}
