namespace a
{
    /// <summary>
    /// The licence the service runs under; Invalid until the licence server confirms another.
    /// </summary>
    public enum LicenceType
    {
        Invalid,
        Expired,
        Internal,
        Pro,
        Premium,
        ELPW,
        ELDUAL
    }
}
