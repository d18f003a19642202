/*
 * Checks the outgoing packet queue's priority order, duplicate handling, out-of-range dequeues and
 * timeouts, and the two-key dictionary's lookups and duplicate-add refusal.
 */
using System;
using Server;
using Xunit;

namespace Server.Tests
{
    public class GlobalVariablesTests
    {
        [Fact]
        public void Outgoing_packets_queue_gives_the_first_highest_priority_and_drops_identical_bytes()
        {
            var queue = new GlobalVariables.OutgoingPacketsQueue();
            object communication = null;
            queue.Enqueue(new byte[] { 1 }, ref communication, 2);
            queue.Enqueue(new byte[] { 2 }, ref communication, 5);
            queue.Enqueue(new byte[] { 3 }, ref communication, 15);
            queue.Enqueue(new byte[] { 4 }, ref communication, 10);
            // Count 4 shows this repeat of {2} is not added. Whether {2} keeps priority 5 or takes
            // 10, it comes after {4}, so the order 3, 4, 2, 1 holds either way.
            queue.Enqueue(new byte[] { 2 }, ref communication, 10);

            Assert.Equal(4, queue.Count);
            Assert.Equal(new byte[] { 3 }, queue.Dequeue(queue.Index_get_by_priority()).Values);
            Assert.Equal(new byte[] { 4 }, queue.Dequeue(queue.Index_get_by_priority()).Values);
            Assert.Equal(new byte[] { 2 }, queue.Dequeue(queue.Index_get_by_priority()).Values);
            Assert.Equal(new byte[] { 1 }, queue.Dequeue(queue.Index_get_by_priority()).Values);
            // Once the queue is empty, the index search gives -1.
            Assert.Equal(-1, queue.Index_get_by_priority());
        }

        [Fact]
        public void Outgoing_packets_queue_dequeue_out_of_range_is_null_and_only_a_future_end_time_is_not_timed_out()
        {
            var queue = new GlobalVariables.OutgoingPacketsQueue();
            object communication = null;
            // The fourth argument gives item 0 an end time in the future; item 1 has none and is
            // expected to count as timed out at once.
            queue.Enqueue(new byte[] { 1 }, ref communication, 0, 60);
            queue.Enqueue(new byte[] { 2 }, ref communication, 0);

            // Both -1 and 2 lie outside the two items, and each gives null rather than an
            // exception.
            Assert.Null(queue.Dequeue(-1));
            Assert.Null(queue.Dequeue(2));
            Assert.False(queue.Item_is_timeout(0));
            Assert.True(queue.Item_is_timeout(1));
        }

        [Fact]
        public void Two_key_dictionary_finds_values_by_pair_and_refuses_a_second_add_of_one_pair()
        {
            var dictionary = new GlobalVariables.TwoKeyDictionary<int, string, string>();
            dictionary.Add(1, "a", "first");

            Assert.Equal("first", dictionary[1, "a"]);
            Assert.True(dictionary.ContainsKey(1, "a"));
            Assert.False(dictionary.ContainsKey(1, "b"));
            // A second Add of the same pair throws, even with a different value.
            Assert.Throws<ArgumentException>(() => dictionary.Add(1, "a", "again"));
        }
    }
}
