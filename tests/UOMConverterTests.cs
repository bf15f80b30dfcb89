using Shared.Common.Util;

public class UOMConverterTests
{
    [Fact]
    public void Convert_ExpressesAQuantityOfOneUnitInAnother_RoundedWhenAsked()
    {
        // 7 packs of 10 (factor 10) are 70 units (factor 1) or 5.83 dozens (factor 12)
        Assert.Equal(70, UOMConverter.Convert(7, 1, 10));
        // Rounded to two decimals: 70 / 12 = 5.8333 becomes 5.83.
        Assert.Equal(5.83, UOMConverter.Convert(7, 12, 10, 2));
    }
}
