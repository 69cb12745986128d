namespace Agilent.Infiniium.AppFW.Basics
{
    /// <summary>
    /// Internal Public App Constants -- too volatile to be exported to other assemblies.
    /// </summary>
    public class AteConstants : PublicAteConstants
    {
        public static readonly string STR_ACCEPTS_USER_DEFINED_TEXT = "(Accepts user-defined text)";

        public static readonly string STR_DOESNT_ACCEPT_USER_DEFINED_TEXT = "This configuration item does not accept user-defined values.";
    }
}
