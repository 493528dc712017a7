/// <summary>
/// Holds achievement identifiers as compile-time string constants, so callers use a named field
/// instead of repeating the literal. Each field name is its value in lower case, with the
/// ACHIEVEMENT_ID_ prefix replaced by achievement_.
/// </summary>
public static class GpgsConstants
{
    /// <summary>
    /// Because these are const, their values are copied into calling assemblies at compile time, so
    /// changing one means rebuilding every assembly that uses it.
    /// </summary>
    public const string achievement_master_mulcher = "ACHIEVEMENT_ID_MASTER_MULCHER";
    public const string achievement_winning = "ACHIEVEMENT_ID_WINNING";
    public const string achievement_so_much_damage = "ACHIEVEMENT_ID_SO_MUCH_DAMAGE";
    public const string achievement_fiendish_feat = "ACHIEVEMENT_ID_FIENDISH_FEAT";
    public const string achievement_me_vs_you = "ACHIEVEMENT_ID_ME_VS_YOU";
    public const string achievement_vegetation_domination = "ACHIEVEMENT_ID_VEGETATION_DOMINATION";
    public const string achievement_out_of_the_shadows = "ACHIEVEMENT_ID_OUT_OF_THE_SHADOWS";
    public const string achievement_back_to_the_grave = "ACHIEVEMENT_ID_BACK_TO_THE_GRAVE";
    public const string achievement_barreling_along = "ACHIEVEMENT_ID_BARRELING_ALONG";
    public const string achievement_super_coiffure = "ACHIEVEMENT_ID_SUPER_COIFFURE";
}
