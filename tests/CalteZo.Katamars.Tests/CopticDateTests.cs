/*
 * Checks that CopticDate turns a Gregorian date into a Coptic year, month and day, and that
 * ToGregorianDate gives back the same date.
 */
using CalteZo.Katamars.Shared;
using Xunit;

namespace CalteZo.Katamars.Tests;

public class CopticDateTests
{
    [Theory]
    [InlineData("2024-09-11", 1741, CopticMonth.Tout, 1)]
    [InlineData("2025-01-07", 1741, CopticMonth.Kiahk, 29)]
    [InlineData("2023-09-12", 1740, CopticMonth.Tout, 1)]
    [InlineData("2025-09-07", 1741, CopticMonth.Mansi, 2)]
    public void ConvertsBothWays(string gregorian, int year, CopticMonth month, int day)
    {
        var date = DateTime.Parse(gregorian);
        var copticDate = new CopticDate(date);

        Assert.Equal((year, month, day), (copticDate.Year, copticDate.Month, copticDate.Day));
        Assert.Equal(date, copticDate.ToGregorianDate());
    }
}
