/*
 * xUnit facts on TimeKeeper's static name registry, each using its own names: runs stop after
 * Unlisten, a duplicate name throws without running, and Unlisten frees a name, even from its own
 * callback.
 */
using System;
using System.Threading;
using Process;
using Xunit;

namespace Tests
{
    public class TimeKeeperTests
    {
        [Fact]
        public void ListenRepeatsUntilUnlisten()
        {
            int runs = 0;
            TimeKeeper.Listen("repeat", () => Interlocked.Increment(ref runs), 10);
            Thread.Sleep(500);
            TimeKeeper.Unlisten("repeat");
            // The 100 ms pause lets any run already under way finish before the snapshot, and the
            // following 300 ms must add none.
            Thread.Sleep(100);
            int stopped = runs;
            Thread.Sleep(300);
            // The lower bound of 3 leaves room for slow scheduling.
            Assert.InRange(stopped, 3, 1000);
            Assert.Equal(stopped, runs);
        }

        [Fact]
        public void ListenToANameInUseThrowsAndNeverRuns()
        {
            bool secondRan = false;
            TimeKeeper.Listen("twice", () => { }, 10);
            Assert.Throws<InvalidOperationException>(() => TimeKeeper.Listen("twice", () => secondRan = true, 10));
            Thread.Sleep(100);
            TimeKeeper.Unlisten("twice");
            Assert.False(secondRan);
        }

        [Fact]
        public void UnlistenFreesTheName()
        {
            // Unlistening a name that was never listened must not throw.
            TimeKeeper.Unlisten("never");
            TimeKeeper.Listen("again", () => { }, 10);
            TimeKeeper.Unlisten("again");
            TimeKeeper.Listen("again", () => { }, 10);
            TimeKeeper.Unlisten("again");
            TimeKeeper.Listen("self", () => TimeKeeper.Unlisten("self"), 10);
            Thread.Sleep(500);
            TimeKeeper.Listen("self", () => TimeKeeper.Unlisten("self"), 10);
        }
    }
}
