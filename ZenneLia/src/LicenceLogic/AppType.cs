namespace ZenneLia.LicenceLogic
{
    /// <summary>
    /// Unterscheidet zwischen den verschiedenen DAs
    /// </summary>
    public enum AppType { DranoRaStandard, DranoRaPro, SolraFen, CaldeRa, ZenleMex, WeldeVio, SolraFenPro, CaldeRaPro }
}
