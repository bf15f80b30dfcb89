using Shared.Data.Entities;

namespace Shared.Services;

public static class LotHelperService
{
    /// <summary>
    /// The lot of the eggs a barn laid on one day: its code joins the egg producer code and the lay date, so that
    /// a second pallet of the same barn, product and day falls into the same lot when the document is saved.
    /// </summary>
    public static Lot CreateHatcheryLot(LotType hatcheryLotType, Series series, Product product, DateTime layDate, string eggProducerCode)
    {
        // Only the date part of layDate enters the code, so any time of day on the same date gives
        // the same code.
        return new Lot
        {
            Code = $"{eggProducerCode}-{layDate:yyyyMMdd}",
            LotTypeId = hatcheryLotType.Id,
            SeriesId = series.Id,
            ProductId = product.Id
        };
    }
}
