/*
 * Carries text over a socket port as UTF-8. Send encodes a string and passes it to
 * _portCurrentController, aimed at that port's configured client end point. The protected handlers
 * take the same argument types as the port's Action<byte[]> and Action<bool> callbacks. They turn
 * received bytes and open or close status into lines in Messages.
 */
using System.Text;
using System.Windows.Threading;
using BASE.UNUIT.ProtocolFrame;
using MELDARIA.SDS.PortController.SockPort;

namespace BASE.UNUIT
{
    public class TargetDevice
    {
        public string Name, Address;

        public int PortNo;
    }

    public abstract class UnitRemoteClient : UnitRemoteBase
    {
        protected struct PortInfo
        {
            public SocketPort portController;

            public TargetDevice device;
        }

        protected PortInfo _portInfo;

        protected SocketPort _portCurrentController;

        protected Dispatcher _callbackDispatcher;

        protected void SetAppDispatcher(Dispatcher appDispatcher) => _callbackDispatcher = appDispatcher;

        protected bool OpenPort(PortInfo portInfo) => portInfo.portController.Open();

        protected void ClosePort(PortInfo portInfo) => portInfo.portController.Close();

        protected void ClearSendMessage() => Messages.Clear();

        /// <summary>
        /// Decodes each received buffer as UTF-8 and adds it as one line of Messages.
        /// </summary>
        protected void OnPortDataReceived(byte[] data) => Messages.Add(Encoding.UTF8.GetString(data));

        /// <summary>
        /// With _deviceName "Board", _namePortType "UDP Multicast" and isOpen true, this adds
        /// "Board UDP Multicast Open".
        /// </summary>
        protected void OnPortStatusChanged(bool isOpen) => Messages.Add(_deviceName + " " + _namePortType + (isOpen ? " Open" : " Close"));

        public override void Send(string message)
        {
            byte[] data = Encoding.UTF8.GetBytes(message);
            // _portCurrentController must be assigned before Send is called. The full byte array
            // is sent.
            _portCurrentController.Send(data, data.Length, _portCurrentController.Config.ClientEndPoint);
        }
    }
}
