namespace Cost.Enum
{
    /// <summary>
    /// 验证类型: 成员名即 Cost.Validate 中的类名
    /// </summary>
    public enum ValidateEnum
    {
        /// <summary>
        /// Values follow declaration order, 0 to 5, so reordering members changes any stored or
        /// compared number.
        /// </summary>
        RequireValidate,
        PatternValidate,
        DateValidate,
        FkValidate,
        UnionValidate,
        CustomValidate
    }
}
