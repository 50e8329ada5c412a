/*
 * Wraps a UDP multicast port for a remote unit. Connect turns a TargetDevice into a socket config.
 * CreatePort replaces any existing controller with one from MulticastPortBuilder and wires the
 * data and status callbacks. OpenPort from the base class then opens the port. Both methods turn
 * any exception into a false result, so callers see only success or failure.
 */
using System;

using System.Windows;
using System.Windows.Threading;

using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MELDARIA.SDS.PortController;

namespace BASE.UNUIT
{
    using MELDARIA.SDS.PortController.Sample;
    using PortType = MELDARIA.SDS.PortController.SockPort.SocketPortConfig.SocketPortType;

    public class UnitRemoteMulticastUDP : UnitRemoteClient
    {
        // Const Variable
        private readonly string c_PortTypeName = "UDP Multicast";

        public UnitRemoteMulticastUDP()
        {
            // The port type name is fixed at construction, before any port exists.
            _namePortType = c_PortTypeName;
        }

        ~UnitRemoteMulticastUDP()
        {

        }

        protected bool CreatePort(MELDARIA.SDS.PortController.SockPort.SocketPortConfig portConfig, Dispatcher appDispatcher)
        {
            bool result = false;
            try
            {
                // An existing controller is closed first so that a repeated Connect does not leave
                // the earlier port open beside the new one.
                if (_portInfo.portController != null)
                {
                    ClosePort(_portInfo);
                }

                var portBuilder = new MulticastPortBuilder();
                _portInfo.portController = portBuilder.CreatePort(portConfig);
                // If the builder returns null, result stays false, the callbacks are not wired,
                // and _portCurrentController is not updated here.
                if (_portInfo.portController != null)
                {
                    SetAppDispatcher(appDispatcher);

                    // Callback 함수 등록;
                    portBuilder.AttachProcess(OnPortDataReceived, OnPortStatusChanged);
                    _portInfo.portController.SetDispatcher(_callbackDispatcher);

                    _portCurrentController = _portInfo.portController;
                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        public override bool Connect(TargetDevice device)
        {
            bool result = false;
            try
            {
                var config = new MELDARIA.SDS.PortController.SockPort.SocketPortConfig();
                config.PortTitle = device.Name;
                config.PortType = PortType.UDP_MULTICAST;
                // The device's single port number is used both as the server port and as the
                // client endpoint port.
                config.ServerPortNumber = device.PortNo;

                // IPAddress.Parse throws FormatException on a malformed address, and the catch
                // below turns that into false.
                config.ClientEndPoint.Address = System.Net.IPAddress.Parse(device.Address);
                config.ClientEndPoint.Port = device.PortNo;
                _deviceName = device.Name;

                // 포트 생성
                if (CreatePort(config, Dispatcher.CurrentDispatcher))
                {
                    // The device is recorded and the send messages cleared only after a port
                    // exists, and the overall result then comes from OpenPort.
                    _portInfo.device = device;
                    ClearSendMessage();

                    result = OpenPort(_portInfo);
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }
    }
}
