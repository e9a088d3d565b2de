namespace Bralerio.Shared.VMGold.NL
{
    /// <summary>
    /// Each member is the master table it looks up.
    /// </summary>
    public enum NLLookUpType
    {
        InsuMast,
        ProdMast,
        ZoneMast,
        PlanMast,
        GrouMast,
        MembMast,
        AgenMast,
        VehiTypeMast,
        TPAMast,
        SurvMast,
        ClaiStat,
        TaskType,
        TaskStat
    }
}
