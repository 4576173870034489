/*
 * Builds parse tree nodes while a method is parsed. It has one Make call per construct, from
 * literals, variables and temporaries up to messages, cascades, blocks, returns and whole methods,
 * plus Error for reporting problems. The get..._Pattern calls each answer an int code for a
 * message form, such as the normal form, ifTrue and ifFalse variants, logical and or or, whileTrue
 * and whileFalse loops, index ranges, select expressions and the ifNull and ifNotNull variants.
 * Callers compare against these answered codes instead of fixed numbers.
 */
namespace DalsavoParser {
    using System;
    using System.Collections;
    using Dalsavo;
    
    public interface ICompileFactory {
	
		IAbstractNode MakeAssignment(IAbstractNode aVariable, IAbstractNode parseNode);
		IAbstractNode MakeBlock(ArrayList argList, ArrayList stmtList, bool returns);
		IAbstractNode MakeCascade(IAbstractNode receiver, ArrayList msgs);
		IAbstractNode MakeArray(ArrayList array);
		IAbstractNode MakeLiteral(String text, int type);
		IAbstractNode MakeMessage(IAbstractNode aReceiver, String aSelector, ArrayList arguments, int msgType);
		IAbstractNode MakeMethod(String selector, ArrayList argList, ArrayList tempList, String primitive, ArrayList statements, bool ret);
		IAbstractNode MakeReturn(IAbstractNode expression);
		IAbstractNode MakeVariable(String name, int level);
		IAbstractNode MakeTemporary(String name, int level);
		void Error(String msg);
		int getNormalPattern();
		int getIfTrue_Pattern();
		int getIfFalse_Pattern();
		int getIfTrue_Else_Pattern();
		int getIfFalse_Else_Pattern();
		int getLogicalAnd_Pattern();
		int getLogicalOr_Pattern();
		int getWhileFalse_Pattern();
		int getWhileTrue_Pattern();
		int getWhileFalseDoNothing_Pattern();
		int getWhileTrueDoNothing_Pattern();
		int getIndexFromTo_Pattern();
		int getIndexFromToBy_Pattern();
		int getSelectExpr_Pattern();
		int getSelectExprDefault_Pattern();
		int getIfNull_Pattern();
		int getIfNotNull_Pattern();
		int getIfNullElse_Pattern();
		int getIfNotNullElse_Pattern();
		}
}
