using System;
using System.IO;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using Dalsavo;
namespace Kernel {
internal class ImageBuilder : z_c_z {
    private VClass booleanClass;
    private VClass falseClass;
    private VClass objectClass;
    private VClass trueClass;

    internal ImageBuilder() {
    }

    internal void Build() {
        BuildClasses();
        BuildStandardObjects();
        z_fy_z = DateTime.Now;
    }

    private void BuildClasses() {
        z_bl_z = VClass.CreateNoSymbol("Symbol", new string[] {}, new string[] {});
        z_ak_z("Symbol", z_bl_z);
        z_bc_z = VClass.Create("MetaClass", new string[] {"thisClass"}, new string[] {});
        z_bc_z.MetaClass().SetClass(z_bc_z);
        z_bl_z.MetaClass().SetClass(z_bc_z);
        z_e_z = VClass.Create("Behavior",
            new string[] {"instanceVariables", "methodDict" , "superclass"}, new string[] {});
        z_i_z = VClass.Create("BigInteger", new string[] {}, new string[] {});
        booleanClass = VClass.Create("Boolean", new string[] {}, new string[] {});
        z_fj_z = VClass.Create("Char", new string[] {}, new string[] {});
        z_hh_z = VClass.Create("Class", new string[] {"name", "subclasses"}, new string[] {});
        z_ar_z = VClass.Create("CompiledMethod", new string[] {}, new string[] {});
        z_au_z = VClass.Create("Decimal", new string[] {}, new string[] {});
        falseClass = VClass.Create("False", new string[] {}, new string[] {});
        z_bt_z = VClass.Create("Handler", new string[] {}, new string[] {});
        z_bw_z = VClass.Create("HandlerVm", new string[] {}, new string[] {});
        z_av_z = VClass.Create("Integer", new string[] {}, new string[] {});
        z_ax_z = VClass.Create("KeyedVariable", new string[] {}, new string[] {});
        z_bb_z = VClass.Create("Message", new string[] {}, new string[] {});
        z_be_z = VClass.Create("MethodContext", new string[] {}, new string[] {});
        objectClass = VClass.Create("Object", new string[] {}, new string[] {});
        z_gb_z = VClass.Create("String", new string[] {}, new string[] {});
        trueClass = VClass.Create("True", new string[] {}, new string[] {});
        z_gg_z = VClass.Create("UndefinedObject", new string[] {}, new string[] {});
        z_e_z.SetSuperclass(objectClass);
        booleanClass.SetSuperclass(objectClass);
        z_hh_z.SetSuperclass(z_e_z);
        falseClass.SetSuperclass(booleanClass);
        z_bb_z.SetSuperclass(objectClass);
        z_bc_z.SetSuperclass(z_e_z);
        objectClass.SetSuperclass(null);
        trueClass.SetSuperclass(booleanClass);
        z_gg_z.SetSuperclass(objectClass);
        objectClass.MetaClass().SetSuperclass(z_hh_z);
        z_ak_z(z_e_z.GetName(), z_e_z);
        z_ak_z(booleanClass.GetName(), booleanClass);
        z_ak_z(z_hh_z.GetName(), z_hh_z);
        z_ak_z(falseClass.GetName(), falseClass);
        z_ak_z(z_bb_z.GetName(), z_bb_z);
        z_ak_z(z_bc_z.GetName(), z_bc_z);
        z_ak_z(objectClass.GetName(), objectClass);
        z_ak_z(trueClass.GetName(), trueClass);
        z_ak_z(z_gg_z.GetName(), z_gg_z);
    }

    private void BuildStandardObjects() {
        z_eb_z = new VInteger(-1);
        z_ec_z = new VInteger(0);
        z_ed_z = new VInteger(1);
        z_ee_z = new VInteger(2);
        z_ae_z = (VOop) z_gg_z.CreateInstance();
        z_q_z = new VBoolean(false, falseClass);
        z_p_z = new VBoolean(true, trueClass);
        z_f_z("nil", z_ae_z);
        z_f_z("false", z_q_z);
        z_f_z("true", z_p_z);
    }

}

}
