namespace FunkCommon.Bewertung
{
    /// <summary>
    /// Bewertung des Benutzers für ein Ausbildungsding; der Default ist "nicht bewertet"
    /// </summary>
    public enum eBewertung
    {
        NichtBewertet,
        Falsch,
        TeilweiseRichtig,
        Richtig,
    }
}
