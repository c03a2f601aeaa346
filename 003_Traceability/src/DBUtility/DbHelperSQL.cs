namespace Traceability
{
    /// <summary>
    /// Static settings of the SQL Server connection; InitialData.InitialSQL sets connectionString.
    /// </summary>
    public static class DbHelperSQL
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string connectionString = "";
    }
}
