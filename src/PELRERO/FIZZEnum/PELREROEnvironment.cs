/*
 * Target environments; Sandbox is 0, the default value.
 */
namespace PELRERO.FIZZEnum
{
    public enum PELREROEnvironment
    {
        PELREROSandboxEnvironment,
        PELREROProductionEnvironment,
        PELREROQAEnvironment,
        PELRERODevEnvironment
    }
}
