/*
 * Declares the installation modes as a nested enum inside an otherwise empty class.
 */
namespace OFV6_SP
{
    public class Enumerations
    {
        public enum InstallationType
        {
            StandardInstall,
            CustomInstall,
            ClientInstall,
            DatabaseInstall,
            CancelInstall

        }
    }
}
