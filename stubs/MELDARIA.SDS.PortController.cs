// Stand-in for the MELDARIA.SDS.PortController library.
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Threading;
using MELDARIA.SDS.PortController.SockPort;

namespace MELDARIA.SDS.PortController.SockPort
{
    public class SocketPortConfig
    {
        public enum SocketPortType { UDP_MULTICAST }

        public string PortTitle;
        public SocketPortType PortType;
        public int ServerPortNumber;
        public IPEndPoint ClientEndPoint = new IPEndPoint(IPAddress.Any, 0);
    }

    public class SocketPort : UdpClient
    {
        public SocketPortConfig Config;
        public Action<byte[]> DataReceived;
        public Action<bool> StatusChanged;
        private Dispatcher _dispatcher;

        public void SetDispatcher(Dispatcher dispatcher) => _dispatcher = dispatcher;

        public bool Open()
        {
            Client.Bind(new IPEndPoint(IPAddress.Any, Config.ServerPortNumber));
            JoinMulticastGroup(Config.ClientEndPoint.Address);
            StatusChanged(true);
            Receive();
            return true;
        }

        private void Receive()
        {
            ReceiveAsync().ContinueWith(task =>
            {
                if (!task.IsFaulted)
                {
                    _dispatcher.BeginInvoke(DispatcherPriority.Normal, DataReceived, task.Result.Buffer);
                    Receive();
                }
            });
        }
    }
}

namespace MELDARIA.SDS.PortController.Sample
{
    public class MulticastPortBuilder
    {
        private SocketPort _port;

        public SocketPort CreatePort(SocketPortConfig config)
        {
            return _port = new SocketPort { Config = config };
        }

        public void AttachProcess(Action<byte[]> dataReceived, Action<bool> statusChanged)
        {
            _port.DataReceived = dataReceived;
            _port.StatusChanged = statusChanged;
        }
    }
}
