namespace Kernel {
/// <summary>
/// Base of the runtime classes: the sizes, names and licence figures they share.
/// </summary>
public class z_bo_z {
    /// <summary>
    /// Block size, in slots, of the weak-reference array that tracks instances.
    /// </summary>
    protected const int InstanceBlockSize = 1024;
    /// <summary>
    /// Name of the global that holds the root class.
    /// </summary>
    protected const string RootClassName = "Object";
    /// <summary>
    /// Developer licence flag: false until CheckLicense accepts a licence.
    /// </summary>
    protected static bool z_fx_z = false;
    protected const int z_gt_z = 10;
    protected const int z_gu_z = 7;
    protected const int z_gx_z = 3;
    protected const int z_hz_z = 9;
    /// <summary>
    /// The parts of the VM name, "a b (c) d".
    /// </summary>
    protected const string z_gh_z = "QuaroZa";
    protected const string z_gi_z = "1.0";
    protected const string z_gj_z = "218";
    protected const string z_gk_z = "";
}
}
