namespace Bralerio.Shared.VMGold.NL
{
    /// <summary>
    /// Each member is the master table it deletes from; masters with a delete method of their own
    /// are not here.
    /// </summary>
    public enum NLDeleteType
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
        ClaiStat
    }
}
