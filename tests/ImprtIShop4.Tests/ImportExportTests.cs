/*
 * Exports and imports tab-separated text files end to end against a live database. Each test seeds
 * tables with importDal.InsertData, then writes or reads a file in its own temporary folder, then
 * reads the table back with importDal.GetTableAllByName. The Import helper sets the shared static
 * SICommFunc.appinfo.Product and resets it in finally, so a test that picks eShopXN6 changes only
 * its own import. Parallel runs are off because every test shares that setting and the same
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using ImprteShop.Com;
using ImprtIShop4.BLL;
using ImprtIShop4.Dal;
using ImprtIShop4.Model;
using Sixun.CloudyVipEncryptLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImprtIShop4.Tests
{
    /// <summary>
    /// Export and import through importBll, importDal, DbHelper and SqlClient, against the SQL Server
    /// stand-in that the README's test command starts.
    /// </summary>
    public class ImportExportTests
    {
        // The item line that Export writes: time_stamp is left out, each field ends with a tab.
        static readonly string ItemLine = "0001\t可乐\t01\tB1\t3.5000\t" + new DateTime(2024, 1, 2, 10, 0, 0) + "\t7\t";

        /// <summary>
        /// Each call makes a new GUID-named folder under the temp path, so files with the same name
        /// from different tests never clash. Called with no lines, it creates an empty file.
        /// </summary>
        internal static string WriteFile(string name, params string[] lines)
        {
            string dir = Path.Combine(Path.GetTempPath(), "imprt-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, name), lines);
            return Path.Combine(dir, name);
        }

        static DataRow[] Rows(string table)
        {
            return importDal.GetTableAllByName(table).Rows.Cast<DataRow>().ToArray();
        }

        /// <summary>
        /// Runs the real import path: it takes the table's schema, parses the file into it, and
        /// writes the rows, with the chosen product in effect for the whole call.
        /// </summary>
        static void Import(string table, string file, Product product = Product.eShop5)
        {
            SICommFunc.appinfo.Product = product;
            try
            {
                DataTable tableTmp = importDal.GetTableByName(table);
                // Clear empties the table so GetTextData fills it only with the file's rows.
                tableTmp.Clear();
                importBll.InsertData(importBll.GetTextData(tableTmp, file), table, true);
            }
            finally
            {
                // The reset is in finally, so a failed eShopXN6 import cannot leave the product
                // changed for later tests.
                SICommFunc.appinfo.Product = Product.eShop5;
            }
        }

        [Fact]
        public void Export_WritesEachRowOfTheTableAsOneTabSeparatedLine()
        {
            // The delete runs first, so the export holds only this one row and can match the
            // single expected ItemLine.
            importDal.InsertData(new List<string> { "delete from t_bd_item_info",
                "insert into t_bd_item_info(item_no, item_name, item_clsno, item_brand, sale_price, build_date, insert_id) values ('0001', '可乐', '01', 'B1', 3.5, '2024/01/02 10:00:00', 7)" });
            string file = WriteFile("t_bd_item_info.txt");

            importBll.SetTxtData(importDal.GetTableAllByName("t_bd_item_info"), file);

            // ReadAllLines gives one entry per line, so this checks the exact text and also that
            // no other line was written.
            Assert.Equal(new[] { ItemLine }, File.ReadAllLines(file));
        }

        [Fact]
        public void Import_ReplacesTheTablesRowsWithTheFilesRows()
        {
            importDal.InsertData(new List<string> { "delete from t_bd_branch_info", "insert into t_bd_branch_info(branch_no, branch_name) values ('9999', '旧店')" });
            // The first line leaves branch_header empty and the second leaves modify_date empty.
            // The asserts expect these to read back as "0000" and DBNull.
            string file = WriteFile("t_bd_branch_info.txt", "0001\t一店\t\t01\t2024/05/06 07:08:09\t", "0002\t二店\t0002\t01\t\t");

            Import("t_bd_branch_info", file);

            DataRow[] rows = Rows("t_bd_branch_info");
            // The seeded "9999" row is gone, so the import clears the table's old rows before it
            // inserts.
            Assert.Equal(new object[] { "0001", "0002" }, rows.Select(r => r["branch_no"]));
            Assert.Equal("0000", rows[0]["branch_header"]);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), rows[0]["modify_date"]);
            Assert.Equal(DBNull.Value, rows[1]["modify_date"]);
        }

        [Theory]
        [InlineData(Product.eShop5, 7)]
        [InlineData(Product.eShopXN6, null)]
        public void ImportItems_ReadsTheExportedLineAndForXN6LeavesInsertIdOut(Product product, int? insertId)
        {
            importDal.InsertData(new List<string> { "delete from t_bd_item_info" });

            // The same exported line is read under both products: eShop5 keeps its 7 as insert_id,
            // while eShopXN6 leaves insert_id null.
            Import("t_bd_item_info", WriteFile("t_bd_item_info.txt", ItemLine), product);

            DataRow item = Rows("t_bd_item_info").Single();
            Assert.Equal("可乐", item["item_name"]);
            Assert.Equal(3.5m, item["sale_price"]);
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0), item["build_date"]);
            Assert.Equal(insertId.HasValue ? (object)insertId.Value : DBNull.Value, item["insert_id"]);
        }

        [Theory]
        [InlineData(Product.eShop5)]
        [InlineData(Product.eShopXN6)]
        public void ImportVipInfo_TurnsBalanceAndPointsIntoFlowRows(Product product)
        {
            // "86420.-" is a balance of 100 in the form that importBll.Decrypt reads; the name holds braces.
            string file = WriteFile("t_rm_vip_info.txt", "V001\tC001\t01\t张{三}\t86420.-\t13800000000\t\t\t\t\t\t50\t\t2024/01/02 00:00:00");

            Import("t_rm_vip_info", file, product);

            DataRow vip = Rows("t_rm_vip_info").Single();
            DataRow save = Rows("t_rm_vip_savelist").Single();
            DataRow acc = Rows("t_rm_vip_acclist").Single();
            // The balance and the points each produce one flow row. The flow rows hold decimals,
            // while the vip row keeps save_amt and acc_num as the strings "100" and "50".
            Assert.Equal(new object[] { "V001", "C001", 100m, 100m, "初始余额导入" }, new[] { save["card_id"], save["card_no"], save["consum_amt"], save["remain_amt"], save["memo"] });
            Assert.Equal(new object[] { "V001", 50m, "初始积分导入" }, new[] { acc["card_id"], acc["acc_num"], acc["memo"] });
            Assert.Equal(new object[] { "张{三}", "100", "50", "0", "1001" }, new[] { vip["vip_name"], vip["save_amt"], vip["acc_num"], vip["dec_num"], vip["oper_id"] });
            bool xn6 = product == Product.eShopXN6;
            // Under eShopXN6, residual_amt and mobile are stored re-encrypted through IssO2OApi.
            // Otherwise they keep the file's text unchanged.
            Assert.Equal(xn6 ? IssO2OApi.MoneyEncrypt("100", true) : "86420.-", vip["residual_amt"]);
            Assert.Equal(xn6 ? IssO2OApi.PhoneEncrypt("13800000000", true) : "13800000000", vip["mobile"]);
        }

        [Fact]
        public void Import_WritesEveryRowWhenTheFileHoldsMoreThanOneBatch()
        {
            string file = WriteFile("t_bd_item_cls.txt", Enumerable.Range(1, 401).Select(i => i + "\t类别" + i).ToArray());

            Import("t_bd_item_cls", file);

            // The count must equal all 401 lines, so no row may be lost where one batch ends and
            // the next begins.
            Assert.Equal(401, Rows("t_bd_item_cls").Length);
        }

        [Fact]
        public void InsertData_RollsBackEveryCommandWhenOneFails()
        {
            importDal.InsertData(new List<string> { "delete from t_bd_item_cls", "insert into t_bd_item_cls(item_clsno, item_clsname) values ('01', '饮料')" });

            // The delete succeeds before the insert fails. The surviving "饮料" row shows that the
            // delete was rolled back together with the failed insert.
            Assert.Throws<SqlException>(() => importDal.InsertData(new List<string> { "delete from t_bd_item_cls", "insert into t_no_such_table values (1)" }));

            Assert.Equal("饮料", Rows("t_bd_item_cls").Single()["item_clsname"]);
        }
    }
}
