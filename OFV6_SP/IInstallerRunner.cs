/*
 * Contract for an installer routine that starts when Begin is called.
 */
namespace OFV6_SP
{
    public interface IInstallerRunner
    {
        void Begin();
    }
}
