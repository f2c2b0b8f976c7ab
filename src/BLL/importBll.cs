/*
 * Moves tabular data between files and the store's SQL Server database. Tab-separated text and
 * Excel sheets are read into DataTables, and DataTables are turned into lists of literal INSERT
 * statements, with per-table defaults, that importDal.InsertData runs. InsertData splits large
 * tables into batches of 200 rows and sends each batch through ExcuteLimitInsertData. That method
 * surrounds the inserts with table-specific statements such as IDENTITY_INSERT switches, trigger
 * toggles, member balance and points flow rows, and closing UPDATEs. Member balances are decoded
 * by Decrypt and, for the eShopXN6 product, re-encrypted through IssO2OApi, which receives
 * WriteLog and ExcuteSingle as callbacks; export writes text files or .xls workbooks, and backup
 * calls pass straight to importDal.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using ImprteShop.Com;
using ImprtIShop4.Dal;
using System.Data.SqlClient;
using Sixun.CloudyVipEncryptLib;

namespace ImprtIShop4.BLL
{
    /// <summary>
    /// Holds no state of its own: every member is static and works only on its arguments, the
    /// shared SICommFunc app info and database, and importDal.
    /// </summary>
    public class importBll
    {
        /// <summary>
        /// Passes the table name straight to importDal.DelData; what gets deleted is decided there.
        /// </summary>
        public static void DelData(string tablename)
        {
            importDal.DelData(tablename);
        }
        #region  导入sql表数据
        /// <summary>
        /// 导入SQL表数据
        /// </summary>
        /// <param name="insertoridt">导入的数据</param>
        /// <param name="tablename">表名称</param>
        /// <param name="DelOld">是否要删除原有数据</param>
        /// <returns></returns>
        public static int InsertData(DataTable insertoridt, string tablename, bool DelOld)
        {

            // Holds the truncate statements, which run in their own importDal call before any
            // insert batch is built, so old rows are gone before the first new row arrives.
            List<string> listCommandInfo = new List<string>();
            string sSql = string.Empty;
            if (DelOld)
            {
                // Member rows own balance and points flows, so clearing t_rm_vip_info also clears
                // t_rm_vip_acclist and t_rm_vip_savelist, and those two are emptied first in the
                // same call.
                if (tablename == "t_rm_vip_info")
                {
                    listCommandInfo.Add(" Truncate Table t_rm_vip_acclist");
                    listCommandInfo.Add(" Truncate Table t_rm_vip_savelist");
                }
                sSql = " Truncate Table " + tablename + " ";
                listCommandInfo.Add(sSql);
                importDal.InsertData(listCommandInfo);
            }

            DataTable insertdt;
            if (tablename == "t_rm_vip_info")
            {
                // The rename is done before the table is cloned into batches, so every batch
                // schema and every generated INSERT uses the Faceid column name.
                if (insertoridt.Columns.Contains("face_id"))
                {
                    insertoridt.Columns["face_id"].ColumnName = "Faceid";
                }
            }

            // Batch size. With 450 rows, the loop below sends rows 0–199 and 200–399, and the
            // remainder step sends rows 400–449 as a third call.
            int max = 200;//count 为每次插入行数
            if (insertoridt.Rows.Count > max)
            {
                // Clone copies only the schema, so each batch starts empty with the same columns
                // and types; it is cloned again after every flush to start the next batch.
                insertdt = insertoridt.Clone();
                for (var i = 0; i < insertoridt.Rows.Count / max; i++)
                {
                    for (var t = 0; t < max; t++)
                    {
                        // j walks the rows of batch i in order: with max 200, batch 1 takes rows
                        // 200 to 399.
                        var j = max * i + t;
                        insertdt.ImportRow(insertoridt.Rows[j]);
                    }
                    ExcuteLimitInsertData(insertdt, tablename);
                    insertdt = insertoridt.Clone();
                }

                //未导入的数据
                var k = insertoridt.Rows.Count / max;
                // Rows past the last full batch go into one final call. When the row count is an
                // exact multiple of 200, this loop adds nothing and the final call gets an empty
                // table, so only that table's fixed opening and closing statements run.
                for (var j = k * max; j < insertoridt.Rows.Count; j++)
                {
                    insertdt.ImportRow(insertoridt.Rows[j]);
                }
                ExcuteLimitInsertData(insertdt, tablename);
            }
            else
            {
                // Tables of 200 rows or fewer go through in a single call on the original table.
                ExcuteLimitInsertData(insertoridt, tablename);
            }
            // Returns the number of rows offered for import, not a count reported by the database.
            return insertoridt.Rows.Count;
        }
        /// <summary>
        /// 获取会员的余额节点
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static decimal Decrypt(string source)
        {
            // Whitespace is trimmed first, so an all-blank value counts as empty and yields 0, as
            // does the literal "0".
            source = source.Trim();
            if (string.IsNullOrEmpty(source) || source == "0") return 0;
            char[] cs = source.ToCharArray();
            int length = cs.Length;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                // Each character code has ((length - (i + 1)) - 2) * 2 subtracted, an offset set
                // by its distance from the end. The last character therefore rises by 4, the one
                // before it by 2, the third from the end stays, and earlier ones fall by 2 for
                // each further step. A code pushed below zero makes Convert.ToChar throw.
                char c = Convert.ToChar(Convert.ToInt16(cs[i]) - ((length - (i + 1)) - 2) * 2);
                sb.Append(c);
            }

            cs = sb.ToString().ToCharArray();
            // Swapping each index in the first half with its mirror reverses the shifted text; the
            // middle character of an odd length stays where it is.
            for (int i = 0; i < cs.Length; i++)
            {
                if (i <= (cs.Length) / 2 - 1)
                {
                    char temp = cs[i];
                    cs[i] = cs[cs.Length - 1 - i];
                    cs[cs.Length - 1 - i] = temp;
                }
            }

            decimal result = 0;
            // If the reversed text is not a number, TryParse leaves result at 0, so the method
            // returns 0 rather than throwing.
            decimal.TryParse(new string(cs), out result);
            // The parsed number counts ten-thousandths. For example, "30-" shifts to "321",
            // reverses to "123" and is returned as 0.0123.
            result = result / 10000;
            return result;
        }
        /// <summary>
        /// 执行批量导入
        /// </summary>
        /// <param name="insertdt">插入的数据</param>
        /// <param name="tablename">表名</param>
        /// <returns></returns>
        private static int ExcuteLimitInsertData(DataTable insertdt, string tablename)
        {
            // Collects every statement for this batch in run order: table-specific setup, then the
            // row inserts with any member flow rows, then table-specific follow-up. The whole list
            // goes to importDal.InsertData in one call at the end.
            List<string> listCommandInfo = new List<string>();
            string sSql = string.Empty;
            string sJoinColumns = string.Empty;
            string sJoinValuses = string.Empty;

            int errCount = 0;
            foreach (DataColumn dc in insertdt.Columns)
            {
                // The column list is built once, in the DataTable's column order, so each row's
                // value list below must keep the same order and count.
                sJoinColumns = sJoinColumns + QuoteColumnName(dc.ColumnName) + ",";
            }
            // Drops the trailing comma. With no columns, Length - 1 is -1 and Substring throws.
            sJoinColumns = sJoinColumns.Substring(0, sJoinColumns.Length - 1);
            object objValue;
            if (tablename != "t_bd_base_code")
            {
                if (tablename == "t_pm_sheet_detail")
                {
                    // IDENTITY_INSERT ON lets the identity values carried in the data be written
                    // as given for the flow and detail tables. The matching OFF is appended after
                    // the row inserts.
                    listCommandInfo.Add(" set IDENTITY_INSERT " + tablename + " ON ");
                }
                else if (tablename == "t_wm_sheet_detail")
                {
                    listCommandInfo.Add(" set IDENTITY_INSERT " + tablename + " ON ");
                }
                else if (tablename == "t_rm_saleflow")
                {
                    listCommandInfo.Add(" set IDENTITY_INSERT " + tablename + " ON ");
                }
                else if (tablename == "t_rm_payflow")
                {
                    listCommandInfo.Add(" set IDENTITY_INSERT " + tablename + " ON ");
                }
                else if (tablename == "t_im_flow")
                {
                    listCommandInfo.Add(" set IDENTITY_INSERT " + tablename + " ON ");
                }
                else if (tablename == "t_bd_branch_info")
                {
                    // Triggers on t_bd_branch_info are disabled while its rows are inserted and
                    // re-enabled by the last statement of the batch.
                    listCommandInfo.Add(" alter table t_bd_branch_info disable trigger all ");
                }
            }
            foreach (DataRow dr in insertdt.Rows)
            {
                // Per-row state: the value text, plus member fields picked up from the columns for
                // the flow rows. balance and now_acc_num stay 0 unless the row supplies them, and
                // at 0 no flow row is written.
                sJoinValuses = string.Empty;
                decimal balance = 0;
                int saveAmtIndex = -1;
                // oper_id and branch_no start at '1001' and '0000', the values the flow rows use
                // when the row leaves them unset.
                string card_id = "", card_no = "", card_type = "", oper_id = "1001";
                decimal now_acc_num = 0;
                string branch_no = "0000";

                  if (tablename == "t_bd_item_info" && !GetTableSystem())
                {
                    errCount++;
                }
                foreach (DataColumn dc in insertdt.Columns)
                {
                    // Dates are written as quoted 'yyyy/MM/dd HH:mm:ss' text. A value whose
                    // conversion throws is logged and written as SQL null, as is a null result, so
                    // the row is still inserted.
                    if (dc.DataType == typeof(DateTime))
                    {
                        try
                        {
                            objValue = SICommFunc.ConverToDateTime(dr[dc.ColumnName]);
                        }
                        catch (Exception ex)
                        {
                            objValue = null;
                            ErorrLog.WriteErrorLog(string.Format("在导入表{0}的列{1}的值[{2}]转换为时间(DateTime)异常:{3}", tablename, dc.ColumnName, dr[dc.ColumnName], ex.Message));
                        }
                        if (objValue == null)
                        {
                            sJoinValuses += "null,";
                        }
                        else
                        {
                            DateTime d = (DateTime)objValue;
                            sJoinValuses = sJoinValuses + "'" + d.ToString("yyyy/MM/dd HH:mm:ss") + "',";
                        }
                        continue;
                    }
                    // Numbers are written unquoted. A decimal that fails to convert is logged and
                    // written as 0; int and float below have no such guard, so their conversion
                    // errors leave this method.
                    if (dc.DataType == typeof(decimal))
                    {
                        try
                        {
                            sJoinValuses += (SICommFunc.ConverToDecimal(dr[dc.ColumnName]) + ",");
                        }
                        catch (Exception ex1)
                        {
                            sJoinValuses += (0 + ",");
                            ErorrLog.WriteErrorLog(string.Format("在导入表{0}的列{1}的值[{2}]转换为小数(Decimal)异常:{3}", tablename, dc.ColumnName, dr[dc.ColumnName], ex1.Message));
                        }
                        continue;
                    }

                    if (dc.DataType == typeof(int))
                    {
                        sJoinValuses += (SICommFunc.ConverToInt(dr[dc.ColumnName]) + ",");
                        continue;
                    }
                    if (dc.DataType == typeof(float))
                    {
                        sJoinValuses += (SICommFunc.ConverToFloat(dr[dc.ColumnName]) + ",");
                        continue;
                    }
                    // A double that fails to convert is logged and written as 0. On success the
                    // value is already appended, and because the text handling sits in the else
                    // branch, the column ends here.
                    if (dc.DataType == typeof(double))
                    {
                        try
                        {
                            sJoinValuses += (SICommFunc.ConverToDouble(dr[dc.ColumnName]) + ",");
                        }
                        catch (Exception ex2)
                        {
                            sJoinValuses += (0 + ",");
                            ErorrLog.WriteErrorLog(string.Format("在导入表{0}的列{1}的值[{2}]转换为小数(double)异常:{3}", tablename, dc.ColumnName, dr[dc.ColumnName], ex2.Message));
                            continue;
                        }
                    }
                    else
                    {
                       
                        // Branch headers are always written as '0000', whatever the file holds.
                        if (tablename == "t_bd_branch_info" && dc.ColumnName == "branch_header")
                        {
                            sJoinValuses += "'0000',";
                            continue;
                        }
                        /*--盘点单的审核状态--*/
                        else if (tablename == "t_pm_sheet_master" && dc.ColumnName== "approve_flag" || tablename == "t_wm_sheet_master" && dc.ColumnName == "approve_flag")
                        {
                            objValue = 0;
                        }
                        else
                        {
                            // All other non-numeric columns are read as text, and the branches
                            // below pick the value used when it is blank. In these branches single
                            // quotes are removed from the text, not doubled, before it is wrapped
                            // in quotes.
                            objValue = SICommFunc.ConverToString(dr[dc.ColumnName]);
                        }
                        // A blank item class is written as an empty string instead of null.
                        if (tablename == "t_bd_item_info" && dc.ColumnName == "item_clsno")
                        {
                            if (objValue == null || objValue.ToString().Trim() == "")
                            {
                                sJoinValuses += "'',";
                            }
                            else
                            {
                                sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                            }
                        }
                        else if (tablename == "t_rm_vip_info" && dc.ColumnName == "oper_id")
                        {
                            if (objValue == null || objValue.ToString().Trim() == "")
                            {
                                sJoinValuses += "'1001',";
                            }
                            else
                            {
                                sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                            }
                        }
                        else if (tablename == "t_sys_operator" && dc.ColumnName == "area_no")
                        {
                            if (objValue == null || objValue.ToString().Trim() == "")
                            {
                                sJoinValuses += "'00',";
                            }
                            else
                            {
                                sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                            }
                        }
                        else if (tablename == "t_sys_operator" && (dc.ColumnName == "wxlongin_flag" ||dc.ColumnName=="sopen_flag"|| dc.ColumnName == "oper_wxid"))
                        {
                            if (objValue == null || objValue.ToString().Trim() == "")
                            {
                                sJoinValuses += "'',";
                            }
                            else
                            {
                                sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                            }
                        }
                        else if (tablename == "t_bd_supcust_item" && dc.ColumnName.ToLower() == "branch_no")
                        {
                            if (objValue == null || objValue.ToString().Trim() == "")
                            {
                                sJoinValuses += "'',";
                            }
                            else
                            {
                                sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                            }
                        }
                        else if (tablename == "t_bd_item_brand" && (dc.ColumnName == "item_flag" || dc.ColumnName == "trans_flag" || dc.ColumnName == "comp_rate"))
                        {
                            if (objValue == null || objValue.ToString().Trim() == "")
                            {
                                sJoinValuses += "'0',";
                            }
                            else
                            {
                                sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                            }
                        }
                        else if (tablename == "t_bd_item_brand" && (dc.ColumnName == "display_flag"))
                        {
                            if (objValue == null || objValue.ToString().Trim() == "")
                            {
                                sJoinValuses += "'1',";
                            }
                            else
                            {
                                sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                            }
                        }
                        else if (tablename == "t_bd_item_brand")
                        {
                            if (objValue == null || objValue.ToString().Trim() == "")
                            {
                                sJoinValuses += "null,";
                            }
                            else
                            {
                                sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                            }
                        }
                        else if (tablename == "t_bd_branch_info" && dc.ColumnName.ToLower() == "branch_no")
                        {
                            if (objValue == null || objValue.ToString().Trim() == "")
                            {
                                sJoinValuses += "'',";
                            }
                            else
                            {
                                sJoinValuses += ("'" + objValue.ToString().Trim().Replace("'", "") + "',");
                            }
                        }
                        else if (tablename == "t_rm_vip_info")
                        {
                            if(dc.ColumnName == "card_id")
                            {
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "'',";
                                }
                                else
                                {
                                    sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                    card_id = objValue.ToString().Replace("'", "");
                                }
                            }
                             else if(dc.ColumnName == "card_no")
                            {
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "'',";
                                }
                                else
                                {
                                    sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                    card_no = objValue.ToString().Replace("'", "");
                                }
                            }
                            else if (dc.ColumnName == "card_type")
                            {
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "'',";
                                }
                                else
                                {
                                    sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                    card_type = objValue.ToString().Replace("'", "");
                                }
                            }
                            else if (dc.ColumnName == "residual_amt")
                            {
                                // A blank balance is written as an empty string and leaves balance
                                // at 0.
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "'',";
                                }
                                else
                                {
                                    // balance is the decoded amount. It fills save_amt and the
                                    // initial balance flow row. Outside eShopXN6 the column keeps
                                    // the source text as it was.
                                    balance = Decrypt(objValue.ToString());
                                    string residualAmt = objValue.ToString().Replace("'", "");
                                    if (SICommFunc.appinfo.Product == Model.Product.eShopXN6)
                                    {
                                        // For eShopXN6 the API is initialised for every such row,
                                        // with ExcuteSingle and WriteLog as its callbacks, and the
                                        // decoded balance is re-encrypted in that product's money
                                        // format.
                                        IssO2OApi.InitPosApi_ESXN(SICommFunc.appinfo.ServiceName, SICommFunc.appinfo.DbName, ExcuteSingle, WriteLog, "YOUR_API_USER", "YOUR_API_PASSWORD");
                                        residualAmt = IssO2OApi.MoneyEncrypt(balance.ToString(), true);
                                    }
                                    sJoinValuses += ("'" + residualAmt + "',");
                                }
                            }
                            else if (dc.ColumnName == "mobile")
                            {
                                // Only eShopXN6 stores the mobile number encrypted through
                                // PhoneEncrypt; other products store it as plain text.
                                if (SICommFunc.appinfo.Product == Model.Product.eShopXN6)
                                {
                                    if (objValue == null || objValue.ToString().Trim() == "")
                                    {
                                        sJoinValuses += "'',";
                                    }
                                    else
                                    {
                                        string mobile = objValue.ToString().Replace("'", "");
                                        string encryptMobile = IssO2OApi.PhoneEncrypt(mobile, true);
                                        sJoinValuses += ("'" + encryptMobile + "',");
                                    }
                                }
                                else
                                {
                                    if (objValue == null || objValue.ToString().Trim() == "")
                                    {
                                        sJoinValuses += "'',";
                                    }
                                    else
                                    {
                                        sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                    }
                                }
                            }
                            else if (dc.ColumnName == "save_amt")
                            {
                                // Points just past the opening quote of the '' added next, so the
                                // balance can be written between the quotes later. For example,
                                // with "'a'," already built (length 4), the index is 5, and
                                // inserting 12.5 there gives "'a','12.5'".
                                saveAmtIndex = sJoinValuses.Length + 1;
                                sJoinValuses += "'',";
                            }
                            else if (dc.ColumnName == "consum_amt" || dc.ColumnName == "consum_count")
                            {
                                // Consumption totals start at '0' for every imported member,
                                // whatever the file holds.
                                sJoinValuses += "'0',";
                            }
                            else if (dc.ColumnName == "acc_num")
                            {
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "'',";
                                }
                                else
                                {
                                    sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                    Convert.ToDecimal(objValue.ToString());
                                }
                            }
                            else if (dc.ColumnName == "dec_num")
                            {
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "'',";
                                }
                                else
                                {
                                    sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                    Convert.ToDecimal(objValue.ToString());
                                }
                            }
                            else if (dc.ColumnName == "now_acc_num")
                            {
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "'',";
                                }
                                else
                                {
                                    sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                    // The value also drives the initial points flow row. Text that
                                    // is not a number makes Convert.ToDecimal throw out of this
                                    // method.
                                    now_acc_num = Convert.ToDecimal(objValue.ToString());
                                }
                            }
                            else if (dc.ColumnName == "oper_id")
                            {
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "'',";
                                }
                                else
                                {
                                    sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                    oper_id = objValue.ToString().Replace("'", "");
                                }
                            }
                            else if (dc.ColumnName == "branch_no")
                            {
                                // The member's branch_no is also kept for the flow rows; if it is
                                // blank they use '0000'.
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "'',";
                                }
                                else
                                {
                                    sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                    branch_no = objValue.ToString().Replace("'", "");
                                }
                            }
                            else
                            {
                                // Other member columns become SQL null when blank.
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "null,";
                                }
                                else
                                {
                                    sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                }
                            }
                        }
                        else if (tablename == "t_rm_vip_type")
                        {
                            // For member types, a blank acc_flag or saving_flag defaults to '1';
                            // other blank columns become null.
                            if (dc.ColumnName == "acc_flag")
                            {
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "'1',";
                                }
                                else
                                {
                                    sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                }
                            }
                            else if (dc.ColumnName == "saving_flag")
                            {
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "'1',";
                                }
                                else
                                {
                                    sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                }
                            }
                            else
                            {
                                if (objValue == null || objValue.ToString().Trim() == "")
                                {
                                    sJoinValuses += "null,";
                                }
                                else
                                {
                                    sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                                }
                            }
                        }
                        else
                        {
                            // Tables without special handling write null for blank text and a
                            // quoted value otherwise.
                            if (objValue == null || objValue.ToString().Trim() == "")
                            {
                                sJoinValuses += "null,";
                            }
                            else
                            {
                                sJoinValuses += ("'" + objValue.ToString().Replace("'", "") + "',");
                            }
                        }
                    }
                }

                // Removes the trailing comma. saveAmtIndex always lies before the end of the text,
                // so it stays valid afterwards.
                sJoinValuses = sJoinValuses.Substring(0, sJoinValuses.Length - 1);
                if (saveAmtIndex >= 0)
                {
                    // The balance is written between the save_amt placeholder's quotes; it reads
                    // '0' when residual_amt was missing or blank.
                    sJoinValuses = sJoinValuses.Insert(saveAmtIndex, balance.ToString());
                }

                // Values follow sJoinColumns one for one, because both loops walk the same column
                // collection.
                sSql = " INSERT INTO " + tablename + "(" + sJoinColumns + ")   values(" + sJoinValuses + ")";
                // Each generated insert is written to the insertSql log before it runs.
                ErorrLog.WriteOtherLog("insertSql", sSql + "\r\n");
                if (tablename == "t_rm_vip_info")
                {
                    //导入会员的余额处理为消费流水
                    if (balance>0)
                    {
                        // The flow row goes into the list ahead of the member INSERT. IF NOT
                        // EXISTS on card_id, card_no and the memo text stops a repeated import
                        // from adding a second initial-balance row for the same card. consum_amt
                        // and remain_amt both carry the balance.
                        listCommandInfo.Add("IF NOT EXISTS(SELECT flow_id FROM t_rm_vip_savelist WHERE  card_id='"+ card_id + "' and card_no='"+ card_no + "' and memo='初始余额导入') INSERT INTO t_rm_vip_savelist(card_id,  card_no, card_type, branch_no, flow_no, consum_amt, remain_amt,db_flag, oper_des, oper_type, oper_id, ope_date, memo, sale_qty,  com_flag)  VALUES('" + card_id + "', '" + card_no + "','" + card_type + "','" + branch_no + "','', " + balance + "," + balance + ", 1,    '初始余额导入',  '4','" + oper_id + "',getdate(),'初始余额导入',0,0)");
                    }
                    //导入会员的积分处理为消费流水
                    if (now_acc_num > 0)
                    {
                        // Same pattern for points: remain_acc and acc_num both take now_acc_num,
                        // with oper_type '2' and its own memo text guarding against duplicates.
                        listCommandInfo.Add("IF NOT EXISTS(SELECT flow_id FROM t_rm_vip_acclist WHERE   card_id='" + card_id + "' and card_no='" + card_no + "' and memo='初始积分导入')  INSERT INTO t_rm_vip_acclist(card_id, card_no, card_type, branch_no, flow_no, remain_acc,acc_num,db_flag,  oper_type,oper_id,ope_date,oper_des,memo)  VALUES('" + card_id + "', '" + card_no + "','" + card_type + "','" + branch_no + "','',"+now_acc_num+"," + now_acc_num + ",1, '2', '" + oper_id + "',getdate(),'','初始积分导入')");
                    }
                    listCommandInfo.Add(sSql);
                }
                else
                {
                    listCommandInfo.Add(sSql);
                }
            }
            if (tablename == "t_rm_vip_info")
            {
                // Runs after every batch with no WHERE, so it resets every member row in the
                // table, including rows imported by earlier batches.
                listCommandInfo.Add(" update t_rm_vip_info set dec_num=0,acc_num=now_acc_num");
            }
            // Each t_pm_sheet_master batch empties t_fm_recpay_flow. The batch then marks every
            // row in the table approved, with today's work date and confirmer '1001'. The UPDATE
            // has no WHERE, so rows from earlier batches are touched too.
            if (tablename == "t_pm_sheet_master")
            {
                listCommandInfo.Add(" Truncate Table   t_fm_recpay_flow ");

                /*--盘点单的确认--*/
                listCommandInfo.Add("UPDATE [dbo].[T_PM_SHEET_MASTER] SET  APPROVE_FLAG='1',  WORK_DATE=GETDATE(),  CONFIRM_MAN='1001'");
            }
            else if(tablename == "t_wm_sheet_master")
            {
                /*--盘点单的确认--*/
                listCommandInfo.Add("UPDATE [dbo].[t_wm_sheet_master] SET  APPROVE_FLAG='1',  WORK_DATE=GETDATE(),  CONFIRM_MAN='1001'");
            }
            else if (tablename == "t_pm_sheet_detail")
            {
                // Switches IDENTITY_INSERT back off; it matches the ON added at the start of the
                // list.
                listCommandInfo.Add(" set IDENTITY_INSERT " + tablename + " OFF");
            }
            else if (tablename == "t_wm_sheet_detail")
            {
                listCommandInfo.Add(" set IDENTITY_INSERT " + tablename + " OFF ");
            }
            else if (tablename == "t_rm_saleflow")
            {
                listCommandInfo.Add(" set IDENTITY_INSERT " + tablename + " OFF");
            }
            else if (tablename == "t_rm_payflow")
            {
                listCommandInfo.Add(" set IDENTITY_INSERT " + tablename + " OFF");
            }
            else if (tablename == "t_im_flow")
            {
                listCommandInfo.Add(" set IDENTITY_INSERT " + tablename + " OFF");
            }
            else if (tablename == "t_bd_branch_info")
            {
                // Re-enables the triggers disabled at the start of this batch.
                listCommandInfo.Add(" alter table t_bd_branch_info enable trigger all ");
            }

            // The whole batch reaches the database in one call; this returns whatever
            // importDal.InsertData reports.
            return importDal.InsertData(listCommandInfo);
        }
        #endregion

        #region  导入sql表数据
        /// <summary>
        /// 导入SQL表数据
        /// </summary>
        /// <param name="insertdt">导入的数据</param>
        /// <returns></returns>
        public static int InsertData(DataTable insertdt, DataTable insertdt2, string tname)
        {
            // Rebuilds t_rm_saleflow from insertdt, or t_rm_payflow from insertdt2, in one command
            // list: truncate, IDENTITY_INSERT ON, one INSERT per row, then OFF. There is no
            // batching. Any other tname leaves the list empty, and only the empty list reaches
            // importDal.
            List<string> listCommandInfo = new List<string>();
            string sSql = string.Empty;
            #region   导入商品方式
            if (tname == "t_rm_saleflow")
            {
                sSql = " Truncate Table   t_rm_saleflow";
                listCommandInfo.Add(sSql);
                listCommandInfo.Add(" set IDENTITY_INSERT t_rm_saleflow ON ");
                // InsertString appends to this same list, so the row inserts land between the ON
                // and OFF statements.
                InsertString(insertdt, "t_rm_saleflow", listCommandInfo);
                listCommandInfo.Add(" set IDENTITY_INSERT t_rm_saleflow OFF");
            }
            else if (tname == "t_rm_payflow")
            {
                sSql = " Truncate Table  t_rm_payflow";
                listCommandInfo.Add(sSql);
                listCommandInfo.Add(" set IDENTITY_INSERT t_rm_payflow ON ");
                InsertString(insertdt2, "t_rm_payflow", listCommandInfo);
                listCommandInfo.Add(" set IDENTITY_INSERT t_rm_payflow OFF");
            }

            #endregion
            return importDal.InsertData(listCommandInfo);
        }
        #endregion

        /// <summary>
        /// Appends one literal INSERT per row of insertdt to the caller's list, with no per-table
        /// defaults. Conversion errors are not caught: they leave the method, possibly after some
        /// rows were already appended. Otherwise it returns true.
        /// </summary>
        public static bool InsertString(DataTable insertdt, string tablename, List<string> listCommandInfo)
        {
            string sJoinValuses = string.Empty;
            string sJoinColumns = string.Empty;
            string sSql = string.Empty;
            foreach (DataColumn dc in insertdt.Columns)
            {
                sJoinColumns = sJoinColumns + QuoteColumnName(dc.ColumnName) + ",";
            }
            sJoinColumns = sJoinColumns.Substring(0, sJoinColumns.Length - 1);
            foreach (DataRow dr in insertdt.Rows)
            {
                sJoinValuses = string.Empty;
                object objValue;
                foreach (DataColumn dc in insertdt.Columns)
                {
                    // A null date from the conversion becomes SQL null; otherwise the date is
                    // quoted as 'yyyy/MM/dd HH:mm:ss'.
                    if (dc.DataType == typeof(DateTime))
                    {
                        objValue = SICommFunc.ConverToDateTime(dr[dc.ColumnName]);
                        if (objValue == null)
                        {
                            sJoinValuses += "null,";
                        }
                        else
                        {
                            DateTime d = (DateTime)objValue;
                            sJoinValuses = sJoinValuses + "'" + d.ToString("yyyy/MM/dd HH:mm:ss") + "',";
                        }
                    }
                    else if (dc.DataType == typeof(decimal))
                    {
                        sJoinValuses += (SICommFunc.ConverToDecimal(dr[dc.ColumnName]) + ",");
                    }
                    else if (dc.DataType == typeof(int))
                    {
                        sJoinValuses += (SICommFunc.ConverToInt(dr[dc.ColumnName]) + ",");
                    }
                    else if (dc.DataType == typeof(float))
                    {
                        sJoinValuses += (SICommFunc.ConverToFloat(dr[dc.ColumnName]) + ",");
                    }
                    else if (dc.DataType == typeof(double))
                    {
                        sJoinValuses += (SICommFunc.ConverToDouble(dr[dc.ColumnName]) + ",");
                    }
                    else
                    {

                        // Unlike ExcuteLimitInsertData, an empty string stays '' and single quotes
                        // are doubled, so the text keeps them; only a null from the conversion
                        // becomes SQL null.
                        objValue = SICommFunc.ConverToString(dr[dc.ColumnName]);
                        
                        if (objValue == null)
                        {
                            sJoinValuses += "null,";
                        }
                        else
                        {
                            sJoinValuses += ("'" + objValue.ToString().Replace("'", "''") + "',");
                        }
                    }
                }
                // Removes the trailing comma left by the column loop.
                sJoinValuses = sJoinValuses.Substring(0, sJoinValuses.Length - 1);

                sSql = " INSERT INTO " + tablename + "(" + sJoinColumns + ")   values(" + sJoinValuses + ")";
                listCommandInfo.Add(sSql);
            }
            return true;
        }

        /// <summary>
        /// Empties t_im_flow and t_im_barcode_stock together in one DAL call and returns that
        /// call's result.
        /// </summary>
        public static int DeleteIMFlow()
        {
            List<string> listCommandInfo = new List<string>();
            string sSql = string.Empty;

            sSql = " Truncate Table  t_im_flow";
            listCommandInfo.Add(sSql);
            sSql = " Truncate Table t_im_barcode_stock";
            listCommandInfo.Add(sSql);
            return importDal.InsertData(listCommandInfo);
        }

        /// <summary>
        /// Returns true when the importDal query returns at least one row; the query itself is
        /// defined in importDal.
        /// </summary>
        public static bool GetTableSystem()
        {
            DataTable dt = importDal.GetTableSystem();
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else
                return false;
        }

        #region  txt导入
        /// <summary>
        /// Txt文件转换为DataABLE
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static DataTable TXTToDataTable(string fileName)
        {
            DataTable dt;   //返回datatable对象
            dt = new DataTable();
            // The whole file is read into memory with the system's default code page before
            // parsing. Every column created is a string column.
            FileStream mystream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(mystream, System.Text.Encoding.Default);
            string tempstring = "";//一行
            string[] tempArray;        //分割后的字段
            int ColNum = 0;
            //读取一行数据，并添加到List
            List<string> AL = new List<string>();
            string buff;
            while ((buff = sr.ReadLine()) != null)
            {
                AL.Add(buff);
            }

            sr.Close();
            mystream.Close();
            // The first line is the header, split on tabs: "code\tname" gives columns code and
            // name. Duplicate header names make Columns.Add throw.
            if (AL.Count > 0)    //首行先行，确定字段数和名称
            {
                tempstring = AL[0];
                tempArray = tempstring.Split('\t');
                ColNum = tempArray.Length;         //确定字段数
                for (int i = 0; i < ColNum; i++)    //读取字段名
                {
                    DataColumn dc = new DataColumn(tempArray[i]);
                    dt.Columns.Add(dc);
                }
            }
            // Data lines with fewer fields than the header are dropped without notice, and extra
            // fields are ignored. A blank line splits into one field, so it is dropped unless the
            // table has a single column.
            for (int i = 1; i < AL.Count; i++)
            {
                tempstring = AL[i];
                tempArray = tempstring.Split('\t');
                DataRow tempRow;
                tempRow = dt.NewRow();
                if (tempArray.Length >= ColNum)
                {
                    for (int j = 0; j < ColNum; j++)
                    {
                        tempRow[j] = tempArray[j];
                    }
                    dt.Rows.Add(tempRow);
                }
            }
            // An empty file gives a table with no columns and no rows.
            return dt;
        }


        /// <summary>
        /// 文本读取
        /// </summary>
        /// <param name="importDt"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static DataTable GetTextData(DataTable importDt, string fileName)
        {
            // Adds tab-separated UTF-8 lines to the caller's table using its existing columns and
            // types. There is no header line, and every non-empty line is data.
            FileStream fs = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            if (fs != null)
            {
                StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                string data = string.Empty;
                while ((data = sr.ReadLine()) != null)
                {
                    if (data == "")
                    {
                        continue;
                    }
                    // For eWeight5, ten tabs are appended so that short lines still reach the
                    // column count; any surplus fields are ignored.
                    if (SICommFunc.appinfo.Product == Model.Product.eWeight5)
                    {
                        data = data + "\t\t\t\t\t\t\t\t\t\t";
                    }

                    // time_stamp, and for eShopXN6 insert_id, are removed from the schema before
                    // the first row is added, so file fields map onto the remaining columns by
                    // position. After the first non-empty line the columns are gone and these
                    // checks do nothing.
                    if (importDt.Columns.IndexOf("time_stamp") != -1)
                    {
                        importDt.Columns.Remove("time_stamp");
                    }
                    // 服务端商品文件去除最后一列不需要更新进库的智跃insert_id
                    if (SICommFunc.appinfo.Product == Model.Product.eShopXN6 && importDt.Columns.IndexOf("insert_id") != -1)
                    {
                        importDt.Columns.Remove("insert_id");
                    }
                    try
                    {
                        object[] arr1 = data.Split(new char[] { '\t' });
                        // The field array is widened to at least the column count, so missing
                        // trailing fields come through as null. With 5 columns and a 3-field line,
                        // the last two values are null.
                        int columncount = importDt.Columns.Count > arr1.Length ? importDt.Columns.Count : arr1.Length;
                        object[] arr = new object[columncount];
                        arr1.CopyTo(arr, 0);
                        if (importDt.Columns.Count <= arr.Length)
                        {
                            object[] tArr = new object[importDt.Columns.Count];
                            for (int i = 0; i < importDt.Columns.Count; i++)
                            {
                                try
                                {
                                    // Fields are converted by the column's type; columns of any
                                    // other type take the raw string, or null when the field is
                                    // missing.
                                    if (importDt.Columns[i].DataType == typeof(DateTime))
                                    {
                                        tArr[i] = SICommFunc.ConverToDateTime(arr[i]);
                                    }
                                    else if (importDt.Columns[i].DataType == typeof(decimal))
                                    {
                                        tArr[i] = SICommFunc.ConverToDecimal(arr[i]);
                                    }
                                    else if (importDt.Columns[i].DataType == typeof(int))
                                    {
                                        tArr[i] = SICommFunc.ConverToInt(arr[i]);
                                    }
                                    else if (importDt.Columns[i].DataType == typeof(short))
                                    {
                                        tArr[i] = SICommFunc.ConverToInt16(arr[i]);
                                    }
                                    else if (importDt.Columns[i].DataType == typeof(Int64))
                                    {
                                        tArr[i] = SICommFunc.ConverToInt64(arr[i]);
                                    }
                                    else
                                    {
                                        tArr[i] = arr[i];
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failed conversion is logged and rethrown. The outer catch
                                    // shows it in a message box and moves on, so that line is
                                    // skipped and the rest of the file is still read.
                                    string err = string.Format("文件{0}中第{1}行的[{2}]转换为{3}时异常:{4}", fileName, i, arr[i], importDt.Columns[i].DataType.ToString(), ex.Message);
                                    ErorrLog.WriteErrorLog(err);
                                    throw new Exception(err);
                                }
                            }
                            importDt.Rows.Add(tArr);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {

                        MessageBox.Show(ex.Message);
                    }
                }
                sr.Close();
                fs.Close();
            }
            // Returns the same table instance that was passed in, now with the added rows.
            return importDt;
        }


        #endregion

        #region  txt导出
        /// <summary>
        /// 把DataTable数据集导出到txt文件中
        /// </summary>
        /// <param name="dt">要导出到txt文件的DataTable类型的数据集</param>
        /// <param name="saveFileName">要保存为的txt文件的绝对路径</param>
        /// <returns>导出成功返回true,导出失败返回false;</returns>
        public static bool SetTxtData(DataTable dt, string saveFileName)
        {
            // Opening with OpenOrCreate and closing again makes sure the file exists, because
            // FileMode.Truncate below throws on a missing file; Truncate then empties it before
            // writing.
            FileStream myStream = new FileStream(saveFileName, FileMode.OpenOrCreate, FileAccess.Write);
            myStream.Close();
            using (FileStream fst = new FileStream(saveFileName, FileMode.Truncate, FileAccess.Write))
            {
                StreamWriter swt = new StreamWriter(fst);
                string buffer = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    buffer = string.Empty;
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        // The time_stamp column is left out of the export, matched by column name.
                        if (dt.Columns[j].ToString() == "time_stamp")
                        {
                            continue;
                        }
                        else
                        {
                            // Each field, including the last, is followed by a tab; DBNull and
                            // null strings are written as empty fields.
                            buffer = buffer + dt.Rows[i][j].ToString() + "\t";
                        }
                    }
                    // A line is skipped only when the table has no column other than time_stamp.
                    if (!string.IsNullOrEmpty(buffer))
                    {
                        swt.WriteLine(buffer);
                    }
                }
                swt.Flush();
                swt.Close();
                fst.Close();
            }
            // Returns true; I/O errors are thrown to the caller instead of giving false.
            return true;
        }
        #endregion

        #region  操作Excel
        /// <summary>
        /// 导出Excel文件
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="saveFileName"></param>
        /// <returns></returns>
        public static bool SetXlsData(DataTable dt, string saveFileName)
        {
            // Drives Excel through COM interop, so Excel must be installed on the machine running
            // the export.
            Excel.Application excel = new Excel.ApplicationClass();
            if (excel == null)
            {
                MessageBox.Show("无法创建Excel对象，可能您的机子未安装Excel", "");
                return false;
            }
            Excel.Workbooks workbooks = excel.Workbooks;
            Excel.Workbook workbook = workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
            Excel.Worksheet worksheet = (Excel.Worksheet)workbook.Worksheets[1];
            // Header cells read NO0, NO1 and so on, not the column names; data starts on row 2.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                worksheet.Cells[1, i + 1] = "NO" + i;
            }
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // String columns get the text format "@" before the value is written, so Excel
                    // keeps values such as codes with leading zeros as typed instead of turning
                    // them into numbers.
                    if (dt.Columns[i].DataType == typeof(string))
                    {
                        Excel.Range xlsrg = worksheet.get_Range(worksheet.Cells[r + 2, i + 1], worksheet.Cells[r + 2, i + 1]);
                        xlsrg.NumberFormatLocal = "@";
                    }
                    worksheet.Cells[r + 2, i + 1] = dt.Rows[r][i].ToString();
                }
                // DoEvents once per row keeps the window responsive during a long export.
                Application.DoEvents();
            }
            worksheet.Columns.EntireColumn.AutoFit();//列宽自适应 
            bool saved = true;
            // With an empty file name nothing is saved and the method still returns true.
            if (saveFileName != "")
            {
                try
                {
                    // Marking the workbook as saved stops Excel from asking about unsaved changes
                    // when it quits. SaveAs writes the xlExcel8 (.xls 97-2003) format.
                    workbook.Saved = true;
                    workbook.SaveAs(saveFileName, Excel.XlFileFormat.xlExcel8, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出文件时出错,文件可能正被打开！\n" + ex.Message, "");
                    saved = false;
                }
            }
            // Quits Excel, then GC.Collect lets the runtime release the COM wrappers still holding
            // the Excel process.
            excel.Quit();
            GC.Collect();
            return saved;
        }

        /// <summary>
        /// 打开excel文档
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static DataTable GetXlsData(string filepath)
        {
            // Reads only the sheet named Sheet1 through the Jet 4.0 OLE DB provider, which handles
            // .xls workbooks. HDR=YES takes the first row as column names, and IMEX=1 reads
            // mixed-type columns as text.
            string connstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filepath + ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1;\"";
            OleDbConnection conn = new OleDbConnection(connstr);
            string strExcel = "SELECT * FROM [Sheet1$]";
            conn.Open();
            OleDbDataAdapter oda = new OleDbDataAdapter(strExcel, conn);
            DataSet ds = new DataSet();
            try
            {
                // The finally block closes the connection even when Fill throws.
                oda.Fill(ds, "[Sheet1$]");
            }
            finally
            {
                conn.Close();
            }
            // Fill created one table, so index 0 is the sheet's data.
            return ds.Tables[0];
        }


        #endregion

        #region   备份恢复数据库


        /// <summary>
        /// Passes the path and database name to importDal, which does the backup and reports
        /// success.
        /// </summary>
        public static bool DataBaseBackUp(string filePath, string DbName)
        {

            return importDal.DataBaseBackUp(filePath, DbName);
        }

        /// <summary>
        /// Passes the path, database name and time text to importDal, which sets up the automatic
        /// backup.
        /// </summary>
        public static bool Automaticbackup(string filePath, string DbName, string Time)
        {
            return importDal.Automaticbackup(filePath, DbName, Time);
        }

    
        #endregion

        /// <summary>
        /// 查看会员是否是隔离模式
        /// </summary>
        /// <returns></returns>
        public static bool CheckVipIsIsolateMode()
        { return importDal.CheckVipIsIsolateMode(); }

        /// <summary>
        /// Callback given to IssO2OApi.InitPosApi_ESXN; each message is written to the member log
        /// named 会员日志.
        /// </summary>
        public static void WriteLog(string msg)
        {
            ErorrLog.WriteOtherLog("会员日志", msg);
        }
        
        /// <summary>
        /// Callback given to IssO2OApi.InitPosApi_ESXN; runs the SQL on the shared SICommFunc
        /// database and returns the single value from GetSingle.
        /// </summary>
        public static object ExcuteSingle(string sql)
        {
            return SICommFunc.db.GetSingle(sql);
        }

        /// <summary>
        /// Trims the name, doubles each closing bracket and wraps the result in brackets: " qty]x "
        /// becomes [qty]]x], so names with spaces or brackets still parse as one identifier.
        /// </summary>
        private static string QuoteColumnName(string name)
        {
            return "[" + name.Trim().Replace("]", "]]") + "]";
        }

    }
}
