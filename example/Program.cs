/*
 * Builds one alarm group from the command line and prints it. The current time in ticks becomes
 * the group ID, and each image path gets an empty alarm that a callback loads when the group is
 * walked.
 */
using System;
using System.Drawing;
using System.IO;

namespace IAlarm.Example
{
    /// <summary>
    /// Usage: AREA DEVICE IMAGE... — makes one alarm group whose alarms load the images.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string[] images = new string[args.Length - 2];
            Array.Copy(args, 2, images, 0, images.Length);
            var group = new EventArgsAlarmGroupInfo(DateTime.Now.Ticks, args[0], args[1], 0, 0, images.Length);
            for (int i = 0; i < images.Length; i++)
                group.Add(group.GroupID + i, null);
            group.GetAlarmInfoCallback = (area, device, groupID, alarmID) =>
            {
                // IDs were assigned as GroupID + i, so alarm G+2 of group G maps back to
                // images[2].
                int frameIndex = (int)(alarmID - groupID);
                if (!File.Exists(images[frameIndex]))
                    return null;
                // The alarm time is the alarm ID read as ticks, so frames sit one tick apart,
                // which is why the print shows seven fractional digits.
                return new AlarmInfo(groupID, frameIndex, new Bitmap(images[frameIndex]), new DateTime(alarmID), new Rectangle[0], new int[0]);
            };

            Console.WriteLine("Group {0}: area {1}, device {2}, {3} alarms", group, group.Area, group.Device, group.AlarmCount);
            foreach (AlarmInfo alarm in group)
                Console.WriteLine("  frame {0} at {1:HH:mm:ss.fffffff}: {2} x {3}", alarm.FrameIndex, alarm.AlarmTime, alarm.AlarmFrame.Width, alarm.AlarmFrame.Height);
            group.Dispose();
        }
    }
}
