using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Process
{
    public static class TimeKeeper
    {
        private static Dictionary<String, Thread> threads = new Dictionary<String, Thread>();
        private static object threadLock = new object();

        /// <summary>
        /// Listens to a repeating event
        /// </summary>
        /// <param name="name">A unique name associated with this listener</param>
        /// <param name="eventHandler">The actions you want to trigger every event</param>
        /// <param name="interval">The time, in milliseconds, of the interval</param>
        public static void Listen(String name, Action eventHandler, int interval)
        {
            lock (threadLock)
            {
                // A name may be registered only once; a repeat throws and starts no thread.
                if (threads.ContainsKey(name))
                {
                    throw new InvalidOperationException("Already listening to " + name);
                }

                Thread t = new Thread(() =>
                {
                    while (true)
                    {
                        Stopwatch sw = new Stopwatch();
                        sw.Start();
                        eventHandler();
                        sw.Stop();
                        // The run time is subtracted from the interval: an interval of 1000 and a
                        // 300 ms run sleep 700 ms.
                        int modifiedSleep = interval - (int)sw.ElapsedMilliseconds;

                        // A run as long as the interval or longer, or an interval of zero or less,
                        // starts the next run at once.
                        if (modifiedSleep > 0)
                        {
                            Thread.Sleep(modifiedSleep);
                        }
                    }
                });
                t.Start();
                threads.Add(name, t);
            }
        }

        /// <summary>
        /// Stops listening to a repeating event
        /// </summary>
        /// <param name="name">A unique name associated with this listener</param>
        public static void Unlisten(String name)
        {
            lock (threadLock)
            {
                // Unknown names are ignored; removing the entry frees the name for reuse.
                if (threads.ContainsKey(name))
                {
                    Thread t = threads[name];
                    threads.Remove(name);
                    t.Abort();
                }
            }
        }
    }
}
