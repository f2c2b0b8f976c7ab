/*
 * Lists six product kinds, numbered zero to five in declaration order.
 */
namespace ImprtIShop4.Model
{
    public enum Product { eShop5, eWeight5,eShopfs5,EYBaby6, eBeauty5_5,eShopXN6 }
}
