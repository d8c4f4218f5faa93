namespace IAlarm
{
    /// <summary>
    /// 异常写如接口。
    /// </summary>
    public interface IAlarmWriter
    {
        /// <summary>
        /// 将异常组信息写入到数据库。
        /// </summary>
        /// <param name="eventGroup">异常信息组。</param>
        void Write(EventArgsAlarmGroupInfo eventGroup);
    }
}
