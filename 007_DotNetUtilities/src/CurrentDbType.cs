namespace DotNet.Utilities
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum CurrentDbType
    {
        /// <summary>SqlServer 数据库</summary>
        SqlServer,
        /// <summary>Oracle 数据库</summary>
        Oracle,
        /// <summary>Oracle 数据库(ODP.NET)</summary>
        Oracle_Odp,
        /// <summary>Access 数据库</summary>
        Access,
        /// <summary>MySql 数据库</summary>
        MySql,
        /// <summary>DB2 数据库</summary>
        DB2,
        /// <summary>SQLite 数据库</summary>
        SQLite,
        /// <summary>SqlServer Compact 数据库</summary>
        SqlServerCe,
        /// <summary>PostgreSQL 数据库</summary>
        PostgreSQL,
        /// <summary>Firebird 数据库</summary>
        Firebird,
        /// <summary>达梦数据库</summary>
        Dm,
        /// <summary>人大金仓数据库</summary>
        Kdbndp,
        /// <summary>通过 OleDb 访问的数据库</summary>
        OleDb,
        /// <summary>自定义数据库</summary>
        Custom
    }
}
