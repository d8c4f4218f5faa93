using System;

namespace IAlarm
{
    /// <summary>
    /// 异常读取接口。
    /// </summary>
    public interface IAlarmReader
    {
        /// <summary>
        /// 从数据库读取异常信息组(只包含组信息，且组内异常信息为空)。
        /// </summary>
        /// <param name="area">监控单位。</param>
        /// <param name="device">监控设备。</param>
        /// <param name="dateTime">日期。</param>
        /// <returns>多个异常信息组(不包含异常信息)。</returns>
        EventArgsAlarmGroupInfo[] ReadGroups(string area, string device, DateTime dateTime);

        /// <summary>
        /// 从数据库读取异常信息。
        /// </summary>
        /// <param name="area">监控单位。</param>
        /// <param name="device">监控设备。</param>
        /// <param name="groupTime">异常所在的组时间。</param>
        /// <param name="alarmTime">异常时间。</param>
        /// <returns>异常信息。</returns>
        AlarmInfo ReadAlarm(string area, string device,  DateTime groupTime, DateTime alarmTime);
    }
}
