namespace Cost.Enum
{
    /// <summary>
    /// 查询条件符号
    /// </summary>
    public enum EnurmSymble
    {
        /// <summary>
        /// Values follow declaration order, 0 to 7, so reordering members changes any stored or
        /// compared number.
        /// </summary>
        Equal,
        GreaterOrEqual,
        Greater,
        In,
        Less,
        Like,
        LessThenOrEqual,
        NotEqual
    }
}
