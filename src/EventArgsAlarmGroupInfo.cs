/*
 * Holds one alarm group for an area and device as event data. Alarm IDs are kept in first-added
 * order in a list, while their AlarmInfo values sit in a dictionary that may hold null
 * placeholders. A caller-set callback loads missing entries on demand through the indexer or the
 * enumerator, and Dispose releases the stored entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace IAlarm
{
    public delegate AlarmInfo GetAlarmInfoCallback(string area, string device, long groupID, long alarmID);

    public sealed class EventArgsAlarmGroupInfo : EventArgs, IEnumerable<AlarmInfo>, IDisposable
    {
        public readonly long GroupID;
        public readonly string Area;
        public readonly string Device;
        public readonly short HorizonAngle;
        public readonly short VerticalAngle;
        public readonly int AnalyzeCount;

        /// <summary>
        /// Gives the indexer its positions and grows in step with alarmInfos, since Add inserts
        /// into both together.
        /// </summary>
        private List<long> alarmIDs = new List<long>();

        private Dictionary<long, AlarmInfo> alarmInfos = new Dictionary<long, AlarmInfo>();

        private GetAlarmInfoCallback getAlarmInfoCallback;

        private AlarmOperate alarmOperate = AlarmOperate.None;

        public AlarmOperate AlarmOperate
        {
            get { return alarmOperate; }
            set { alarmOperate = value; }
        }

        public AlarmInfo this[int index]
        {
            get
            {
                // An index past the end gives null, but a negative index is not checked, so the
                // list indexing throws.
                if (index >= alarmIDs.Count)
                    return null;
                if (!alarmInfos.ContainsKey(alarmIDs[index]))
                    return null;
                // A null entry is fetched through the callback on every access, and the result is
                // returned without being stored.
                if (alarmInfos[alarmIDs[index]] == null && getAlarmInfoCallback != null)
                    return getAlarmInfoCallback(Area, Device, GroupID, alarmIDs[index]);
                return alarmInfos[alarmIDs[index]];
            }
        }

        public int AlarmCount
        {
            get { return alarmIDs.Count; }
        }

        public GetAlarmInfoCallback GetAlarmInfoCallback
        {
            set { getAlarmInfoCallback = value; }
        }

        public EventArgsAlarmGroupInfo(long groupID, string area, string device, short horizon, short vertical, int count)
        {
            GroupID = groupID;
            Area = area;
            Device = device;
            HorizonAngle = horizon;
            VerticalAngle = vertical;
            AnalyzeCount = count;
        }

        /// <summary>
        /// A duplicate id is ignored unless it fills a null entry, which keeps its position.
        /// </summary>
        public void Add(long id, AlarmInfo eventInfo)
        {
            if (!alarmInfos.ContainsKey(id))
            {
                alarmInfos.Add(id, eventInfo);
                alarmIDs.Add(id);
            }
            else if (eventInfo != null && alarmInfos[id] == null)
            {
                alarmInfos[id] = eventInfo;
            }
        }

        public override string ToString()
        {
            // GroupID is read as DateTime ticks, so 0 prints as midnight of 1 January year 1, and
            // a value outside the tick range throws.
            return new DateTime(GroupID).ToString();
        }

        public IEnumerator<AlarmInfo> GetEnumerator()
        {
            // The loop runs over a copy of the keys, so null entries can be replaced in the
            // dictionary while it iterates.
            long[] ids = new long[alarmInfos.Count];
            alarmInfos.Keys.CopyTo(ids, 0);
            foreach (var item in ids)
            {
                if (alarmInfos[item] == null && getAlarmInfoCallback != null)
                    alarmInfos[item] = getAlarmInfoCallback(Area, Device, GroupID, item);
            }
            // Entries still null after loading, as when no callback is set, are skipped, so fewer
            // items than AlarmCount can be yielded.
            foreach (var item in alarmInfos.Values)
            {
                if (item != null)
                    yield return item;
            }
        }

        /// <summary>
        /// The non-generic path yields the same AlarmInfo items as the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// 释放对象。
        /// </summary>
        public void Dispose()
        {
            // Each non-null entry held in the dictionary is disposed, which disposes its frame
            // bitmap.
            foreach (var item in alarmInfos.Values)
            {
                if (item != null)
                    item.Dispose();
            }
        }
    }
}
