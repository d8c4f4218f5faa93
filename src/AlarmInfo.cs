using System;
using System.Drawing;

namespace IAlarm
{
    /// <summary>
    /// 异常信息。
    /// </summary>
    public sealed class AlarmInfo : IDisposable
    {
        /// <summary>
        /// 组事件ID。
        /// </summary>
        public readonly long GroupID;

        /// <summary>
        /// 帧索引。
        /// </summary>
        public readonly int FrameIndex;

        /// <summary>
        /// 帧位图。
        /// </summary>
        public readonly Bitmap AlarmFrame;

        /// <summary>
        /// 异常发生时刻。
        /// </summary>
        public readonly DateTime AlarmTime;

        /// <summary>
        /// 异常区域。
        /// </summary>
        public readonly Rectangle[] AlarmRegion;

        /// <summary>
        /// 异常类型集。
        /// </summary>
        public readonly int[] AlarmRegionType;

        /// <summary>
        /// 创建<code>AlarmInfo</code>对象。
        /// </summary>
        /// <param name="groupID">组事件ID。</param>
        /// <param name="frameIndex">帧索引。</param>
        /// <param name="alarmFrame">帧位图。</param>
        /// <param name="alarmTime">异常发生时刻。</param>
        /// <param name="alarmRegion">异常区域。</param>
        /// <param name="alarmRegionType">异常类型集。</param>
        public AlarmInfo(long groupID, int frameIndex, Bitmap alarmFrame, DateTime alarmTime, Rectangle[] alarmRegion, int[] alarmRegionType)
        {
            // Arrays and the bitmap are kept by reference, not copied, so the caller must not
            // change or dispose them afterwards.
            GroupID = groupID;
            FrameIndex = frameIndex;
            AlarmFrame = alarmFrame;
            AlarmTime = alarmTime;
            AlarmRegion = alarmRegion;
            AlarmRegionType = alarmRegionType;
        }

        /// <summary>
        /// 释放对象。
        /// </summary>
        public void Dispose()
        {
            // Throws NullReferenceException when constructed with a null frame; disposing a second
            // time calls Bitmap.Dispose again.
            AlarmFrame.Dispose();
        }
    }
}
