/*
 * Demonstrates TimeKeeper's name-keyed callbacks. Two counters are listened under different names
 * and periods and left for one second. A name still in use is then tried again before both names
 * are unlistened.
 */
using System;
using System.Threading;
using Process;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Listens to two names, shows that a name in use throws, then unlistens both
        /// </summary>
        public static void Main()
        {
            // Each lambda increments its counter before printing, so the first line it prints
            // reads "ran 1 times".
            int fast = 0;
            int slow = 0;
            TimeKeeper.Listen("fast", () => Console.WriteLine("fast ran " + ++fast + " times"), 200);
            TimeKeeper.Listen("slow", () => Console.WriteLine("slow ran " + ++slow + " times"), 500);
            Thread.Sleep(1000);
            try
            {
                TimeKeeper.Listen("fast", () => { }, 200);
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine(e.Message);
            }
            TimeKeeper.Unlisten("fast");
            TimeKeeper.Unlisten("slow");
        }
    }
}
