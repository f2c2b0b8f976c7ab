/*
 * Moves table data between the connected database and flat files in a chosen folder, from a
 * Windows Forms screen. On load the grid dgvTables gets one TableFile row per entry of a fixed
 * dictionary, keyed by database table name with a display name as value. The user ticks rows:
 * export writes each ticked table through importDal and importBll to <folder>\<table>.txt or .xls,
 * and import reads <folder>\<table>.txt back and inserts it. Both directions need a typed code
 * equal to the local date as yyyyMMdd, and both read the grid's Selected cells as text. A backup
 * tab with manual and scheduled backup is built but removed from the tab control at load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using ImprtIShop4.Model;
using ImprtIShop4.BLL;
using ImprtIShop4.Dal;
using ImprteShop.Com;

namespace ImprtIShop4
{
    public partial class FrmMain : Form
    {

        public FrmMain()
        {
            InitializeComponent();
            // chkDel is hidden and ticked here; ShowDataSource(false) in FrmMain_Load unticks it
            // again, and btnImport_Click ticks it once more before every import.
            this.chkDel.Visible = false;
            this.chkDel.Checked = true;
            this.Text += "   V:" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            
        }

        //窗体加载
        private void FrmMain_Load(object sender, EventArgs e)
        {

            // Called directly with null arguments so the bottom panels match the selected tab
            // before anything else runs; the handler reads neither argument.
            tbMain_SelectedIndexChanged(null, null);
            // Only the time part matters because the picker uses Time format; parsing a bare time
            // gives today at 18:00.
            dtpAutoBack.Value = DateTime.Parse("18:00:00");
            // If the shared connection is not open, the form stays up but the grid is never filled
            // and cmbFileType keeps no selection.
            if (SICommFunc.db.SqlConn.State != ConnectionState.Open)
            {
                MessageBox.Show("数据库连接失败！");
                return;
            }
            // radDemo is checked by default, so this loads the demo table list with chkAll and
            // chkDel editable and unticked.
            ShowDataSource(false);
            // The combo holds only "txt", so index 0 makes export and the file check take the .txt
            // branch.
            cmbFileType.SelectedIndex = 0;

            // With the backup page gone, tbMain keeps only the demo page, so pnlDemo stays the
            // visible bottom panel.
            tbMain.TabPages.Remove(tpBackDb);

            // With both radio buttons hidden, radDemo stays checked and the demo list is the only
            // one the user can reach.
            radDemo.Visible = false;
            radDemoWithBusi.Visible = false;

        }

        //退出
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //选择路径
        private void btnGetPath_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                txtFilePath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        //全选
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {

            // Sets every row of the grid; ShowDataSource also changes chkAll.Checked, so
            // rebuilding the list can tick or untick all rows through this handler.
            bool istrue = chkAll.Checked;
            for (int i = 0; i < dgvTables.Rows.Count; i++)
            {
                // Writes the tick as the bool that TableFile.Selected holds; export and import
                // read it back as the text "True" or "False".
                dgvTables.Rows[i].Cells["Selected"].Value = istrue;
            }
        }

        //查询数据库中的表
        void ShowDataSource(bool isWithBusi)
        {

            // Rebuilds the grid from scratch on each call, so earlier ticks are lost. The table
            // list depends on radDemo; isWithBusi only sets the checkbox and read-only state.
            List<TableFile> ls = new List<TableFile>();
            var dic = radDemo.Checked ? GetDemoTableDict() : GetAllTableDict();
            // Ids count up from 1 in the order the dictionary enumerates its entries.
            var nRows = 1;
            foreach (var item in dic)
            {
                TableFile tf = new TableFile();
                tf.Id = nRows++;
                tf.Name = item.Value;
                tf.Selected = false;
                tf.NameE = item.Key;
                ls.Add(tf);
            }
            // Binding a List<TableFile> lets the grid generate one column per public property, and
            // the named-column lookups below depend on that. Renaming a TableFile property breaks
            // them.
            dgvTables.DataSource = ls;

            dgvTables.Columns["Id"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvTables.Columns["Name"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvTables.Columns["Selected"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvTables.Columns["Id"].HeaderText = "编号";
            dgvTables.Columns["Name"].HeaderText = "名称";
            dgvTables.Columns["Selected"].HeaderText = "选择";
            dgvTables.Columns["NameE"].HeaderText = "英文名称";
            // NameE holds the database table name. It is hidden but still read by export and
            // import to build file names and to query tables.
            dgvTables.Columns["NameE"].Visible = false;
            dgvTables.Columns["Selected"].ReadOnly = false;
            if (isWithBusi)
            {
                this.chkAll.Enabled = false;
                this.chkDel.Enabled = false;
                // Ticking chkAll fires chkAll_CheckedChanged, which ticks every row. The grid is
                // then made read-only so the full set cannot be narrowed.
                this.chkAll.Checked = true;
                this.chkDel.Checked = true;
                dgvTables.ReadOnly = true;
            }
            else
            {
                chkAll.Enabled = true;
                chkDel.Enabled = true;
                // Unticking chkAll clears every row through its handler, but only when it was
                // ticked before, since CheckedChanged fires only on a change.
                this.chkAll.Checked = false;
                this.chkDel.Checked = false;
                dgvTables.ReadOnly = false;
            }
        }

        //带业务演示数据选择
        private void radDemoWithBusi_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both check and uncheck, so one switch between the two radio
            // buttons rebuilds the grid twice.
            ShowDataSource(true);
        }

        //演示数据选择
        private void radDemo_CheckedChanged(object sender, EventArgs e)
        {
            ShowDataSource(false);
        }

        //设置选中行是否只读
        private void dgvtables_CellEnter(object sender,DataGridViewCellEventArgs e)
        {
            // Only the selection tick can be edited; the Id and name cells are locked as the cursor
            // enters them.
            if (dgvTables.CurrentCell.ColumnIndex == dgvTables.Columns["Selected"].Index)
            {
                dgvTables.CurrentCell.ReadOnly = false;
            }
            else
            {
                dgvTables.CurrentCell.ReadOnly = true;
            }
        }

        //切换TabPage
        private void tbMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the demo page; any other index swaps in the backup buttons.
            if (tbMain.SelectedIndex == 0)
            {
                this.pnlDemo.Visible = true;
                this.pnlBack.Visible = false;
            }
            else
            {
                this.pnlDemo.Visible = false;
                this.pnlBack.Visible = true;
            }
        }

        //得到演示数据的表
        private Dictionary<string, string> GetDemoTableDict()
        {
            // Dictionary.Add throws on a duplicate key. The product checks are separate ifs on one
            // Product value, so at most one matches and t_bd_item_element or t_bd_item_barcode is
            // added once at most.
            Dictionary<string, string> dicTable = new Dictionary<string, string>();
            dicTable.Add("t_bd_branch_info", "分店/仓库信息");
            dicTable.Add("t_bd_branch_area", "分店区域信息");
            dicTable.Add("t_bd_base_code", "基础代码");
            dicTable.Add("t_bd_item_info", "商品档案");
            if (SICommFunc.appinfo.Product == Product.eWeight5)
            {
                dicTable.Add("t_bd_item_element", "混售商品");
            }
            if (SICommFunc.appinfo.Product == Product.eShopfs5)
            {
                dicTable.Add("t_bd_color_group", "花色分组");
                dicTable.Add("t_bd_color_group_detail", "花色分组明细");
                dicTable.Add("t_bd_color_code", "花色");
                dicTable.Add("t_bd_size_group", "尺码分组");
                dicTable.Add("t_bd_size_group_detail", "尺码分组明细");
                dicTable.Add("t_bd_size_code", "尺码");
                dicTable.Add("t_bd_item_barcode", "商品子码");
            }
            if (SICommFunc.appinfo.Product == Product.eShopXN6)
            {
                dicTable.Add("t_bd_item_element", "混售商品");
                dicTable.Add("t_bd_item_barcode", "商品子码");
            }
            dicTable.Add("t_rm_saleman", "营业员档案");
            dicTable.Add("t_bd_item_combsplit", "成分商品");
            dicTable.Add("t_bd_item_cls", "商品类别");
            dicTable.Add("t_bd_item_brand", "商品品牌");
            dicTable.Add("t_bd_supcust_info", "供应商档案");
            dicTable.Add("t_bd_supcust_cls", "供应商客户区域");
            dicTable.Add("t_bd_supcust_item", "供应商商品关系");
            dicTable.Add("t_bd_payment_info", "账务代码");
            dicTable.Add("t_sys_role", "角色档案");
            dicTable.Add("t_sys_role_grant", "角色权限");
            dicTable.Add("t_sys_operator", "操作员档案");
            dicTable.Add("t_sys_oper_roles", "操作员角色");
            dicTable.Add("t_sys_oper_data_grant", "数据权限");
            // The member tables are added last, after the product-specific entries.
            VipInfoSpec(dicTable);
            return dicTable;
        }

        /// <summary>
        /// 区分导出数据的会员
        /// </summary>
        private void VipInfoSpec(Dictionary<string, string> dic)
        {
            dic.Add("t_rm_vip_type", "会员等级");
            dic.Add("t_rm_vip_info", "会员档案");
        }

        /// <summary>
        /// 检查会员是否为隔离模式
        /// </summary>
        private bool XNProduceIsVipIsolateMode()
        {
            return importBll.CheckVipIsIsolateMode();
        }

        //得到全部数据库表
        private Dictionary<string, string> GetAllTableDict()
        {
            // Starts from a fresh demo dictionary on each call and appends the business tables
            // after it; adding a key already in the demo list would throw.
            Dictionary<string, string> dicTable = GetDemoTableDict();
            dicTable.Add("t_pm_sheet_detail", "采购明细");
            dicTable.Add("t_pm_sheet_master", "采购订单");
            dicTable.Add("t_wm_sheet_detail ", "批发明细");
            dicTable.Add("t_wm_sheet_master", "批发订单");
            dicTable.Add("t_rm_saleflow", "销售流水");
            dicTable.Add("t_rm_payflow", "付款流水");
            dicTable.Add("t_im_flow", "库存");
            return dicTable;
        }

        /// <summary>
        /// 导出txt数据
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The folder must already exist; each file is written straight into it as
            // <folder>\<NameE> plus the extension.
            if (txtFilePath.Text == "" || !Directory.Exists(txtFilePath.Text))
            {
                MessageBox.Show("数据存放路径不存在!"); return;
            }
            if (txtPwd.Text == "")
            {
                MessageBox.Show("为了确保数据安全，请输入特殊密码!"); return;
            }
            // The typed code must equal the local date in yyyyMMdd form, eight digits. Spaces
            // around the typed text are trimmed; otherwise the comparison is exact.
            string pwd = DateTime.Now.ToString("yyyyMMdd");
            if (!pwd.Equals(txtPwd.Text.Trim()))
            {
                MessageBox.Show("特殊密码输入有误，请重新输入"); return;
            }
            // Maximum is the last row index, so setting Value = i fills the bar at the final row.
            progressBar.Maximum = dgvTables.Rows.Count - 1;

            int Count = 0;
            for (int i = 0; i < dgvTables.Rows.Count; i++)
            {
                progressBar.Value = i;
                // EditedFormattedValue makes a tick still being edited in the current cell count.
                // The bool renders as "True" or "False", so the compare uses lower-case text.
                if (dgvTables.Rows[i].Cells["Selected"].EditedFormattedValue.ToString().Trim().ToLower().Equals("true"))
                {
                    string tablename = dgvTables.Rows[i].Cells["NameE"].EditedFormattedValue.ToString().Trim();

                    // Counted even when the table query returns null, so Count reflects ticked
                    // rows rather than files written.
                    Count++;
                    string filePath = txtFilePath.Text + "\\" + tablename;
                    // A null result skips the table without a message.
                    DataTable tableTmp = importDal.GetTableAllByName(tablename);
                    if (tableTmp != null)
                    {
                        try
                        {
                            if (cmbFileType.SelectedIndex == 0)
                            {
                                importBll.SetTxtData(tableTmp, filePath + ".txt");
                            }
                            else
                            {
                                importBll.SetXlsData(tableTmp, filePath + ".xls");
                            }
                        }
                        catch (Exception ext)
                        {
                            // The first failure ends the loop; files written for earlier tables
                            // stay in the folder.
                            MessageBox.Show("导出失败!\n" + ext.Message + "\n #发生在导出表:" + tablename);
                            progressBar.Value = 0;
                            return;
                        }
                    }
                }
            }
            if (Count <= 0)
            {
                progressBar.Value = 0;
                MessageBox.Show("请至少选择一项进行导入！");
                return;
            }
            MessageBox.Show("导出成功!");
            progressBar.Value = 0;

        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Because chkDel is forced on, the date code below is always required and InsertData
            // always receives true.
            chkDel.Checked = true;//修改统一需求,总是清除原有数据
            if (txtFilePath.Text == "" || !Directory.Exists(txtFilePath.Text))
            {
                MessageBox.Show("数据存放路径不存在!"); return;
            }
            if (chkDel.Checked)
            {
                if (txtPwd.Text == "")
                {
                    MessageBox.Show("为了确保数据安全，请输入特殊密码!"); return;
                }
                string pwd = DateTime.Now.ToString("yyyyMMdd");
                if (!pwd.Equals(txtPwd.Text.Trim()))
                {
                    MessageBox.Show("特殊密码输入有误，请重新输入"); return;
                }
            }
            // Answering No returns before any file check or deletion takes place.
            if (MessageBox.Show("导入演示数据将删除原始表中的数据，是否继续？", "注意", MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            CheckImport();
        }

        //验证导出的文件是否存在
        public bool CheckAllFileExists(ref string errMsg)
        {
            string tableName;// 表名
            // Builds a format pattern such as <folder>\{0}.txt and fills in each ticked row's
            // NameE. The result is true only when errMsg stays empty, so the caller must pass it
            // in empty.
            string fullName = txtFilePath.Text;
            if (cmbFileType.SelectedIndex == 0)
            {
                fullName += "\\{0}.txt";
            }
            else
            {
                fullName += "\\{0}.xls";
            }
            string FinalName = string.Empty;

            for (int i = 0; i < dgvTables.Rows.Count; i++)
            {
                // A row is skipped only on exact "false"; any other text counts as ticked.
                if (dgvTables.Rows[i].Cells["Selected"].EditedFormattedValue.ToString().Trim().ToLower().Equals("false"))
                {
                    continue;
                }

                tableName = dgvTables.Rows[i].Cells["NameE"].EditedFormattedValue.ToString().Trim();
                FinalName = string.Format(fullName, tableName);

                if (!System.IO.File.Exists(FinalName))
                {
                    // Unticking the row changes the shared grid, so CheckImport's later loops,
                    // which read the same cells, skip this table.
                    dgvTables.Rows[i].Cells["Selected"].Value = false;
                    errMsg += dgvTables.Rows[i].Cells["Name"].EditedFormattedValue.ToString().Trim() + " 无导入文件!\n";
                }
            }
            return string.IsNullOrEmpty(errMsg);
        }

        //导入
        public void CheckImport()
        {
            string strMsg = string.Empty;


            // After a missing-file report the user may still go on; those rows were already
            // unticked, so only tables with files get imported.
            if (!CheckAllFileExists(ref strMsg))
            {
                if (MessageBox.Show(strMsg, "提示是否继续？", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }

            // importBll.DeleteIMFlow runs once, before any table is imported, and only in the
            // with-business mode after the user confirms with OK.
            if (radDemoWithBusi.Checked&&chkDel.Checked)
            {
                if (MessageBox.Show("导入带业务演示数据将清除原有所有数据，是否继续？", "数据导入工具", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }

                importBll.DeleteIMFlow();
            }


            string filePath = txtFilePath.Text;

            int rowCount = 0;
            // Counts the rows still ticked after missing files were unticked. If all were missing,
            // the at-least-one message stops the import here.
            for (int i = 0; i < dgvTables.Rows.Count; i++)
            {
                if (!dgvTables.Rows[i].Cells["Selected"].EditedFormattedValue.ToString().Trim().ToLower().Equals("false"))
                {
                    rowCount++;
                }
            }
            if (rowCount <= 0)
            {
                MessageBox.Show("请至少选择一项进行导入！");
                return;
            }
            progressBar.Maximum = dgvTables.Rows.Count - 1;

            bool isImport = false;
            for (int i = 0; i < dgvTables.Rows.Count; i++)
            {
                progressBar.Value = i;
                if (!dgvTables.Rows[i].Cells["Selected"].EditedFormattedValue.ToString().Trim().ToLower().Equals("false"))
                {
                    string tablename = dgvTables.Rows[i].Cells["NameE"].EditedFormattedValue.ToString().Trim();
                  
                    // Import always builds a .txt path, whatever cmbFileType holds.
                    string fileFullPath = filePath + "\\" + tablename + ".txt";
                    DataTable dtImport;
                    // Sales flow and pay flow are inserted together by one InsertData call when
                    // the first of them is reached. isImport then sends the second one past this
                    // block to the general path below.
                    if (tablename == "t_rm_saleflow" || tablename == "t_rm_payflow")
                    {
                        if (!isImport)
                        {
                            //只有导入流水单的时候才进行查找
                            if (!File.Exists(filePath + "\\t_rm_saleflow.txt") || !File.Exists(filePath + "\\t_rm_payflow.txt"))
                            {
                                continue;
                            }
                            try
                            {
                                // The queried table supplies the column layout; Clear drops its
                                // rows but keeps the columns, so GetTextData fills a typed, empty
                                // table.
                                DataTable dataSaleFlow = importDal.GetTableByName("t_rm_saleflow");//获取销售流水表的格式
                                DataTable dataPayFlow = importDal.GetTableByName("t_rm_payflow");//获取付款流水表的格式
                                dataSaleFlow.Clear();//清空行数据  保留表头
                                dataPayFlow.Clear();//清空行数据 保留表头
                                dataSaleFlow = importBll.GetTextData(dataSaleFlow, filePath + "\\t_rm_saleflow.txt");

                                dataPayFlow = importBll.GetTextData(dataPayFlow, filePath + "\\t_rm_payflow.txt");


                                // Passes both tables plus the name of whichever flow table appears
                                // first in the grid.
                                importBll.InsertData(dataSaleFlow, dataPayFlow, tablename);
                                isImport = true;
                            }
                            catch(Exception ex)
                            {
                                MessageBox.Show(ex.Message + "\n#发生在导入表:" + tablename);
                                ErorrLog.WriteErrorLog(string.Format("在导入文件{0}对应的表{1}时异常:{2}", fileFullPath, tablename,ex.Message));
                                progressBar.Value = 0;
                                return;
                            }
                            continue;
                        }
                    }
                
                    if (fileFullPath != null)
                    {
                        if (File.Exists(fileFullPath))
                        {
                            // Before t_bd_branch_info is imported, t_pc_branch_price is cleared,
                            // and for eWeight5 t_bd_item_element as well; this runs before the
                            // insert.
                            if (tablename == "t_bd_branch_info")
                            {
                                importBll.DelData("t_pc_branch_price");
                                if (SICommFunc.appinfo.Product == Product.eWeight5)
                                {
                                    importBll.DelData("t_bd_item_element");
                                }
                            }
                           
                            DataTable tableTmp = importDal.GetTableByName(tablename);//获取表的格式
                            tableTmp.Clear();//清空行数据
                            // With a header row, the file's own columns are read, and any column
                            // whose trimmed name is not in the target table is dropped. m--
                            // re-tests the same index after RemoveAt shifts later columns left.
                            // For example, file columns [item_no, extra, item_name] lose extra and
                            // keep the other two.
                            if (cb_columname.Checked)
                            {
                                dtImport = importBll.TXTToDataTable(fileFullPath);
                                for (int m = 0; m < dtImport.Columns.Count; m++)
                                {
                                    if (tableTmp.Columns.IndexOf(dtImport.Columns[m].ColumnName.Trim()) == -1)
                                    {
                                        dtImport.Columns.RemoveAt(m);
                                        m--;
                                    }
                                }
                            }
                            else
                            {
                                // Without a header, GetTextData fills the cleared target layout
                                // from the file.
                                dtImport = importBll.GetTextData(tableTmp, fileFullPath);
                            }
                            try
                            {
                                importBll.InsertData(dtImport, tablename,chkDel.Checked);
                            }
                            catch (Exception ex)
                            {
                                // A failure stops the remaining tables and also writes file, table
                                // and message to the error log. Tables inserted earlier in this
                                // run are not revisited.
                                System.Windows.Forms.MessageBox.Show(ex.Message + "\n#发生在导入表:" + tablename);
                                ErorrLog.WriteErrorLog(string.Format("在导入文件{0}对应的表{1}时异常:{2}", fileFullPath, tablename, ex.Message));
                                progressBar.Value = 0;
                                return;
                            }

                        }
                    }
                }
            }
            MessageBox.Show(this.dgvTables, "导入成功");
            progressBar.Value = 0;

        }

        //备份
        private void btnBackDB_Click(object sender, EventArgs e)
        {
            if (txtBackPath.Text.Trim() == "" || txtBackPath.Text.Trim() == null)
            {
                System.Windows.Forms.MessageBox.Show("备份路径不能为空，请选择备份的路径！", "");
                btnBackPath.Focus();
                return;
            }
            // The same txtBackPath text serves both manual backup and the scheduled setting.
            if (radBakSelf.Checked)//手工备份
            {
                Backup();
            }
            else//自动备份
            {
                if (txtBackPath.Text.Trim() != "" && txtBackPath.Text.Trim() != null)
                {
                    string strParam = txtBackPath.Text.Trim();
                    // The time is sent as six digits HHmmss; 18:00 gives "180000". The database
                    // name comes from appinfo.
                    if (importBll.Automaticbackup(strParam, SICommFunc.appinfo.DbName, dtpAutoBack.Value.ToString("HHmmss").Trim()))
                    {
                        System.Windows.Forms.MessageBox.Show("自动备份设置保存成功！", "");
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("自动备份设置保存失败！", "");
                    }
                }
            }
        }

        private void Backup()
        {
            // The path is passed as trimmed text and the outcome is reported from the returned
            // bool only.
            if (importBll.DataBaseBackUp(txtBackPath.Text.Trim(), SICommFunc.appinfo.DbName))
            {
                System.Windows.Forms.MessageBox.Show("备份数据库成功！", "");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("备份失败,请与服务器管理员联系！", "");
            }
        }

        //备份方式
        private void radBak_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler; the time picker is editable only for
            // scheduled backup, and since radBakSelf starts checked the picker starts disabled.
            dtpAutoBack.Enabled = radBakAuto.Checked;
        }

        //备份路径
        private void btnBackPath_Click(object sender, EventArgs e)
        {
            #region 判断IP
            // A ServiceName such as "SERVER\INSTANCE" yields "SERVER"; "." stands for this
            // machine.
            var hostName = SICommFunc.appinfo.ServiceName.Split('\\')[0];//配置文件所在IP，去掉实例名
            IPAddress[] AddressList;
            if (hostName == ".")
            {
                AddressList = Dns.GetHostAddresses(Dns.GetHostName());
            }
            else
            {
                AddressList = Dns.GetHostAddresses(hostName);
            }
            string ipA = "";
            string ipS = "";
            for (int i = 0; i < AddressList.Length; i++)
            {
                ipS = AddressList[i].ToString();
                if (ipS.Length > 0 && ipS.Length <= 15)
                {
                    ipA = ipS;
                    break;
                }
            }

            //工具所在电脑的IP
            IPAddress[] AddressList2 = Dns.GetHostAddresses(Dns.GetHostName());
            string ipA2 = "";
            string ipS2 = "";
            for (int i = 0; i < AddressList2.Length; i++)
            {
                ipS2 = AddressList2[i].ToString();
                if (ipS2.Length > 0 && ipS2.Length <= 15)
                {
                    ipA2 = ipS2;
                    break;
                }

            }

            if (hostName == ".")
            {
            }
            else if (hostName == "127.0.0.1")
            {
            }
            else
            {
                if ((hostName.Trim().ToUpper() == Dns.GetHostName().ToUpper() ||
                    hostName.Trim() == ipA) && ipA == ipA2)
                {
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("数据库备份路径只能在服务器上更改！", "");
                    return;
                }
            }
            #endregion

            // Taken before the dialog opens, so the name records when the button was clicked, not
            // when the folder was chosen.
            DateTime now = System.DateTime.Now;


            // The dialog is rooted at the desktop and opens with drive C preselected.
            fbdPath.RootFolder = Environment.SpecialFolder.Desktop;
            fbdPath.SelectedPath = "C:";
            if (fbdPath.ShowDialog() == DialogResult.OK)
             {
                 string Path = fbdPath.SelectedPath;

                 // Appends a fixed prefix, the click time as yyyyMMddHHmm and ".dat", so picks
                 // made in different minutes give different file names.
                 txtBackPath.Text = Path + "\\eShop4" + now.ToString("yyyyMMddHHmm") + ".dat";
                 txtBackPath.Focus();
             }
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the whole application when this window closes, not just the form.
            Application.Exit();
        }

        private void folderBrowserDialog_HelpRequest(object sender, EventArgs e)
        {

        }

        private void pnlBack_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Releases designer components when disposing; components is never assigned by
        /// InitializeComponent here, so it stays null and only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
