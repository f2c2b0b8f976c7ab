/*
 * Reads the connection settings once, opens the shared store connection from them, and turns raw
 * database values into .NET types with defaults for empty input. The two static fields initialize
 * in declaration order, so appinfo is filled before DbHelper's constructor reads it; swapping them
 * would hand that constructor a null appinfo.
 */
using System;
using System.Configuration;
using ImprtIShop4.Dal;
using ImprtIShop4.Model;

namespace ImprteShop.Com
{
    /// <summary>
    /// 公共函数:程序配置、数据库连接与取值转换
    /// </summary>
    public class SICommFunc
    {
        /// <summary>
        /// 配置文件appSettings中的连接设置与产品
        /// </summary>
        public static Appinfo appinfo = GetAppinfo();

        /// <summary>
        /// 门店数据库,启动时连接
        /// </summary>
        public static DbHelper db = new DbHelper();

        /// <summary>
        /// A missing or unknown Product setting makes Enum.Parse throw inside the static
        /// initializer, so the first use of SICommFunc fails with TypeInitializationException; the
        /// other settings just stay null when absent.
        /// </summary>
        private static Appinfo GetAppinfo()
        {
            Appinfo info = new Appinfo();
            info.ServiceName = ConfigurationManager.AppSettings["ServiceName"];
            info.ServicePoint = ConfigurationManager.AppSettings["ServicePoint"];
            info.DbName = ConfigurationManager.AppSettings["DbName"];
            info.DbUser = ConfigurationManager.AppSettings["DbUser"];
            info.DbPwd = ConfigurationManager.AppSettings["DbPwd"];
            info.Product = (Product)Enum.Parse(typeof(Product), ConfigurationManager.AppSettings["Product"]);
            return info;
        }

        /// <summary>
        /// 空值(null、DBNull、空串)返回null
        /// </summary>
        public static DateTime? ConverToDateTime(object value)
        {
            // Text is parsed by the current culture, and a value it can't read throws instead of
            // giving null.
            if (IsEmpty(value)) return null;
            return Convert.ToDateTime(value);
        }

        public static decimal ConverToDecimal(object value)
        {
            // Blank text such as "  " counts as empty and gives 0, while non-numeric text such as
            // "abc" still throws.
            return IsEmpty(value) ? 0 : Convert.ToDecimal(value);
        }

        public static int ConverToInt(object value)
        {
            // Non-integral numbers round to the nearest even value, so 2.5m gives 2 and 3.5m gives
            // 4, but the string "2.5" throws.
            return IsEmpty(value) ? 0 : Convert.ToInt32(value);
        }

        public static short ConverToInt16(object value)
        {
            return IsEmpty(value) ? (short)0 : Convert.ToInt16(value);
        }

        public static long ConverToInt64(object value)
        {
            return IsEmpty(value) ? 0 : Convert.ToInt64(value);
        }

        public static float ConverToFloat(object value)
        {
            return IsEmpty(value) ? 0 : Convert.ToSingle(value);
        }

        public static double ConverToDouble(object value)
        {
            return IsEmpty(value) ? 0 : Convert.ToDouble(value);
        }

        /// <summary>
        /// null与DBNull返回null
        /// </summary>
        public static string ConverToString(object value)
        {
            // Unlike IsEmpty, an empty or blank string comes back as it is, not as null.
            if (value == null || value == DBNull.Value) return null;
            return value.ToString();
        }

        private static bool IsEmpty(object value)
        {
            return value == null || value == DBNull.Value || value.ToString().Trim() == "";
        }
    }
}
