/*
 * Creates a fresh image in memory. BuildClasses makes the kernel classes, wires their superclass
 * and metaclass links and defines them as globals. BuildStandardObjects then makes the shared
 * integers, nil, true and false from those classes. Build must run the two in that order, because
 * nil is an instance of UndefinedObject and the booleans take the False and True classes. Build
 * finally stamps dateSaved with the current time.
 */
using System;
using System.IO;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using Dalsavo;
namespace Kernel {
internal class ImageBuilder : VmBase {
    /// <summary>
    /// These four classes are held only by the builder, and ImageRoot writes none of them under its
    /// keys.
    /// </summary>
    private VClass booleanClass;
    private VClass falseClass;
    private VClass objectClass;
    private VClass trueClass;

    internal ImageBuilder() {
    }

    internal void Build() {
        BuildClasses();
        BuildStandardObjects();
        dateSaved = DateTime.Now;
    }

    private void BuildClasses() {
        // Symbol is made first, with CreateNoSymbol, and its metaclass gets MetaClass as its class
        // only once MetaClass exists, two steps below.
        symbolClass = VClass.CreateNoSymbol("Symbol", new string[] {}, new string[] {});
        DefineGlobal("Symbol", symbolClass);
        metaClassClass = VClass.Create("MetaClass", new string[] {"thisClass"}, new string[] {});
        // MetaClass's own metaclass is made an instance of MetaClass, closing the loop.
        metaClassClass.MetaClass().SetClass(metaClassClass);
        symbolClass.MetaClass().SetClass(metaClassClass);
        behaviorClass = VClass.Create("Behavior",
            new string[] {"instanceVariables", "methodDict" , "superclass"}, new string[] {});
        bigIntegerClass = VClass.Create("BigInteger", new string[] {}, new string[] {});
        booleanClass = VClass.Create("Boolean", new string[] {}, new string[] {});
        charClass = VClass.Create("Char", new string[] {}, new string[] {});
        classClass = VClass.Create("Class", new string[] {"name", "subclasses"}, new string[] {});
        compiledMethodClass = VClass.Create("CompiledMethod", new string[] {}, new string[] {});
        decimalClass = VClass.Create("Decimal", new string[] {}, new string[] {});
        falseClass = VClass.Create("False", new string[] {}, new string[] {});
        handlerClass = VClass.Create("Handler", new string[] {}, new string[] {});
        handlerVmClass = VClass.Create("HandlerVm", new string[] {}, new string[] {});
        integerClass = VClass.Create("Integer", new string[] {}, new string[] {});
        keyedVariableClass = VClass.Create("KeyedVariable", new string[] {}, new string[] {});
        messageClass = VClass.Create("Message", new string[] {}, new string[] {});
        methodContextClass = VClass.Create("MethodContext", new string[] {}, new string[] {});
        objectClass = VClass.Create("Object", new string[] {}, new string[] {});
        stringClass = VClass.Create("String", new string[] {}, new string[] {});
        trueClass = VClass.Create("True", new string[] {}, new string[] {});
        undefinedObjectClass = VClass.Create("UndefinedObject", new string[] {}, new string[] {});
        // Object is the root with no superclass, and Object's metaclass inherits from Class.
        // Lookups that pass Object's metaclass therefore continue to Class and then Behavior.
        behaviorClass.SetSuperclass(objectClass);
        booleanClass.SetSuperclass(objectClass);
        classClass.SetSuperclass(behaviorClass);
        falseClass.SetSuperclass(booleanClass);
        messageClass.SetSuperclass(objectClass);
        metaClassClass.SetSuperclass(behaviorClass);
        objectClass.SetSuperclass(null);
        trueClass.SetSuperclass(booleanClass);
        undefinedObjectClass.SetSuperclass(objectClass);
        objectClass.MetaClass().SetSuperclass(classClass);
        // Only these nine classes and Symbol are defined as globals here; the other classes
        // created above are kept only in their fields.
        DefineGlobal(behaviorClass.GetName(), behaviorClass);
        DefineGlobal(booleanClass.GetName(), booleanClass);
        DefineGlobal(classClass.GetName(), classClass);
        DefineGlobal(falseClass.GetName(), falseClass);
        DefineGlobal(messageClass.GetName(), messageClass);
        DefineGlobal(metaClassClass.GetName(), metaClassClass);
        DefineGlobal(objectClass.GetName(), objectClass);
        DefineGlobal(trueClass.GetName(), trueClass);
        DefineGlobal(undefinedObjectClass.GetName(), undefinedObjectClass);
    }

    private void BuildStandardObjects() {
        // Small integers, nil and the booleans are created once here and registered under nil,
        // false and true; the booleans carry the False and True classes built above.
        minusOneObject = new VInteger(-1);
        zeroObject = new VInteger(0);
        oneObject = new VInteger(1);
        twoObject = new VInteger(2);
        nilObject = (VOop) undefinedObjectClass.CreateInstance();
        falseObject = new VBoolean(false, falseClass);
        trueObject = new VBoolean(true, trueClass);
        RegisterKernelClass("nil", nilObject);
        RegisterKernelClass("false", falseObject);
        RegisterKernelClass("true", trueObject);
    }

}

}
