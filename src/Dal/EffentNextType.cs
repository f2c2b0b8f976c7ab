/*
 * Declares a five-member enum with no explicit values, so its members run from zero to four in
 * order.
 */
using System.Data.SqlClient;
using ImprtIShop4.Model;
using System.Windows.Forms;

namespace ImprtIShop4.Dal
{
    public enum EffentNextType
    {
        None,
        WhenHaveContine,
        WhenNoHaveContine,
        ExcuteEffectRows,
        SolicitationEvent
    }
}
