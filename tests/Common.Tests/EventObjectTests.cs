/*
 * Two EventObject instances are opened on one name made unique with a fresh GUID. A set by the
 * sender is seen by one wait of the receiver, and the next wait times out again.
 */
using Common.WinApi;
using Xunit;

namespace Common.Tests
{
    public class EventObjectTests
    {
        [Fact]
        public void SetEventOfOneInstanceIsSeenByTheOtherOnce()
        {
            string name = "CommonTests" + System.Guid.NewGuid().ToString("N");
            var sender = new EventObject();
            var receiver = new EventObject();
            Assert.True(sender.CreateEvent(name));
            Assert.True(receiver.CreateEvent(name));

            Assert.False(receiver.WaitEvent(50));
            Assert.True(sender.SetEvent());
            Assert.True(receiver.WaitEvent(50));
            Assert.False(receiver.WaitEvent(50));

            Assert.True(sender.CloseEvent());
            Assert.True(receiver.CloseEvent());
        }
    }
}
