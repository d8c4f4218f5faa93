/*
 * Unit tests pin down how an alarm group stores alarms by ID, fills empty entries through a
 * callback when indexed or walked, and releases bitmap frames on disposal. Every group uses ID 7,
 * area "site" and device "camera", so callback arguments read site/camera/7/ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;

namespace IAlarm.Tests
{
    public class AlarmTests
    {
        private static AlarmInfo NewAlarm(Bitmap frame)
        {
            return new AlarmInfo(7, 0, frame, DateTime.Now, new Rectangle[0], new int[0]);
        }

        private static EventArgsAlarmGroupInfo NewGroup()
        {
            return new EventArgsAlarmGroupInfo(7, "site", "camera", 30, -10, 5);
        }

        [Fact]
        public void AlarmInfoDisposeReleasesFrame()
        {
            var frame = new Bitmap(4, 3);
            NewAlarm(frame).Dispose();
            // A disposed Bitmap throws ArgumentException on property access, which is how these
            // tests detect that a frame was released.
            Assert.Throws<ArgumentException>(() => frame.Width);
        }

        [Fact]
        public void AddCountsAlarmsAndIgnoresASecondAddOfAFilledId()
        {
            var group = NewGroup();
            var first = NewAlarm(new Bitmap(2, 2));
            var second = NewAlarm(new Bitmap(2, 2));
            group.Add(10, first);
            group.Add(20, second);
            // ID 10 already holds an alarm, so this third add changes neither the count nor the
            // first position.
            group.Add(10, NewAlarm(new Bitmap(2, 2)));
            Assert.Equal(2, group.AlarmCount);
            Assert.Same(first, group[0]);
            Assert.Same(second, group[1]);
            Assert.Null(group[2]);
        }

        [Fact]
        public void AddFillingAnEmptyEntryKeepsItsPosition()
        {
            var group = NewGroup();
            var alarm = NewAlarm(new Bitmap(2, 2));
            group.Add(10, null);
            // The empty entry for ID 10 is filled where it stands instead of adding a second
            // entry.
            group.Add(10, alarm);
            Assert.Equal(1, group.AlarmCount);
            Assert.Same(alarm, group[0]);
        }

        [Fact]
        public void EmptyEntriesAreLoadedThroughTheCallback()
        {
            var group = NewGroup();
            group.Add(10, null);
            group.Add(20, null);
            Assert.Null(group[0]);

            var loaded = NewAlarm(new Bitmap(2, 2));
            var calls = new List<string>();
            group.GetAlarmInfoCallback = (area, device, groupID, alarmID) =>
            {
                calls.Add(area + "/" + device + "/" + groupID + "/" + alarmID);
                return alarmID == 10 ? loaded : null;
            };
            Assert.Same(loaded, group[0]);
            // Indexing asks the callback only for the requested position's ID.
            Assert.Equal(new[] { "site/camera/7/10" }, calls);

            calls.Clear();
            Assert.Equal(new[] { loaded }, group.ToArray());
            Assert.Equal(new[] { loaded }, group.ToArray());
            // The indexer's load was not kept, so the first walk asks for both IDs and keeps the
            // alarm for 10. The second walk asks again only for ID 20, whose load gave null and is
            // left out of the result.
            Assert.Equal(new[] { "site/camera/7/10", "site/camera/7/20", "site/camera/7/20" }, calls);
        }

        [Fact]
        public void NonGenericWalkYieldsLoadedAlarms()
        {
            var group = NewGroup();
            var loaded = NewAlarm(new Bitmap(2, 2));
            group.Add(10, null);
            group.GetAlarmInfoCallback = (area, device, groupID, alarmID) => loaded;
            IEnumerator walk = ((IEnumerable)group).GetEnumerator();
            Assert.True(walk.MoveNext());
            Assert.Same(loaded, walk.Current);
            Assert.False(walk.MoveNext());
        }

        [Fact]
        public void GroupDisposeReleasesHeldAndLoadedFrames()
        {
            var held = new Bitmap(2, 2);
            var loaded = new Bitmap(2, 2);
            var group = NewGroup();
            group.Add(10, NewAlarm(held));
            group.Add(20, null);
            group.GetAlarmInfoCallback = (area, device, groupID, alarmID) => NewAlarm(loaded);
            // Count walks the group, which loads the ID 20 entry so that the group holds the
            // callback's frame before disposal.
            Assert.Equal(2, group.Count());

            group.Dispose();
            Assert.Throws<ArgumentException>(() => held.Width);
            Assert.Throws<ArgumentException>(() => loaded.Width);
        }

        [Fact]
        public void ToStringShowsGroupIDAsTime()
        {
            var time = new DateTime(2026, 12, 13, 8, 30, 0);
            // The group ID is read as ticks, so ToString prints it as the matching DateTime.
            Assert.Equal(time.ToString(), new EventArgsAlarmGroupInfo(time.Ticks, "site", "camera", 0, 0, 0).ToString());
        }
    }
}
