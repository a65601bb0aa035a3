using System;
using System.IO;

namespace 第三代915发卡器V2.Service
{
    class LogcatService
    {
        private static String mLogcatPath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Logcat.txt");

        /// <summary>
        /// Appends the exception, with its time, to Logcat.txt beside the program.
        /// </summary>
        public static void WriteLogcat(Exception e)
        {
            File.AppendAllText(mLogcatPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + e + Environment.NewLine);
        }
    }
}
