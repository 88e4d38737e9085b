/*
 * Sends server control commands over the message bus and hosts the activity behind the
 * server-control menu entry. Calibration.ServerConfig serializes a protobuf ServerCtrlCmd into a
 * BusMessage and passes it to the given activity to send. NorviBexs builds its display widget
 * after a successful init, and on one reply command it changes the passed command to a system
 * power-off. ServerCtrlCmdViewModel holds a bus IP string and raises a change event whenever it is
 * set.
 */
namespace EvraTix
{
    using Google.Protobuf;
    using NovelBusInterface;
    using NovelModuleBaseNS;
    using NovelSPECTScanGeneralControl;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// 模块命令
    /// </summary>
    public class Calibration : NovelModuleBase
    {
        /// <summary>
        /// 服务器状态控制命令
        /// </summary>
        /// <param name="serverCtrlCmd">protobuf内容</param>
        public void ServerConfig(ServerCtrlCmd serverCtrlCmd, NovelProtocolInterface.INovelActivity activity)
        {
            BusMessage msg = new BusMessage();
            msg.sMessageID = "ACQServer_ServerCtrl_Command";
            msg.sSourceNodeName = "";
            msg.sFromNodeName = "";
            msg.pData = serverCtrlCmd.ToByteArray();
            // The length is taken from the serialized bytes, so it must be set after pData.
            msg.nDataLen = msg.pData.Length;
            // With a null activity the message is built but never sent.
            if (activity != null) activity.OnSendBusMessage(msg.sMessageID, msg, activity);
        }
    }

    /// <summary>
    /// 模型
    /// </summary>
    class ServerCtrlCmdModel
    {

    }

    /// <summary>
    /// 绑定类
    /// </summary>
    class ServerCtrlCmdViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;     //数据改变触发事件

        [XmlElement]
        public String TBox_SysBusIp
        {
            get
            {
                return tBox_SysBusIp;
            }
            set
            {
                tBox_SysBusIp = value;
                // The event fires on every set, even when the value is unchanged; the name string
                // must match the property for bindings to update.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TBox_SysBusIp"));
            }
        }

        public string tBox_SysBusIp = "";
    }

    [EntryPointExportAttribute(typeof(NovelSPECTScanGeneralControl.INovelSPECTScanWidgetCommandOwner), BusinessMenuID.Novel_Server_Ctrl)]
    public class NorviBexs : NovelGeneralActivity.NovelGeneralActivity, INovelSPECTScanWidgetCommandOwner
    {
        public override string ActivityName
        {
            get => "NorviBex";
        }
        public override int Init()
        {
            int nRet = base.Init();
            // The widget is created only when base init returns 0; any other code is passed back
            // and no widget exists.
            if (nRet == 0)
            {
                _ActivityDisplayWidget = new NovelServerCtrlCmd();
                _ActivityDisplayWidget.Activity = this;
            }
            return nRet;
        }
        public void OnSPECTScanCommand(string strCommand, object data)
        {

            // Other commands are ignored. The data object is changed in place, and anything that
            // is not a ServerCtrlCmd makes the cast throw.
            if (strCommand == "ACQServer_IACRequestForCtl_ReplyMsg")
            {
                ((ServerCtrlCmd)data).CtrlType = ServerCtrlType.ServerSysPoweroff;
            }
        }
    }
}
