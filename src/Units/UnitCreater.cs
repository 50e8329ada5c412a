/*
 * Builds a multicast UDP unit bound to a WPF grid. Main connects that unit to a device given on
 * the command line and shows the grid in a window.
 */
using BASE.UNUIT;
using BASE.UNUIT.ProtocolFrame;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SendMessageTool.Units
{
    /// <summary>
    /// 화면과 Unit을 생성해 주는 Class
    /// </summary>
    public class UnitCreater
    {
        public UnitCreater()
        {

        }
        
        public UnitRemoteBase CreateUnit(string pathFileName, Grid gridController)
        {
            UnitRemoteBase unit = new UnitRemoteMulticastUDP();
            // A failed Initialize returns null instead of a partly set-up unit, so callers must
            // check for null.
            if (!unit.Initialize(pathFileName, gridController))
            {
                unit = null;
            }

            return unit;
        }

        /// <summary>
        /// WPF needs a single-threaded apartment to create the Grid and the Window.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            var grid = new Grid();
            UnitRemoteBase unit = new UnitCreater().CreateUnit(args[0], grid);
            // Arguments are the config path, device name, address and port. Fewer than four
            // arguments or a non-numeric port throws, and a failed Connect exits without a window.
            if (unit != null && unit.Connect(new TargetDevice { Name = args[1], Address = args[2], PortNo = int.Parse(args[3]) }))
            {
                new Application().Run(new Window { Content = grid });
            }
        }
    }
}
