using System;
#if DEBUG
using Android.Util;
#endif

namespace ParentsApp.Common
{
    public class LogUtil
    {
        public static void OutputLogOfDebugClass(string log)
        {
#if DEBUG
            Log.Info(nameof(LogUtil), log);
#endif
        }

        public static void OutputLogOfDebugClass(string log, object obj)
        {
#if DEBUG
            Log.Info($"{nameof(LogUtil)} {obj.GetType().FullName}", log);
#endif
        }

        public static void OutputLogOfConsole(string log)
        {
#if DEBUG
            Console.WriteLine(log);
#endif
        }

        public static void OutputLogOfConsole(string log, object obj)
        {
#if DEBUG
            Console.WriteLine($"{nameof(LogUtil)} {obj.GetType().FullName} {log}");
#endif
        }
    }
}
