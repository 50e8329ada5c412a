/*
 * Checks that connecting adds an open-status line, and that a sent line, once received, comes back
 * as the second entry in Messages.
 */
using BASE.UNUIT;
using System.Windows.Threading;
using Xunit;

public class UnitRemoteMulticastUDPTests
{
    [Fact]
    public void ConnectListsStatusAndSentLineComesBack()
    {
        var unit = new UnitRemoteMulticastUDP();
        var frame = new DispatcherFrame();
        // Stops the frame once Messages holds two entries.
        unit.Messages.CollectionChanged += (sender, e) => frame.Continue = unit.Messages.Count < 2;
        Assert.True(unit.Connect(new TargetDevice { Name = "Board", Address = "239.1.2.3", PortNo = 50123 }));
        unit.Send("hello");
        // Runs the dispatcher so that queued callbacks can add to Messages before the assertion.
        Dispatcher.PushFrame(frame);
        Assert.Equal(new[] { "Board UDP Multicast Open", "hello" }, unit.Messages);
    }
}
