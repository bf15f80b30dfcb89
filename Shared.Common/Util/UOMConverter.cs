namespace Shared.Common.Util;

public static class UOMConverter
{
    /// <summary>
    /// A quantity in the unit of factor <paramref name="fromFactor"/> expressed in the unit of factor
    /// <paramref name="toFactor"/> (a factor counts the reference units in one unit), rounded when decimals are given.
    /// </summary>
    public static double Convert(double quantity, double toFactor, double fromFactor, int? decimals = null)
    {
        // Example: 2 at factor 12 into factor 6 gives 2 * 12 / 6 = 4. A toFactor of 0 gives
        // infinity or NaN.
        var converted = quantity * fromFactor / toFactor;
        // Midpoints round to even, so 2.5 at 0 decimals gives 2.
        return decimals == null ? converted : Math.Round(converted, decimals.Value);
    }
}
