/*
 * Serves as the root object of a saved image. GetObjectData writes the base class's data and then
 * each kernel class, standard object and standard selector under a string key. When
 * BinaryFormatter rebuilds the root, the protected constructor reads the same keys back into the
 * same fields. The two lists must stay paired key for key, since SerializationInfo matches values
 * by name, not position, and GetValue throws when a key is absent. ImageLoader.SaveImage
 * serializes a new ImageRoot, and ImageLoader.Load deserializes one and discards the returned
 * object.
 */
using Dalsavo;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

namespace Kernel {
/// <summary>
/// BinaryFormatter requires Serializable. Because GetObjectData is overridden, the formatter uses
/// these key-value lists and the protected constructor instead of copying fields itself.
/// </summary>
[Serializable]
internal class ImageRoot : VmBase
{
    /// <summary>
    /// SaveImage creates this with no arguments; what it writes is the inherited fields as they
    /// stand at save time.
    /// </summary>
    internal ImageRoot()
    {
    }

    /// <summary>
    /// The formatter calls this during Load. The base constructor restores VmBase's own entries
    /// first, then each field is read with the key and type GetObjectData used.
    /// </summary>
    protected ImageRoot(SerializationInfo info, StreamingContext context) :
        base(info, context)
    {
        // GetValue returns object, so each result is cast back to the field's type.
        arrayClass = (VClass)info.GetValue("arrayClass", typeof(VClass));
        behaviorClass = (VClass)info.GetValue("behaviorClass", typeof(VClass));
        bigIntegerClass = (VClass)info.GetValue("bigIntegerClass", typeof(VClass));
        blockContextClass = (VClass)info.GetValue("blockContextClass", typeof(VClass));
        charClass = (VClass)info.GetValue("charClass", typeof(VClass));
        classClass = (VClass)info.GetValue("classClass", typeof(VClass));
        compiledMethodClass = (VClass)info.GetValue("compiledMethodClass", typeof(VClass));
        decimalClass = (VClass)info.GetValue("decimalClass", typeof(VClass));
        handlerClass = (VClass)info.GetValue("handlerClass", typeof(VClass));
        handlerVmClass = (VClass)info.GetValue("handlerVmClass", typeof(VClass));
        integerClass = (VClass)info.GetValue("integerClass", typeof(VClass));
        keyedVariableClass = (VClass)info.GetValue("keyedVariableClass", typeof(VClass));
        messageClass = (VClass)info.GetValue("messageClass", typeof(VClass));
        metaClassClass = (VClass)info.GetValue("metaClassClass", typeof(VClass));
        methodContextClass = (VClass)info.GetValue("methodContextClass", typeof(VClass));
        stringClass = (VClass)info.GetValue("stringClass", typeof(VClass));
        symbolClass = (VClass)info.GetValue("symbolClass", typeof(VClass));
        // Two keys differ from their field names: undefinedObjectClass is read from
        // "undefinedClass" and unmappedObjectClass from "unMappedObjectClass", matching what
        // GetObjectData writes. Renaming a key on only one side makes GetValue throw on load.
        undefinedObjectClass = (VClass)info.GetValue("undefinedClass", typeof(VClass));
        unmappedObjectClass = (VClass)info.GetValue("unMappedObjectClass", typeof(VClass));
        // The shared integers, nil and booleans are saved as objects in the graph, so after load
        // these fields hold the deserialized instances, not ones built by ImageBuilder.
        falseObject = (VOop)info.GetValue("falseObject", typeof(VOop));
        minusOneObject = (VOop)info.GetValue("minusOneObject", typeof(VOop));
        nilObject = (VOop)info.GetValue("nilObject", typeof(VOop));
        oneObject = (VOop)info.GetValue("oneObject", typeof(VOop));
        trueObject = (VOop)info.GetValue("trueObject", typeof(VOop));
        twoObject = (VOop)info.GetValue("twoObject", typeof(VOop));
        zeroObject = (VOop)info.GetValue("zeroObject", typeof(VOop));
        // A symbol referenced both here and elsewhere in the saved graph is restored as one
        // instance, since BinaryFormatter keeps object identity within a single stream.
        stdSelectorAdd = (VSymbol)info.GetValue("stdSelectorAdd", typeof(VSymbol));
        stdSelectorSubtract = (VSymbol)info.GetValue("stdSelectorSubtract", typeof(VSymbol));
        stdSelectorLt = (VSymbol)info.GetValue("stdSelectorLt", typeof(VSymbol));
        stdSelectorGt = (VSymbol)info.GetValue("stdSelectorGt", typeof(VSymbol));
        stdSelectorLe = (VSymbol)info.GetValue("stdSelectorLe", typeof(VSymbol));
        stdSelectorGe = (VSymbol)info.GetValue("stdSelectorGe", typeof(VSymbol));
        stdSelectorEq = (VSymbol)info.GetValue("stdSelectorEq", typeof(VSymbol));
        stdSelectorNe = (VSymbol)info.GetValue("stdSelectorNe", typeof(VSymbol));
        stdSelectorMultiply = (VSymbol)info.GetValue("stdSelectorMultiply", typeof(VSymbol));
        stdSelectorDivide = (VSymbol)info.GetValue("stdSelectorDivide", typeof(VSymbol));
        stdSelectorMod = (VSymbol)info.GetValue("stdSelectorMod", typeof(VSymbol));
        stdSelectorDivideInt = (VSymbol)info.GetValue("stdSelectorDivideInt", typeof(VSymbol));
        stdSelectorBitAnd = (VSymbol)info.GetValue("stdSelectorBitAnd", typeof(VSymbol));
        stdSelectorBitOr = (VSymbol)info.GetValue("stdSelectorBitOr", typeof(VSymbol));
        stdSelectorAt = (VSymbol)info.GetValue("stdSelectorAt", typeof(VSymbol));
        stdSelectorAtPut = (VSymbol)info.GetValue("stdSelectorAtPut", typeof(VSymbol));
        stdSelectorEquals = (VSymbol)info.GetValue("stdSelectorEquals", typeof(VSymbol));
        stdSelectorClass = (VSymbol)info.GetValue("stdSelectorClass", typeof(VSymbol));
        stdSelectorBlockCopy = (VSymbol)info.GetValue("stdSelectorBlockCopy", typeof(VSymbol));
        stdSelectorValue = (VSymbol)info.GetValue("stdSelectorValue", typeof(VSymbol));
        stdSelectorValueArg = (VSymbol)info.GetValue("stdSelectorValueArg", typeof(VSymbol));
        stdSelectorValueWithArguments = (VSymbol)info.GetValue("stdSelectorValueWithArguments", typeof(VSymbol));
        stdSelectorPerform = (VSymbol)info.GetValue("stdSelectorPerform", typeof(VSymbol));
        stdSelectorPerformArg = (VSymbol)info.GetValue("stdSelectorPerformArg", typeof(VSymbol));
        stdSelectorPerformWithArguments = (VSymbol)info.GetValue("stdSelectorPerformWithArguments", typeof(VSymbol));
        subclassSelector = (VSymbol)info.GetValue("subclassSelector", typeof(VSymbol));
        subclassSelectorMapped = (VSymbol)info.GetValue("subclassSelectorMapped", typeof(VSymbol));

    }
    /// <summary>
    /// Writes the image. The formatter calls this once for the root and then serializes each value
    /// added, following references from these classes and objects through the rest of the graph.
    /// </summary>
    public override void GetObjectData(SerializationInfo info,
        StreamingContext context)
    {
        // VmBase adds its own entries here; without this call the base constructor would find none
        // of its keys on load.
        base.GetObjectData(info, context);
        // Each value is added with an explicit declared type so it reads back with the same type
        // in the constructor.
        info.AddValue("arrayClass", arrayClass, typeof(VClass));
        info.AddValue("behaviorClass", behaviorClass, typeof(VClass));
        info.AddValue("bigIntegerClass", bigIntegerClass, typeof(VClass));
        info.AddValue("blockContextClass", blockContextClass, typeof(VClass));
        info.AddValue("charClass", charClass, typeof(VClass));
        info.AddValue("classClass", classClass, typeof(VClass));
        info.AddValue("compiledMethodClass", compiledMethodClass, typeof(VClass));
        info.AddValue("decimalClass", decimalClass, typeof(VClass));
        info.AddValue("handlerClass", handlerClass, typeof(VClass));
        info.AddValue("handlerVmClass", handlerVmClass, typeof(VClass));
        info.AddValue("integerClass", integerClass, typeof(VClass));
        info.AddValue("keyedVariableClass", keyedVariableClass, typeof(VClass));
        info.AddValue("messageClass", messageClass, typeof(VClass));
        info.AddValue("metaClassClass", metaClassClass, typeof(VClass));
        info.AddValue("methodContextClass", methodContextClass, typeof(VClass));
        info.AddValue("stringClass", stringClass, typeof(VClass));
        info.AddValue("symbolClass", symbolClass, typeof(VClass));
        // Key "undefinedClass" holds undefinedObjectClass; the constructor reads that same key.
        info.AddValue("undefinedClass", undefinedObjectClass, typeof(VClass));
        info.AddValue("unMappedObjectClass", unmappedObjectClass, typeof(VClass));
        // For example, nilObject is written under "nilObject" here and read from "nilObject" in
        // the constructor. Adding a new kernel field means adding one AddValue here and one
        // GetValue there with the same key and type.
        info.AddValue("falseObject", falseObject, typeof(VOop));
        info.AddValue("minusOneObject", minusOneObject, typeof(VOop));
        info.AddValue("nilObject", nilObject, typeof(VOop));
        info.AddValue("oneObject", oneObject, typeof(VOop));
        info.AddValue("trueObject", trueObject, typeof(VOop));
        info.AddValue("twoObject", twoObject, typeof(VOop));
        info.AddValue("zeroObject", zeroObject, typeof(VOop));
        info.AddValue("stdSelectorAdd", stdSelectorAdd, typeof(VSymbol));
        info.AddValue("stdSelectorSubtract", stdSelectorSubtract, typeof(VSymbol));
        info.AddValue("stdSelectorLt", stdSelectorLt, typeof(VSymbol));
        info.AddValue("stdSelectorGt", stdSelectorGt, typeof(VSymbol));
        info.AddValue("stdSelectorLe", stdSelectorLe, typeof(VSymbol));
        info.AddValue("stdSelectorGe", stdSelectorGe, typeof(VSymbol));
        info.AddValue("stdSelectorEq", stdSelectorEq, typeof(VSymbol));
        info.AddValue("stdSelectorNe", stdSelectorNe, typeof(VSymbol));
        info.AddValue("stdSelectorMultiply", stdSelectorMultiply, typeof(VSymbol));
        info.AddValue("stdSelectorDivide", stdSelectorDivide, typeof(VSymbol));
        info.AddValue("stdSelectorMod", stdSelectorMod, typeof(VSymbol));
        info.AddValue("stdSelectorDivideInt", stdSelectorDivideInt, typeof(VSymbol));
        info.AddValue("stdSelectorBitAnd", stdSelectorBitAnd, typeof(VSymbol));
        info.AddValue("stdSelectorBitOr", stdSelectorBitOr, typeof(VSymbol));
        info.AddValue("stdSelectorAt", stdSelectorAt, typeof(VSymbol));
        info.AddValue("stdSelectorAtPut", stdSelectorAtPut, typeof(VSymbol));
        info.AddValue("stdSelectorEquals", stdSelectorEquals, typeof(VSymbol));
        info.AddValue("stdSelectorClass", stdSelectorClass, typeof(VSymbol));
        info.AddValue("stdSelectorBlockCopy", stdSelectorBlockCopy, typeof(VSymbol));
        info.AddValue("stdSelectorValue", stdSelectorValue, typeof(VSymbol));
        info.AddValue("stdSelectorValueArg", stdSelectorValueArg, typeof(VSymbol));
        info.AddValue("stdSelectorValueWithArguments", stdSelectorValueWithArguments, typeof(VSymbol));
        info.AddValue("stdSelectorPerform", stdSelectorPerform, typeof(VSymbol));
        info.AddValue("stdSelectorPerformArg", stdSelectorPerformArg, typeof(VSymbol));
        info.AddValue("stdSelectorPerformWithArguments", stdSelectorPerformWithArguments, typeof(VSymbol));
        // The subclass selectors close the list, mirroring the last two reads in the constructor.
        info.AddValue("subclassSelector", subclassSelector, typeof(VSymbol));
        info.AddValue("subclassSelectorMapped", subclassSelectorMapped, typeof(VSymbol));
    }
}

}
