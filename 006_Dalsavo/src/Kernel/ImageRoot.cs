using Dalsavo;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

namespace Kernel {
[Serializable]
internal class ImageRoot : z_c_z
{
    internal ImageRoot()
    {
    }

    protected ImageRoot(SerializationInfo info, StreamingContext context) :
        base(info, context)
    {
        z_bi_z = (VClass)info.GetValue("arrayClass", typeof(VClass));
        z_e_z = (VClass)info.GetValue("behaviorClass", typeof(VClass));
        z_i_z = (VClass)info.GetValue("bigIntegerClass", typeof(VClass));
        z_ac_z = (VClass)info.GetValue("blockContextClass", typeof(VClass));
        z_fj_z = (VClass)info.GetValue("charClass", typeof(VClass));
        z_hh_z = (VClass)info.GetValue("classClass", typeof(VClass));
        z_ar_z = (VClass)info.GetValue("compiledMethodClass", typeof(VClass));
        z_au_z = (VClass)info.GetValue("decimalClass", typeof(VClass));
        z_bt_z = (VClass)info.GetValue("handlerClass", typeof(VClass));
        z_bw_z = (VClass)info.GetValue("handlerVmClass", typeof(VClass));
        z_av_z = (VClass)info.GetValue("integerClass", typeof(VClass));
        z_ax_z = (VClass)info.GetValue("keyedVariableClass", typeof(VClass));
        z_bb_z = (VClass)info.GetValue("messageClass", typeof(VClass));
        z_bc_z = (VClass)info.GetValue("metaClassClass", typeof(VClass));
        z_be_z = (VClass)info.GetValue("methodContextClass", typeof(VClass));
        z_gb_z = (VClass)info.GetValue("stringClass", typeof(VClass));
        z_bl_z = (VClass)info.GetValue("symbolClass", typeof(VClass));
        z_gg_z = (VClass)info.GetValue("undefinedClass", typeof(VClass));
        z_bn_z = (VClass)info.GetValue("unMappedObjectClass", typeof(VClass));
        z_q_z = (VOop)info.GetValue("falseObject", typeof(VOop));
        z_eb_z = (VOop)info.GetValue("minusOneObject", typeof(VOop));
        z_ae_z = (VOop)info.GetValue("nilObject", typeof(VOop));
        z_ed_z = (VOop)info.GetValue("oneObject", typeof(VOop));
        z_p_z = (VOop)info.GetValue("trueObject", typeof(VOop));
        z_ee_z = (VOop)info.GetValue("twoObject", typeof(VOop));
        z_ec_z = (VOop)info.GetValue("zeroObject", typeof(VOop));
        z_ef_z = (VSymbol)info.GetValue("stdSelectorAdd", typeof(VSymbol));
        z_eg_z = (VSymbol)info.GetValue("stdSelectorSubtract", typeof(VSymbol));
        z_eh_z = (VSymbol)info.GetValue("stdSelectorLt", typeof(VSymbol));
        z_ei_z = (VSymbol)info.GetValue("stdSelectorGt", typeof(VSymbol));
        z_ej_z = (VSymbol)info.GetValue("stdSelectorLe", typeof(VSymbol));
        z_ek_z = (VSymbol)info.GetValue("stdSelectorGe", typeof(VSymbol));
        z_el_z = (VSymbol)info.GetValue("stdSelectorEq", typeof(VSymbol));
        z_em_z = (VSymbol)info.GetValue("stdSelectorNe", typeof(VSymbol));
        z_en_z = (VSymbol)info.GetValue("stdSelectorMultiply", typeof(VSymbol));
        z_eo_z = (VSymbol)info.GetValue("stdSelectorDivide", typeof(VSymbol));
        z_ep_z = (VSymbol)info.GetValue("stdSelectorMod", typeof(VSymbol));
        z_eq_z = (VSymbol)info.GetValue("stdSelectorDivideInt", typeof(VSymbol));
        z_er_z = (VSymbol)info.GetValue("stdSelectorBitAnd", typeof(VSymbol));
        z_es_z = (VSymbol)info.GetValue("stdSelectorBitOr", typeof(VSymbol));
        z_et_z = (VSymbol)info.GetValue("stdSelectorAt", typeof(VSymbol));
        z_eu_z = (VSymbol)info.GetValue("stdSelectorAtPut", typeof(VSymbol));
        z_ge_z = (VSymbol)info.GetValue("stdSelectorEquals", typeof(VSymbol));
        z_gd_z = (VSymbol)info.GetValue("stdSelectorClass", typeof(VSymbol));
        z_gc_z = (VSymbol)info.GetValue("stdSelectorBlockCopy", typeof(VSymbol));
        z_dh_z = (VSymbol)info.GetValue("stdSelectorValue", typeof(VSymbol));
        z_ev_z = (VSymbol)info.GetValue("stdSelectorValueArg", typeof(VSymbol));
        z_ew_z = (VSymbol)info.GetValue("stdSelectorValueWithArguments", typeof(VSymbol));
        z_ex_z = (VSymbol)info.GetValue("stdSelectorPerform", typeof(VSymbol));
        z_ey_z = (VSymbol)info.GetValue("stdSelectorPerformArg", typeof(VSymbol));
        z_fz_z = (VSymbol)info.GetValue("stdSelectorPerformWithArguments", typeof(VSymbol));
        z_al_z = (VSymbol)info.GetValue("subclassSelector", typeof(VSymbol));
        z_am_z = (VSymbol)info.GetValue("subclassSelectorMapped", typeof(VSymbol));

    }
    public override void GetObjectData(SerializationInfo info,
        StreamingContext context)
    {
        base.GetObjectData(info, context);
        info.AddValue("arrayClass", z_bi_z, typeof(VClass));
        info.AddValue("behaviorClass", z_e_z, typeof(VClass));
        info.AddValue("bigIntegerClass", z_i_z, typeof(VClass));
        info.AddValue("blockContextClass", z_ac_z, typeof(VClass));
        info.AddValue("charClass", z_fj_z, typeof(VClass));
        info.AddValue("classClass", z_hh_z, typeof(VClass));
        info.AddValue("compiledMethodClass", z_ar_z, typeof(VClass));
        info.AddValue("decimalClass", z_au_z, typeof(VClass));
        info.AddValue("handlerClass", z_bt_z, typeof(VClass));
        info.AddValue("handlerVmClass", z_bw_z, typeof(VClass));
        info.AddValue("integerClass", z_av_z, typeof(VClass));
        info.AddValue("keyedVariableClass", z_ax_z, typeof(VClass));
        info.AddValue("messageClass", z_bb_z, typeof(VClass));
        info.AddValue("metaClassClass", z_bc_z, typeof(VClass));
        info.AddValue("methodContextClass", z_be_z, typeof(VClass));
        info.AddValue("stringClass", z_gb_z, typeof(VClass));
        info.AddValue("symbolClass", z_bl_z, typeof(VClass));
        info.AddValue("undefinedClass", z_gg_z, typeof(VClass));
        info.AddValue("unMappedObjectClass", z_bn_z, typeof(VClass));
        info.AddValue("falseObject", z_q_z, typeof(VOop));
        info.AddValue("minusOneObject", z_eb_z, typeof(VOop));
        info.AddValue("nilObject", z_ae_z, typeof(VOop));
        info.AddValue("oneObject", z_ed_z, typeof(VOop));
        info.AddValue("trueObject", z_p_z, typeof(VOop));
        info.AddValue("twoObject", z_ee_z, typeof(VOop));
        info.AddValue("zeroObject", z_ec_z, typeof(VOop));
        info.AddValue("stdSelectorAdd", z_ef_z, typeof(VSymbol));
        info.AddValue("stdSelectorSubtract", z_eg_z, typeof(VSymbol));
        info.AddValue("stdSelectorLt", z_eh_z, typeof(VSymbol));
        info.AddValue("stdSelectorGt", z_ei_z, typeof(VSymbol));
        info.AddValue("stdSelectorLe", z_ej_z, typeof(VSymbol));
        info.AddValue("stdSelectorGe", z_ek_z, typeof(VSymbol));
        info.AddValue("stdSelectorEq", z_el_z, typeof(VSymbol));
        info.AddValue("stdSelectorNe", z_em_z, typeof(VSymbol));
        info.AddValue("stdSelectorMultiply", z_en_z, typeof(VSymbol));
        info.AddValue("stdSelectorDivide", z_eo_z, typeof(VSymbol));
        info.AddValue("stdSelectorMod", z_ep_z, typeof(VSymbol));
        info.AddValue("stdSelectorDivideInt", z_eq_z, typeof(VSymbol));
        info.AddValue("stdSelectorBitAnd", z_er_z, typeof(VSymbol));
        info.AddValue("stdSelectorBitOr", z_es_z, typeof(VSymbol));
        info.AddValue("stdSelectorAt", z_et_z, typeof(VSymbol));
        info.AddValue("stdSelectorAtPut", z_eu_z, typeof(VSymbol));
        info.AddValue("stdSelectorEquals", z_ge_z, typeof(VSymbol));
        info.AddValue("stdSelectorClass", z_gd_z, typeof(VSymbol));
        info.AddValue("stdSelectorBlockCopy", z_gc_z, typeof(VSymbol));
        info.AddValue("stdSelectorValue", z_dh_z, typeof(VSymbol));
        info.AddValue("stdSelectorValueArg", z_ev_z, typeof(VSymbol));
        info.AddValue("stdSelectorValueWithArguments", z_ew_z, typeof(VSymbol));
        info.AddValue("stdSelectorPerform", z_ex_z, typeof(VSymbol));
        info.AddValue("stdSelectorPerformArg", z_ey_z, typeof(VSymbol));
        info.AddValue("stdSelectorPerformWithArguments", z_fz_z, typeof(VSymbol));
        info.AddValue("subclassSelector", z_al_z, typeof(VSymbol));
        info.AddValue("subclassSelectorMapped", z_am_z, typeof(VSymbol));
    }
}

}
