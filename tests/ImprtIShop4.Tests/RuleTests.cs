/*
 * Checks importBll rules that need no database: Decrypt turning stored balance text into a
 * decimal, and TXTToDataTable building a table from a tab-separated file.
 */
using System.IO;
using System.Linq;
using ImprtIShop4.BLL;
using Xunit;

namespace ImprtIShop4.Tests
{
    /// <summary>
    /// Rules of importBll that need no database.
    /// </summary>
    public class RuleTests
    {
        [Theory]
        [InlineData("86420.-", 100)]
        [InlineData(" 0 ", 0)]
        [InlineData("", 0)]
        public void Decrypt_ReadsTheStoredBalance(string source, decimal balance)
        {
            Assert.Equal(balance, importBll.Decrypt(source));
        }

        [Fact]
        public void TXTToDataTable_NamesColumnsFromTheHeaderAndSkipsShortLines()
        {
            // The first line supplies the column names. "02" has too few fields and is skipped,
            // while "03" is kept despite its extra field.
            string file = ImportExportTests.WriteFile("t_bd_item_cls.txt", "item_clsno\titem_clsname", "01\t饮料", "02", "03\t食品\t多余");

            var table = importBll.TXTToDataTable(file);

            Assert.Equal(new[] { "item_clsno", "item_clsname" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "01", "03" }, table.Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]));
        }
    }
}
