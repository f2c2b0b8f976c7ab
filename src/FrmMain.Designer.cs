namespace ImprtIShop4
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tpDemo = new System.Windows.Forms.TabPage();
            this.btnGetPath = new System.Windows.Forms.Button();
            this.dgvTables = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.tbMain = new System.Windows.Forms.TabControl();
            this.tpBackDb = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dtpAutoBack = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnBackPath = new System.Windows.Forms.Button();
            this.txtBackPath = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radBakSelf = new System.Windows.Forms.RadioButton();
            this.radBakAuto = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.chkDel = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.cmbFileType = new System.Windows.Forms.ComboBox();
            this.radDemo = new System.Windows.Forms.RadioButton();
            this.radDemoWithBusi = new System.Windows.Forms.RadioButton();
            this.groupBox_show = new System.Windows.Forms.GroupBox();
            this.pnlBack = new System.Windows.Forms.Panel();
            this.btnExit1 = new System.Windows.Forms.Button();
            this.btnBackDB = new System.Windows.Forms.Button();
            this.pnlDemo = new System.Windows.Forms.Panel();
            this.cb_columname = new System.Windows.Forms.CheckBox();
            this.fbdPath = new System.Windows.Forms.FolderBrowserDialog();
            this.tpDemo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTables)).BeginInit();
            this.tbMain.SuspendLayout();
            this.tpBackDb.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox_show.SuspendLayout();
            this.pnlBack.SuspendLayout();
            this.pnlDemo.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.HelpRequest += new System.EventHandler(this.folderBrowserDialog_HelpRequest);
            // 
            // tpDemo
            // 
            this.tpDemo.Controls.Add(this.btnGetPath);
            this.tpDemo.Controls.Add(this.dgvTables);
            this.tpDemo.Controls.Add(this.label4);
            this.tpDemo.Controls.Add(this.txtFilePath);
            this.tpDemo.Location = new System.Drawing.Point(4, 22);
            this.tpDemo.Name = "tpDemo";
            this.tpDemo.Padding = new System.Windows.Forms.Padding(3);
            this.tpDemo.Size = new System.Drawing.Size(511, 259);
            this.tpDemo.TabIndex = 0;
            this.tpDemo.Text = "演示数据";
            this.tpDemo.UseVisualStyleBackColor = true;
            // 
            // btnGetPath
            // 
            this.btnGetPath.Location = new System.Drawing.Point(400, 3);
            this.btnGetPath.Name = "btnGetPath";
            this.btnGetPath.Size = new System.Drawing.Size(75, 23);
            this.btnGetPath.TabIndex = 4;
            this.btnGetPath.Text = "选择";
            this.btnGetPath.UseVisualStyleBackColor = true;
            this.btnGetPath.Click += new System.EventHandler(this.btnGetPath_Click);
            // 
            // dgvTables
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTables.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTables.Location = new System.Drawing.Point(8, 38);
            this.dgvTables.Name = "dgvTables";
            this.dgvTables.RowTemplate.Height = 23;
            this.dgvTables.Size = new System.Drawing.Size(497, 216);
            this.dgvTables.TabIndex = 3;
            this.dgvTables.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvtables_CellEnter);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "数据存放路径：";
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(101, 6);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(282, 21);
            this.txtFilePath.TabIndex = 1;
            // 
            // tbMain
            // 
            this.tbMain.Controls.Add(this.tpDemo);
            this.tbMain.Controls.Add(this.tpBackDb);
            this.tbMain.Location = new System.Drawing.Point(10, 67);
            this.tbMain.Multiline = true;
            this.tbMain.Name = "tbMain";
            this.tbMain.SelectedIndex = 0;
            this.tbMain.Size = new System.Drawing.Size(519, 285);
            this.tbMain.TabIndex = 0;
            this.tbMain.SelectedIndexChanged += new System.EventHandler(this.tbMain_SelectedIndexChanged);
            // 
            // tpBackDb
            // 
            this.tpBackDb.Controls.Add(this.groupBox2);
            this.tpBackDb.Controls.Add(this.groupBox1);
            this.tpBackDb.Location = new System.Drawing.Point(4, 22);
            this.tpBackDb.Name = "tpBackDb";
            this.tpBackDb.Size = new System.Drawing.Size(511, 259);
            this.tpBackDb.TabIndex = 1;
            this.tpBackDb.Text = "数据库备份";
            this.tpBackDb.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dtpAutoBack);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.btnBackPath);
            this.groupBox2.Controls.Add(this.txtBackPath);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(5, 46);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(503, 211);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "备份设置";
            // 
            // dtpAutoBack
            // 
            this.dtpAutoBack.Enabled = false;
            this.dtpAutoBack.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpAutoBack.Location = new System.Drawing.Point(88, 124);
            this.dtpAutoBack.Name = "dtpAutoBack";
            this.dtpAutoBack.ShowUpDown = true;
            this.dtpAutoBack.Size = new System.Drawing.Size(95, 21);
            this.dtpAutoBack.TabIndex = 10;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(43, 192);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(341, 12);
            this.label12.TabIndex = 9;
            this.label12.Text = "并且服务器上的SQL Server上的SQL Server Agent是运行状态。";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 172);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(497, 12);
            this.label11.TabIndex = 8;
            this.label11.Text = "提示：最好将数据库自动备份时间设定在营业结束后，同时保证该时间服务器是开机的状态，";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(190, 129);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 7;
            this.label10.Text = "开始备份";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(53, 131);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 6;
            this.label9.Text = "每天";
            // 
            // btnBackPath
            // 
            this.btnBackPath.Location = new System.Drawing.Point(452, 89);
            this.btnBackPath.Name = "btnBackPath";
            this.btnBackPath.Size = new System.Drawing.Size(38, 23);
            this.btnBackPath.TabIndex = 5;
            this.btnBackPath.Text = "…";
            this.btnBackPath.UseVisualStyleBackColor = true;
            this.btnBackPath.Click += new System.EventHandler(this.btnBackPath_Click);
            // 
            // txtBackPath
            // 
            this.txtBackPath.Location = new System.Drawing.Point(55, 91);
            this.txtBackPath.Name = "txtBackPath";
            this.txtBackPath.Size = new System.Drawing.Size(391, 21);
            this.txtBackPath.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 96);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "路径：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(52, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "的机器上先建立好。";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(479, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "注意：必须输入完整的路径和文件名（如：C:\\Backup\\pos01.dat），该路径必须在服务器";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(431, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "备份到数据库服务器的以下路径（该路径是服务器上的路径,不是电脑上的路径）";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radBakSelf);
            this.groupBox1.Controls.Add(this.radBakAuto);
            this.groupBox1.Location = new System.Drawing.Point(5, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(503, 37);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "备份方式";
            // 
            // radBakSelf
            // 
            this.radBakSelf.AutoSize = true;
            this.radBakSelf.Checked = true;
            this.radBakSelf.Location = new System.Drawing.Point(54, 15);
            this.radBakSelf.Name = "radBakSelf";
            this.radBakSelf.Size = new System.Drawing.Size(71, 16);
            this.radBakSelf.TabIndex = 0;
            this.radBakSelf.TabStop = true;
            this.radBakSelf.Text = "手工备份";
            this.radBakSelf.UseVisualStyleBackColor = true;
            this.radBakSelf.CheckedChanged += new System.EventHandler(this.radBak_CheckedChanged);
            // 
            // radBakAuto
            // 
            this.radBakAuto.AutoSize = true;
            this.radBakAuto.Location = new System.Drawing.Point(284, 15);
            this.radBakAuto.Name = "radBakAuto";
            this.radBakAuto.Size = new System.Drawing.Size(71, 16);
            this.radBakAuto.TabIndex = 0;
            this.radBakAuto.Text = "自动备份";
            this.radBakAuto.UseVisualStyleBackColor = true;
            this.radBakAuto.CheckedChanged += new System.EventHandler(this.radBak_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(17, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(480, 36);
            this.label1.TabIndex = 3;
            this.label1.Text = "请注意:由于导入前会删除系统原有数据，此工具仅限于售前做演示时使用。严禁在\r\n\r\n客户正式数据库上使用，删除数据无法恢复，后果自负！";
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(11, 12);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(48, 16);
            this.chkAll.TabIndex = 4;
            this.chkAll.Text = "全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // chkDel
            // 
            this.chkDel.AutoSize = true;
            this.chkDel.Location = new System.Drawing.Point(11, 42);
            this.chkDel.Name = "chkDel";
            this.chkDel.Size = new System.Drawing.Size(132, 16);
            this.chkDel.TabIndex = 4;
            this.chkDel.Text = "导入前删除原有数据";
            this.chkDel.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(239, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "特殊密码：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(239, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "文件格式：";
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(310, 10);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(129, 21);
            this.txtPwd.TabIndex = 6;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(445, 9);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 7;
            this.btnImport.Text = "数据导入";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(445, 39);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "数据导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(445, 68);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 8;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(9, 68);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(430, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 10;
            // 
            // cmbFileType
            // 
            this.cmbFileType.AutoCompleteCustomSource.AddRange(new string[] {
            "txt"});
            this.cmbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileType.FormattingEnabled = true;
            this.cmbFileType.Items.AddRange(new object[] {
            "txt"});
            this.cmbFileType.Location = new System.Drawing.Point(310, 40);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new System.Drawing.Size(129, 20);
            this.cmbFileType.TabIndex = 11;
            // 
            // radDemo
            // 
            this.radDemo.AutoSize = true;
            this.radDemo.Checked = true;
            this.radDemo.Location = new System.Drawing.Point(178, 67);
            this.radDemo.Name = "radDemo";
            this.radDemo.Size = new System.Drawing.Size(71, 16);
            this.radDemo.TabIndex = 12;
            this.radDemo.TabStop = true;
            this.radDemo.Text = "演示数据";
            this.radDemo.UseVisualStyleBackColor = true;
            this.radDemo.CheckedChanged += new System.EventHandler(this.radDemo_CheckedChanged);
            // 
            // radDemoWithBusi
            // 
            this.radDemoWithBusi.AutoSize = true;
            this.radDemoWithBusi.Location = new System.Drawing.Point(305, 67);
            this.radDemoWithBusi.Name = "radDemoWithBusi";
            this.radDemoWithBusi.Size = new System.Drawing.Size(119, 16);
            this.radDemoWithBusi.TabIndex = 13;
            this.radDemoWithBusi.Text = "演示数据(带业务)";
            this.radDemoWithBusi.UseVisualStyleBackColor = true;
            this.radDemoWithBusi.CheckedChanged += new System.EventHandler(this.radDemoWithBusi_CheckedChanged);
            // 
            // groupBox_show
            // 
            this.groupBox_show.Controls.Add(this.radDemoWithBusi);
            this.groupBox_show.Controls.Add(this.radDemo);
            this.groupBox_show.Controls.Add(this.label1);
            this.groupBox_show.Controls.Add(this.tbMain);
            this.groupBox_show.Controls.Add(this.pnlDemo);
            this.groupBox_show.Controls.Add(this.pnlBack);
            this.groupBox_show.Location = new System.Drawing.Point(3, 5);
            this.groupBox_show.Name = "groupBox_show";
            this.groupBox_show.Size = new System.Drawing.Size(537, 451);
            this.groupBox_show.TabIndex = 14;
            this.groupBox_show.TabStop = false;
            // 
            // pnlBack
            // 
            this.pnlBack.Controls.Add(this.btnExit1);
            this.pnlBack.Controls.Add(this.btnBackDB);
            this.pnlBack.Location = new System.Drawing.Point(0, 354);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(531, 95);
            this.pnlBack.TabIndex = 15;
            this.pnlBack.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBack_Paint);
            // 
            // btnExit1
            // 
            this.btnExit1.Location = new System.Drawing.Point(433, 41);
            this.btnExit1.Name = "btnExit1";
            this.btnExit1.Size = new System.Drawing.Size(75, 23);
            this.btnExit1.TabIndex = 0;
            this.btnExit1.Text = "退出";
            this.btnExit1.UseVisualStyleBackColor = true;
            this.btnExit1.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnBackDB
            // 
            this.btnBackDB.Location = new System.Drawing.Point(352, 41);
            this.btnBackDB.Name = "btnBackDB";
            this.btnBackDB.Size = new System.Drawing.Size(75, 23);
            this.btnBackDB.TabIndex = 0;
            this.btnBackDB.Text = "备份";
            this.btnBackDB.UseVisualStyleBackColor = true;
            this.btnBackDB.Click += new System.EventHandler(this.btnBackDB_Click);
            // 
            // pnlDemo
            // 
            this.pnlDemo.Controls.Add(this.cb_columname);
            this.pnlDemo.Controls.Add(this.chkAll);
            this.pnlDemo.Controls.Add(this.btnImport);
            this.pnlDemo.Controls.Add(this.txtPwd);
            this.pnlDemo.Controls.Add(this.btnExport);
            this.pnlDemo.Controls.Add(this.label3);
            this.pnlDemo.Controls.Add(this.chkDel);
            this.pnlDemo.Controls.Add(this.btnExit);
            this.pnlDemo.Controls.Add(this.cmbFileType);
            this.pnlDemo.Controls.Add(this.label2);
            this.pnlDemo.Controls.Add(this.progressBar);
            this.pnlDemo.Location = new System.Drawing.Point(3, 354);
            this.pnlDemo.Name = "pnlDemo";
            this.pnlDemo.Size = new System.Drawing.Size(531, 91);
            this.pnlDemo.TabIndex = 14;
            // 
            // cb_columname
            // 
            this.cb_columname.AutoSize = true;
            this.cb_columname.Location = new System.Drawing.Point(65, 12);
            this.cb_columname.Name = "cb_columname";
            this.cb_columname.Size = new System.Drawing.Size(168, 16);
            this.cb_columname.TabIndex = 12;
            this.cb_columname.Text = "源数据带表头(ItemDB导出)";
            this.cb_columname.UseVisualStyleBackColor = true;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(544, 460);
            this.Controls.Add(this.groupBox_show);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "思迅eShop数据导入工具";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.tpDemo.ResumeLayout(false);
            this.tpDemo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTables)).EndInit();
            this.tbMain.ResumeLayout(false);
            this.tpBackDb.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox_show.ResumeLayout(false);
            this.groupBox_show.PerformLayout();
            this.pnlBack.ResumeLayout(false);
            this.pnlDemo.ResumeLayout(false);
            this.pnlDemo.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TabPage tpDemo;
        private System.Windows.Forms.Button btnGetPath;
        private System.Windows.Forms.DataGridView dgvTables;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.TabControl tbMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.CheckBox chkDel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.ComboBox cmbFileType;
        private System.Windows.Forms.RadioButton radDemo;
        private System.Windows.Forms.RadioButton radDemoWithBusi;
        private System.Windows.Forms.GroupBox groupBox_show;
        private System.Windows.Forms.TabPage tpBackDb;
        private System.Windows.Forms.Panel pnlDemo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radBakSelf;
        private System.Windows.Forms.RadioButton radBakAuto;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnBackPath;
        private System.Windows.Forms.TextBox txtBackPath;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtpAutoBack;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel pnlBack;
        private System.Windows.Forms.Button btnExit1;
        private System.Windows.Forms.Button btnBackDB;
        private System.Windows.Forms.FolderBrowserDialog fbdPath;
        private System.Windows.Forms.CheckBox cb_columname;
    }
}
