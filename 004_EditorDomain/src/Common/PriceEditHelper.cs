using System;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 出价批量修改: the new price that a PriceEditModel rule gives for an old price. The callers
    /// store a result of zero or below as 0.
    /// </summary>
    public static class PriceEditHelper
    {
        public static double GetPrice(double aPrice, PriceEditModel aData)
        {
            if (aData == null)
            {
                return aPrice;
            }
            double price;
            switch (aData.EditType)
            {
                case PriceEditType.Fixed:
                    price = aData.Value;
                    break;
                case PriceEditType.Increase:
                    price = aPrice + aData.Value;
                    break;
                case PriceEditType.Decrease:
                    price = aPrice - aData.Value;
                    break;
                case PriceEditType.IncreasePercent:
                    price = aPrice * (100 + aData.Value) / 100;
                    break;
                case PriceEditType.DecreasePercent:
                    price = aPrice * (100 - aData.Value) / 100;
                    break;
                default:
                    price = aPrice;
                    break;
            }
            // prices are kept to the cent
            return Math.Round(price, 2);
        }
    }
}
