namespace Cost.Enum
{
    /// <summary>
    /// 数据库连接类型: 同一数据库的各个名称为别名
    /// </summary>
    public enum ConnEnum
    {
        Sysuser = 0,
        Sysetting = 1,
        Sysread = 2,
        Systmpt = 3,
        Sysnew = 4,
        /// <summary>
        /// Aliases reuse the five base values, so LoginUser == Sysuser, and a switch cannot list
        /// both.
        /// </summary>
        sysdbfile = Sysuser,
        LoginUser = Sysuser,
        appcfg = Sysetting,
        database1 = Sysetting,
        Data = Sysetting,
        assemblycfg = Sysread,
        database2 = Sysread,
        DbUpdate = Sysread,
        defualt = Systmpt,
        UserProject = Systmpt,
        Temp = Sysnew
    }
}
