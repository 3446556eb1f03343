namespace CalteZo.Katamars.Shared;

/// <summary>
/// A date of the Coptic calendar. Day 0 is 1 Tout 1, that is 29 August 284 (the Julian and the
/// proleptic Gregorian calendars agree that year); a day number is
/// 365·(year−1) + year/4 + 30·(month−1) + day − 1.
/// </summary>
public class CopticDate
{
    private static readonly DateTime Epoch = new DateTime(284, 8, 29);

    public CopticDate(DateTime date)
    {
        int dayNo = (date.Date - Epoch).Days;
        Year = (4 * dayNo + 1463) / 1461;
        int dayOfYear = dayNo - (365 * (Year - 1) + Year / 4);
        Month = (CopticMonth)(dayOfYear / 30 + 1);
        Day = dayOfYear % 30 + 1;
    }

    public int Year { get; }

    public CopticMonth Month { get; }

    public int Day { get; }

    public DateTime ToGregorianDate()
    {
        return Epoch.AddDays(365 * (Year - 1) + Year / 4 + 30 * ((int)Month - 1) + Day - 1);
    }
}
