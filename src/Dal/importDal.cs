/*
 * Gives the import and export code its SQL over the shared store connection: clearing, reading and
 * writing tables by name, reading one system flag, and backing up the database at once or through
 * a daily server job. The two backup methods log a failure and return false, while errors in the
 * other methods reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ImprteShop.Com;

namespace ImprtIShop4.Dal
{
    /// <summary>
    /// 导入导出的数据库操作
    /// </summary>
    public static class importDal
    {
        public static void DelData(string tablename)
        {
            SICommFunc.db.ExecuteSql(" Delete From " + tablename);
        }

        /// <summary>
        /// 在一个事务中依次执行,返回影响的行数
        /// </summary>
        public static int InsertData(List<string> listCommandInfo)
        {
            return SICommFunc.db.ExecuteSqlTran(listCommandInfo);
        }

        /// <summary>
        /// 表的全部数据
        /// </summary>
        public static DataTable GetTableAllByName(string tablename)
        {
            return SICommFunc.db.Query(" select * from " + tablename);
        }

        /// <summary>
        /// 表的格式(列),不取数据
        /// </summary>
        public static DataTable GetTableByName(string tablename)
        {
            // The always-false condition returns no rows but still the full set of columns with
            // their types, taken from the result schema.
            return SICommFunc.db.Query(" select * from " + tablename + " where 1=2");
        }

        public static DataTable GetTableSystem()
        {
            return SICommFunc.db.Query(" select * from t_sys_system");
        }

        /// <summary>
        /// 系统参数vip_isolate_mode为1时会员是隔离模式
        /// </summary>
        public static bool CheckVipIsIsolateMode()
        {
            object value = SICommFunc.db.GetSingle("select sys_var_value from t_sys_system where sys_var_id=@id",
                new SqlParameter("@id", "vip_isolate_mode"));
            // No row, or a NULL value, gives null here and so false; only the exact text "1"
            // counts, and " 1" does not.
            return "1".Equals(SICommFunc.ConverToString(value));
        }

        /// <summary>
        /// 备份数据库到服务器上的文件
        /// </summary>
        public static bool DataBaseBackUp(string filePath, string dbName)
        {
            try
            {
                // The path is on the database server's disk, and WITH INIT overwrites earlier
                // backups in that file instead of appending to them.
                SICommFunc.db.ExecuteSql("BACKUP DATABASE @db TO DISK = @path WITH INIT",
                    new SqlParameter("@db", dbName), new SqlParameter("@path", filePath));
                return true;
            }
            catch (Exception ex)
            {
                ErorrLog.WriteErrorLog("备份数据库失败:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 以SQL Server代理作业每天在time(HHmmss)备份数据库,已有的同名作业先删除
        /// </summary>
        public static bool Automaticbackup(string filePath, string dbName, string time)
        {
            // QUOTENAME brackets the name, and REPLACE doubles single quotes, so a path like
            // D:\a'b.dat becomes 'D:\a''b.dat' inside the built BACKUP text. An existing job of
            // this name is dropped first, so a repeated call replaces it instead of failing on the
            // duplicate name. freq_type 4 with interval 1 runs the job every day, and
            // sp_add_jobserver gives it the target server it needs to run.
            string sql = "DECLARE @cmd nvarchar(4000) = N'BACKUP DATABASE ' + QUOTENAME(@db) + N' TO DISK = N''' + REPLACE(@path, N'''', N'''''') + N''' WITH INIT';"
                + " IF EXISTS(SELECT 1 FROM msdb.dbo.sysjobs WHERE name = @job) EXEC msdb.dbo.sp_delete_job @job_name = @job;"
                + " EXEC msdb.dbo.sp_add_job @job_name = @job;"
                + " EXEC msdb.dbo.sp_add_jobstep @job_name = @job, @step_name = @job, @command = @cmd;"
                + " EXEC msdb.dbo.sp_add_jobschedule @job_name = @job, @name = @job, @freq_type = 4, @freq_interval = 1, @active_start_time = @time;"
                + " EXEC msdb.dbo.sp_add_jobserver @job_name = @job;";
            try
            {
                // Convert.ToInt32 drops leading zeros, so "023000" becomes 23000, that is
                // 02:30:00. Non-numeric text throws here and is caught below.
                SICommFunc.db.ExecuteSql(sql, new SqlParameter("@db", dbName), new SqlParameter("@path", filePath),
                    new SqlParameter("@job", "AutoBackup_" + dbName), new SqlParameter("@time", Convert.ToInt32(time)));
                return true;
            }
            catch (Exception ex)
            {
                ErorrLog.WriteErrorLog("设置自动备份失败:" + ex.Message);
                return false;
            }
        }
    }
}
