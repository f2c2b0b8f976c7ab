/*
 * One row of the table grid: a table's display name, its database name and whether it is ticked.
 */
namespace ImprtIShop4.Model
{
    /// <summary>
    /// 表列表的一行;网格的列按属性的顺序排列,Selected(第3列)是选择勾
    /// </summary>
    public class TableFile
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Selected { get; set; }
        public string NameE { get; set; }
    }
}
