namespace IAlarm
{
    /// <summary>
    /// 异常消除状态。
    /// </summary>
    public enum AlarmOperate
    {
        /// <summary>
        /// 其它。
        /// </summary>
        Other,
        /// <summary>
        /// 未错误消除。
        /// </summary>
        None,
        /// <summary>
        /// 异常。
        /// </summary>
        Yes,
        /// <summary>
        /// 正常。
        /// </summary>
        No,
        /// <summary>
        /// 未知。
        /// </summary>
        Unknown
    }
}
