using Dalsavo;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

namespace Kernel {
[Serializable]
internal class ImageRoot : VmBase
{
    internal ImageRoot()
    {
    }

    protected ImageRoot(SerializationInfo info, StreamingContext context) :
        base(info, context)
    {
        arrayClass = (VClass)info.GetValue("arrayClass", typeof(VClass));
        behaviorClass = (VClass)info.GetValue("behaviorClass", typeof(VClass));
        bigIntegerClass = (VClass)info.GetValue("bigIntegerClass", typeof(VClass));
        blockContextClass = (VClass)info.GetValue("blockContextClass", typeof(VClass));
        charClass = (VClass)info.GetValue("charClass", typeof(VClass));
        classClass = (VClass)info.GetValue("classClass", typeof(VClass));
        compiledMethodClass = (VClass)info.GetValue("compiledMethodClass", typeof(VClass));
        decimalClass = (VClass)info.GetValue("decimalClass", typeof(VClass));
        handlerClass = (VClass)info.GetValue("handlerClass", typeof(VClass));
        handleVmClass = (VClass)info.GetValue("handlerVmClass", typeof(VClass));
        integerClass = (VClass)info.GetValue("integerClass", typeof(VClass));
        keyedVariableClass = (VClass)info.GetValue("keyedVariableClass", typeof(VClass));
        messageClass = (VClass)info.GetValue("messageClass", typeof(VClass));
        metaClassClass = (VClass)info.GetValue("metaClassClass", typeof(VClass));
        methodContextClass = (VClass)info.GetValue("methodContextClass", typeof(VClass));
        stringClass = (VClass)info.GetValue("stringClass", typeof(VClass));
        symbolClass = (VClass)info.GetValue("symbolClass", typeof(VClass));
        undefinedObjectClass = (VClass)info.GetValue("undefinedClass", typeof(VClass));
        unmappedObjectClass = (VClass)info.GetValue("unMappedObjectClass", typeof(VClass));
        falseObject = (VOop)info.GetValue("falseObject", typeof(VOop));
        specialObject1 = (VOop)info.GetValue("minusOneObject", typeof(VOop));
        nilObject = (VOop)info.GetValue("nilObject", typeof(VOop));
        specialObject2 = (VOop)info.GetValue("oneObject", typeof(VOop));
        trueObject = (VOop)info.GetValue("trueObject", typeof(VOop));
        specialObject3 = (VOop)info.GetValue("twoObject", typeof(VOop));
        specialObject4 = (VOop)info.GetValue("zeroObject", typeof(VOop));
        specialSelector1 = (VSymbol)info.GetValue("stdSelectorAdd", typeof(VSymbol));
        specialSelector22 = (VSymbol)info.GetValue("stdSelectorSubtract", typeof(VSymbol));
        specialSelector15 = (VSymbol)info.GetValue("stdSelectorLt", typeof(VSymbol));
        specialSelector13 = (VSymbol)info.GetValue("stdSelectorGt", typeof(VSymbol));
        specialSelector14 = (VSymbol)info.GetValue("stdSelectorLe", typeof(VSymbol));
        specialSelector12 = (VSymbol)info.GetValue("stdSelectorGe", typeof(VSymbol));
        specialSelector10 = (VSymbol)info.GetValue("stdSelectorEq", typeof(VSymbol));
        specialSelector18 = (VSymbol)info.GetValue("stdSelectorNe", typeof(VSymbol));
        specialSelector17 = (VSymbol)info.GetValue("stdSelectorMultiply", typeof(VSymbol));
        specialSelector8 = (VSymbol)info.GetValue("stdSelectorDivide", typeof(VSymbol));
        specialSelector16 = (VSymbol)info.GetValue("stdSelectorMod", typeof(VSymbol));
        specialSelector9 = (VSymbol)info.GetValue("stdSelectorDivideInt", typeof(VSymbol));
        specialSelector4 = (VSymbol)info.GetValue("stdSelectorBitAnd", typeof(VSymbol));
        specialSelector5 = (VSymbol)info.GetValue("stdSelectorBitOr", typeof(VSymbol));
        specialSelector2 = (VSymbol)info.GetValue("stdSelectorAt", typeof(VSymbol));
        specialSelector3 = (VSymbol)info.GetValue("stdSelectorAtPut", typeof(VSymbol));
        specialSelector11 = (VSymbol)info.GetValue("stdSelectorEquals", typeof(VSymbol));
        specialSelector7 = (VSymbol)info.GetValue("stdSelectorClass", typeof(VSymbol));
        specialSelector6 = (VSymbol)info.GetValue("stdSelectorBlockCopy", typeof(VSymbol));
        specialSelector23 = (VSymbol)info.GetValue("stdSelectorValue", typeof(VSymbol));
        specialSelector24 = (VSymbol)info.GetValue("stdSelectorValueArg", typeof(VSymbol));
        specialSelector25 = (VSymbol)info.GetValue("stdSelectorValueWithArguments", typeof(VSymbol));
        specialSelector19 = (VSymbol)info.GetValue("stdSelectorPerform", typeof(VSymbol));
        specialSelector20 = (VSymbol)info.GetValue("stdSelectorPerformArg", typeof(VSymbol));
        specialSelector21 = (VSymbol)info.GetValue("stdSelectorPerformWithArguments", typeof(VSymbol));
        reservedSymbol1 = (VSymbol)info.GetValue("subclassSelector", typeof(VSymbol));
        reservedSymbol2 = (VSymbol)info.GetValue("subclassSelectorMapped", typeof(VSymbol));

    }
    public override void GetObjectData(SerializationInfo info,
        StreamingContext context)
    {
        base.GetObjectData(info, context);
        info.AddValue("arrayClass", arrayClass, typeof(VClass));
        info.AddValue("behaviorClass", behaviorClass, typeof(VClass));
        info.AddValue("bigIntegerClass", bigIntegerClass, typeof(VClass));
        info.AddValue("blockContextClass", blockContextClass, typeof(VClass));
        info.AddValue("charClass", charClass, typeof(VClass));
        info.AddValue("classClass", classClass, typeof(VClass));
        info.AddValue("compiledMethodClass", compiledMethodClass, typeof(VClass));
        info.AddValue("decimalClass", decimalClass, typeof(VClass));
        info.AddValue("handlerClass", handlerClass, typeof(VClass));
        info.AddValue("handlerVmClass", handleVmClass, typeof(VClass));
        info.AddValue("integerClass", integerClass, typeof(VClass));
        info.AddValue("keyedVariableClass", keyedVariableClass, typeof(VClass));
        info.AddValue("messageClass", messageClass, typeof(VClass));
        info.AddValue("metaClassClass", metaClassClass, typeof(VClass));
        info.AddValue("methodContextClass", methodContextClass, typeof(VClass));
        info.AddValue("stringClass", stringClass, typeof(VClass));
        info.AddValue("symbolClass", symbolClass, typeof(VClass));
        info.AddValue("undefinedClass", undefinedObjectClass, typeof(VClass));
        info.AddValue("unMappedObjectClass", unmappedObjectClass, typeof(VClass));
        info.AddValue("falseObject", falseObject, typeof(VOop));
        info.AddValue("minusOneObject", specialObject1, typeof(VOop));
        info.AddValue("nilObject", nilObject, typeof(VOop));
        info.AddValue("oneObject", specialObject2, typeof(VOop));
        info.AddValue("trueObject", trueObject, typeof(VOop));
        info.AddValue("twoObject", specialObject3, typeof(VOop));
        info.AddValue("zeroObject", specialObject4, typeof(VOop));
        info.AddValue("stdSelectorAdd", specialSelector1, typeof(VSymbol));
        info.AddValue("stdSelectorSubtract", specialSelector22, typeof(VSymbol));
        info.AddValue("stdSelectorLt", specialSelector15, typeof(VSymbol));
        info.AddValue("stdSelectorGt", specialSelector13, typeof(VSymbol));
        info.AddValue("stdSelectorLe", specialSelector14, typeof(VSymbol));
        info.AddValue("stdSelectorGe", specialSelector12, typeof(VSymbol));
        info.AddValue("stdSelectorEq", specialSelector10, typeof(VSymbol));
        info.AddValue("stdSelectorNe", specialSelector18, typeof(VSymbol));
        info.AddValue("stdSelectorMultiply", specialSelector17, typeof(VSymbol));
        info.AddValue("stdSelectorDivide", specialSelector8, typeof(VSymbol));
        info.AddValue("stdSelectorMod", specialSelector16, typeof(VSymbol));
        info.AddValue("stdSelectorDivideInt", specialSelector9, typeof(VSymbol));
        info.AddValue("stdSelectorBitAnd", specialSelector4, typeof(VSymbol));
        info.AddValue("stdSelectorBitOr", specialSelector5, typeof(VSymbol));
        info.AddValue("stdSelectorAt", specialSelector2, typeof(VSymbol));
        info.AddValue("stdSelectorAtPut", specialSelector3, typeof(VSymbol));
        info.AddValue("stdSelectorEquals", specialSelector11, typeof(VSymbol));
        info.AddValue("stdSelectorClass", specialSelector7, typeof(VSymbol));
        info.AddValue("stdSelectorBlockCopy", specialSelector6, typeof(VSymbol));
        info.AddValue("stdSelectorValue", specialSelector23, typeof(VSymbol));
        info.AddValue("stdSelectorValueArg", specialSelector24, typeof(VSymbol));
        info.AddValue("stdSelectorValueWithArguments", specialSelector25, typeof(VSymbol));
        info.AddValue("stdSelectorPerform", specialSelector19, typeof(VSymbol));
        info.AddValue("stdSelectorPerformArg", specialSelector20, typeof(VSymbol));
        info.AddValue("stdSelectorPerformWithArguments", specialSelector21, typeof(VSymbol));
        info.AddValue("subclassSelector", reservedSymbol1, typeof(VSymbol));
        info.AddValue("subclassSelectorMapped", reservedSymbol2, typeof(VSymbol));
    }
}

}
