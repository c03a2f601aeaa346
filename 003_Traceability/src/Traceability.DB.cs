namespace Traceability
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DBType
    {
        /// <summary>
        /// 数据库类型：Sqlite
        /// </summary>
        Sqlite=1,
        /// <summary>
        /// 数据库类型：MySql
        /// </summary>
        MySql,
        /// <summary>
        /// 数据库类型：MSSql
        /// </summary>
        MSSql
    }  
    /// <summary>
    /// 执行后续事件的类型
    /// </summary>
    public enum EffentNextType
    {
        /// <summary>
        /// 无动作
        /// </summary>
       None,//无动作
        /// <summary>
        /// 如果有后续连接
        /// </summary>
        WhenHaveContine,//如果有后续连接
        /// <summary>
        /// 如果无持续连接
        /// </summary>
        WhenNoHaveContine,//如果无持续连接
        /// <summary>
        /// 针对非查询：执行完sql后，以影响行数>0为依据，自动执行后续连接sql
        /// </summary>
        ExcuteEffectRows,//针对非查询：执行完sql后，以影响行数>0为依据，自动执行后续连接sql
        /// <summary>
        /// 针对查询：执行完sql后，以【查询到>0条】或者【第一行,第一列的值为true】 为判断依据，自动执行后续连接sql
        /// </summary>
       SolicitationEvent//针对查询：执行完sql后，以【查询到>0条】或者【第一行,第一列的值为true】 为判断依据，自动执行后续连接sql
    }
}
