using BASE.UNUIT;
using BASE.UNUIT.ProtocolFrame;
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
            if (!unit.Initialize(pathFileName, gridController))
            {
                unit = null;
            }

            return unit;
        }
    }
}
