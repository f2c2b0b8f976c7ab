/*
 * Each call builds the file name from the given name and the current eight-digit date, creates the
 * folder if it is missing and appends one line stamped to the second, so all messages of one name
 * and day share one file.
 */
using System;
using System.IO;

namespace ImprteShop.Com
{
    /// <summary>
    /// 日志:按名称和日期追加写入程序目录下的Log文件夹
    /// </summary>
    public class ErorrLog
    {
        public static void WriteErrorLog(string msg)
        {
            WriteOtherLog("Error", msg);
        }

        public static void WriteOtherLog(string name, string msg)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(dir);
            File.AppendAllText(Path.Combine(dir, name + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
        }
    }
}
