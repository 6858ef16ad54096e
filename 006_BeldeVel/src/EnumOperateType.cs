/*
 * Operation codes numbered implicitly from None at 0. Inserting or reordering members shifts the
 * value of every member after that point, which matters anywhere these codes are stored or
 * exchanged as numbers.
 */
namespace BeldeVel
{
    public enum EnumOperateType
    {
        None,
        Connect,
        PowerOff,
        PowerOn,
        Initialize,
        Run,
        Stop,
        Prime,
        Exit,
        Clean,
        StandBy,
        Load,
        DeepClean,
        ResetSampler,
        FlowSpeedCalibrate_Start,
        FlowSpeedCalibrate_Stop,
        DailyClean_Start,
        DailyClean_Stop,
        SystemStartup_Start,
        SystemStartup_Stop,
        CleanSwab_Start,
        CleanSwab_Stop,
        FluidicModuleSelfChecking,
        FAS_Load,
        FAS_Eject,
        FAS_MoveX,
        FAS_MoveY,
        FAS_MoveZ,
        FAS_ResetX,
        FAS_ResetY,
        FAS_ResetZ,
        FAS_Reset,
        CleanWastePump_Start,
        CleanWastePump_Stop,
    }
}
