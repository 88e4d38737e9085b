/*
 * Lets an operator view scan-server settings and send them to the server in groups. When the grid
 * loads, text boxes are filled from the platform configuration under SystemConfig\ScanServer, with
 * one configuration section per group. Each button handler reads its group's boxes and parses them
 * into typed fields of a ServerCtrlCmd setting message. It then passes the message, with the
 * Activity property, to a new Calibration object's ServerConfig. A parse failure is shown in a
 * message box, and nothing is sent for that group.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace EvraTix
{
    /// <summary>
    /// Interaction logic for serverctrlcmd.xaml
    /// </summary>
    public partial class NovelServerCtrlCmd : UserControl,NovelProtocolInterface.INovelActivityDisplayWidget
    {
        /// <summary>
        /// One view model, created with the control and never replaced; the shown code uses it only
        /// for the SysBus IP box.
        /// </summary>
        private ServerCtrlCmdViewModel serverCtrlCmdViewModel = new ServerCtrlCmdViewModel();

        public NovelServerCtrlCmd()
        {
            InitializeComponent();
            // Bindings in the markup that name no explicit source resolve against this control's
            // own properties; the SysBus IP box is later pointed at the view model instead.
            this.DataContext = this;
        }

        /// <summary>
        /// Copies stored configuration values into the boxes as raw strings without any validation,
        /// so a bad stored value only surfaces later as a parse error when its group's button is
        /// clicked.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // The box's DataContext is set before the view model property is written, so the IP
            // reaches this box through the view model rather than through its Text, unlike every
            // other box here.
            TBox_SysBusIp.DataContext = serverCtrlCmdViewModel;
            serverCtrlCmdViewModel.TBox_SysBusIp = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\SysBus", "SysBusIp");
            // Port and heartbeat timeout are kept as text here; the connection handler later
            // parses them with int.Parse.
            TBox_SysBusPort.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\SysBus", "SysBusPort");
            TBox_SysBusHeartBeatTimeout.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\SysBus", "SysBusHeartBeatTimeout");

            // Mf values come from the "Mf" section; the port and group index must be whole numbers
            // for the connection message to be built.
            TBox_MfServerIP.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\Mf", "MfServerIP");
            TBox_MfPort.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\Mf", "MfPort");
            TBox_MfGroupIndex.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\Mf", "MfGroupIndex");

            // The Oml local IP is read as text here but parsed as an integer when sent, so it must
            // hold a whole number.
            TBox_OmlServerIP.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\Oml", "OmlServerIP");
            TBox_OmlPort.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\Oml", "OmlPort");
            TBox_OmlLocalIP.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\Oml", "OmlLocalIP");

            // CAN bus type, device index and channel are all parsed as int on send.
            TBox_ZlgCanType.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\CanBus", "ZlgCanType");
            TBox_deviceIndex.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\CanBus", "deviceIndex");
            TBox_deviceChanel.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\CanBus", "deviceChanel");

            // Each detector has an IP plus separate TCP and UDP ports, read from its own section
            // (Det1, then Det2 below).
            TBox_Det1IP.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\Det1", "Det1IP");
            TBox_Det1TCPPort.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\Det1", "Det1TCPPort");
            TBox_Det1UDPPort.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\Det1", "Det1UDPPort");

            TBox_Det2IP.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\Det2", "Det2IP");
            TBox_Det2TCPPort.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\Det2", "Det2TCPPort");
            TBox_Det2UDPPort.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\Det2", "Det2UDPPort");

            // The SSB entries follow the same IP, TCP port and UDP port layout as the detectors.
            TBox_SSBIP.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\SSB", "SSBIP");
            TBox_SSBTCPPort.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\SSB", "SSBTCPPort");
            TBox_SSBUDPPort.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\SSB", "SSBUDPPort");

            // Log level and keep time feed int.Parse in the log handler, while the root path is
            // sent as the raw string.
            TBox_outputLevel.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerLogConfig", "outputLevel");
            TBox_rootPath.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerLogConfig", "rootPath");
            TBox_keepTime.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerLogConfig", "keepTime");

            // The FOV sizes are parsed as uint on send, and the Det2 FOV length as float.
            TBox_DetFOVX.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCommonConfig", "DetFOVX");
            TBox_DetFOVY.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCommonConfig", "DetFOVY");
            TBox_fDet2FovLenth.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCommonConfig", "fDet2FovLenth");

            TBox_RCUConfig.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerRCUConfig", "RCUConfig");

            // The eleven axis values are parsed as uint on send, so stored values must be
            // non-negative whole numbers to be sent unchanged.
            TBox_AxisR.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCorrectedValueConfig", "AxisR");
            TBox_AxisX1.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCorrectedValueConfig", "AxisX1");
            TBox_AxisX2.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCorrectedValueConfig", "AxisX2");
            TBox_AxisY1.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCorrectedValueConfig", "AxisY1");
            TBox_AxisY2.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCorrectedValueConfig", "AxisY2");
            TBox_AxisA1.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCorrectedValueConfig", "AxisA1");
            TBox_AxisA2.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCorrectedValueConfig", "AxisA2");
            TBox_AxisZ1.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCorrectedValueConfig", "AxisZ1");
            TBox_AxisZ2.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCorrectedValueConfig", "AxisZ2");
            TBox_AxisT1.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCorrectedValueConfig", "AxisT1");
            TBox_AxisT2.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCorrectedValueConfig", "AxisT2");

            // Collimator thickness values are parsed as float on send, using the current culture's
            // decimal separator.
            TBox_LEGP.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCollimatorThicknessConfig", "LEGP");
            TBox_LEHR.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCollimatorThicknessConfig", "LEHR");
            TBox_HEGP.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCollimatorThicknessConfig", "HEGP");
            TBox_MPH.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCollimatorThicknessConfig", "MPH");
            TBox_INTIN.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerCollimatorThicknessConfig", "INTIN");

            // The three simulation boxes must read True or False, in any letter case, for
            // bool.Parse to accept them; the save type must fit a ulong.
            TBox_DataSavePath.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerDebugConfig", "DataSavePath");
            TBox_BitDataSaveType.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerDebugConfig", "BitDataSaveType");
            TBox_bGanrySimulation.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerDebugConfig", "bGanrySimulation");
            TBox_bPLCSimulation.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerDebugConfig", "bPLCSimulation");
            TBox_bTableSimulation.Text = NovelMedicalPlatformConfigNS.NovelMedicalPlatformConfig.Instance().GetAttributeValue("SystemConfig\\ScanServer\\ServerDebugConfig", "bTableSimulation");
        }
        /// <summary>
        /// Passed unchanged as the second argument of every ServerConfig call in this control.
        /// </summary>
        public NovelProtocolInterface.INovelActivity Activity { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Visibility is changed through Dispatcher.BeginInvoke, so Show can be called from any
        /// thread and returns before the change takes effect. Hidden still reserves the control's
        /// layout space, unlike Collapsed.
        /// </summary>
        public void Show(bool bShow)
        {
            if (bShow)
                this.Dispatcher.BeginInvoke((Action)(() => { this.Visibility = Visibility.Visible; }));
            else
                this.Dispatcher.BeginInvoke((Action)(() => { this.Visibility = Visibility.Hidden; }));
        }
        public void UpdatePanel(string updateContent = "")
        {
        }

        /// <summary>
        /// Builds the communication-settings message from the SysBus, Mf, Oml, CAN, detector and
        /// SSB boxes, then hands it to Calibration.ServerConfig.
        /// </summary>
        private void Click_ServerConnectionConfig(object sender, RoutedEventArgs e)
        {
            // Every parse happens before the send, so a parse failure on any field leaves the
            // message unsent rather than partly filled and sent.
            try
            {
                //构造服务端消息
                ServerCtrlCmd serverCtrlCmd = new ServerCtrlCmd();
                // All seven handlers send SctSetting. Each pairs its own ServerCtrlInfo value (7
                // to 13 in handler order) with a matching setting type and sub-config.
                serverCtrlCmd.CtrlType = ServerCtrlType.SctSetting;
                serverCtrlCmd.ServerCtrlInfo = 7;
                // Only this handler uses a time-based command UID; the other six send a fixed UID
                // of 3.
                serverCtrlCmd.NCmdUID = GenerateNCmdUID();

                // Only ConnectionInfo is filled in; the other sub-configs of the setting info stay
                // unassigned.
                serverCtrlCmd.Settinginfo = new ServerSettingInfo();
                serverCtrlCmd.Settinginfo.ESettingType = ServerSettingType.StCommunic;

                serverCtrlCmd.Settinginfo.ConnectionInfo = new ServerConnectionConfig();
                // The IP is read from the box's Text, which holds whatever the binding to the view
                // model shows at click time.
                serverCtrlCmd.Settinginfo.ConnectionInfo.SysBusIp = TBox_SysBusIp.Text;
                // int.Parse uses the current culture and allows surrounding whitespace. For
                // example, "abc" throws FormatException and "99999999999" throws
                // OverflowException, and both are caught below.
                serverCtrlCmd.Settinginfo.ConnectionInfo.SysBusPort = int.Parse(TBox_SysBusPort.Text);
                serverCtrlCmd.Settinginfo.ConnectionInfo.SysBusHeartBeatTimeout = int.Parse(TBox_SysBusHeartBeatTimeout.Text);
                serverCtrlCmd.Settinginfo.ConnectionInfo.MfServerIP = TBox_MfServerIP.Text;
                serverCtrlCmd.Settinginfo.ConnectionInfo.MfPort = int.Parse(TBox_MfPort.Text);
                serverCtrlCmd.Settinginfo.ConnectionInfo.MfGroupIndex = int.Parse(TBox_MfGroupIndex.Text);

                serverCtrlCmd.Settinginfo.ConnectionInfo.OmlServerIP = TBox_OmlServerIP.Text;
                serverCtrlCmd.Settinginfo.ConnectionInfo.OmlPort = int.Parse(TBox_OmlPort.Text);
                // Unlike the other IP fields, which are sent as strings, this one is parsed as an
                // integer.
                serverCtrlCmd.Settinginfo.ConnectionInfo.OmlLocalIP = int.Parse(TBox_OmlLocalIP.Text);

                serverCtrlCmd.Settinginfo.ConnectionInfo.ZlgCanType = int.Parse(TBox_ZlgCanType.Text);
                serverCtrlCmd.Settinginfo.ConnectionInfo.DeviceIndex = int.Parse(TBox_deviceIndex.Text);
                serverCtrlCmd.Settinginfo.ConnectionInfo.DeviceChanel = int.Parse(TBox_deviceChanel.Text);

                serverCtrlCmd.Settinginfo.ConnectionInfo.Det1IP = TBox_Det1IP.Text;
                serverCtrlCmd.Settinginfo.ConnectionInfo.Det1TCPPort = int.Parse(TBox_Det1TCPPort.Text);
                serverCtrlCmd.Settinginfo.ConnectionInfo.Det1UDPPort = int.Parse(TBox_Det1UDPPort.Text);

                serverCtrlCmd.Settinginfo.ConnectionInfo.Det2IP = TBox_Det2IP.Text;
                serverCtrlCmd.Settinginfo.ConnectionInfo.Det2TCPPort = int.Parse(TBox_Det2TCPPort.Text);
                serverCtrlCmd.Settinginfo.ConnectionInfo.Det2UDPPort = int.Parse(TBox_Det2UDPPort.Text);

                serverCtrlCmd.Settinginfo.ConnectionInfo.SSBIP = TBox_SSBIP.Text;
                serverCtrlCmd.Settinginfo.ConnectionInfo.SSBTCPPort = int.Parse(TBox_SSBTCPPort.Text);
                serverCtrlCmd.Settinginfo.ConnectionInfo.SSBUDPPort = int.Parse(TBox_SSBUDPPort.Text);

                //向服务端发送设置通信参数消息
                new Calibration().ServerConfig(serverCtrlCmd, Activity);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                // Only format and overflow errors are caught and shown. Any other exception thrown
                // while building or sending propagates out of the click handler.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the log-settings message (output level, root path, keep time) and sends it the
        /// same way as the other groups.
        /// </summary>
        private void Click_ServerLogConfig(object sender, RoutedEventArgs e)
        {
            try
            {
                //构造服务端消息
                ServerCtrlCmd serverCtrlCmd = new ServerCtrlCmd();
                serverCtrlCmd.CtrlType = ServerCtrlType.SctSetting;
                serverCtrlCmd.ServerCtrlInfo = 8;
                // Fixed command UID, so repeated log-setting messages carry the same UID.
                serverCtrlCmd.NCmdUID = 3;

                serverCtrlCmd.Settinginfo = new ServerSettingInfo();
                serverCtrlCmd.Settinginfo.ESettingType = ServerSettingType.StLogs;

                serverCtrlCmd.Settinginfo.LogConfig = new ServerLogConfig();

                // Output level and keep time must be whole numbers within int range; the root path
                // is passed through unparsed.
                serverCtrlCmd.Settinginfo.LogConfig.OutputLevel = int.Parse(TBox_outputLevel.Text);
                serverCtrlCmd.Settinginfo.LogConfig.RootPath = TBox_rootPath.Text;
                serverCtrlCmd.Settinginfo.LogConfig.KeepTime = int.Parse(TBox_keepTime.Text);

                //向服务端发送设置日志目录等参数消息
                new Calibration().ServerConfig(serverCtrlCmd,Activity);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the common-settings message carrying the detector FOV sizes and the Det2 FOV
        /// length.
        /// </summary>
        private void Click_ServerCommonConfig(object sender, RoutedEventArgs e)
        {
            try
            {
                //构造服务端消息
                ServerCtrlCmd serverCtrlCmd = new ServerCtrlCmd();
                serverCtrlCmd.CtrlType = ServerCtrlType.SctSetting;
                serverCtrlCmd.ServerCtrlInfo = 9;
                serverCtrlCmd.NCmdUID = 3;

                serverCtrlCmd.Settinginfo = new ServerSettingInfo();
                serverCtrlCmd.Settinginfo.ESettingType = ServerSettingType.StCommon;

                serverCtrlCmd.Settinginfo.CommonConfig = new ServerCommonConfig();

                // uint.Parse rejects negative input with OverflowException. For example, "-1"
                // shows an overflow message, and nothing is sent.
                serverCtrlCmd.Settinginfo.CommonConfig.DetFOVX = uint.Parse(TBox_DetFOVX.Text);
                serverCtrlCmd.Settinginfo.CommonConfig.DetFOVY = uint.Parse(TBox_DetFOVY.Text);
                // float.Parse follows the current culture, so "1.5" parses where the decimal
                // separator is a dot but throws FormatException where it is a comma.
                serverCtrlCmd.Settinginfo.CommonConfig.FDet2FovLenth = float.Parse(TBox_fDet2FovLenth.Text);

                //向服务端发送设置通用参数消息
                new Calibration().ServerConfig(serverCtrlCmd,Activity);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the RCU message, whose only payload is a single unsigned value.
        /// </summary>
        private void Click_ServerRCUConfig(object sender, RoutedEventArgs e)
        {
            try
            {
                //构造服务端消息
                ServerCtrlCmd serverCtrlCmd = new ServerCtrlCmd();
                serverCtrlCmd.CtrlType = ServerCtrlType.SctSetting;
                serverCtrlCmd.ServerCtrlInfo = 10;
                serverCtrlCmd.NCmdUID = 3;

                serverCtrlCmd.Settinginfo = new ServerSettingInfo();
                serverCtrlCmd.Settinginfo.ESettingType = ServerSettingType.StRCU;

                serverCtrlCmd.Settinginfo.RCUConfig = new ServerRCUConfig();

                // Must be a non-negative whole number within uint range, or the catch below
                // reports it.
                serverCtrlCmd.Settinginfo.RCUConfig.RCUConfig = uint.Parse(TBox_RCUConfig.Text);

                //向服务端发送设置RCU参数消息
                new Calibration().ServerConfig(serverCtrlCmd,Activity);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the axis-offset message from eleven boxes, all parsed as uint in the order R, X1,
        /// X2, Y1, Y2, A1, A2, Z1, Z2, T1, T2.
        /// </summary>
        private void Click_ServerCorrectedValueConfig(object sender, RoutedEventArgs e)
        {
            try
            {
                //构造服务端消息
                ServerCtrlCmd serverCtrlCmd = new ServerCtrlCmd();
                serverCtrlCmd.CtrlType = ServerCtrlType.SctSetting;
                serverCtrlCmd.ServerCtrlInfo = 11;
                serverCtrlCmd.NCmdUID = 3;

                serverCtrlCmd.Settinginfo = new ServerSettingInfo();
                serverCtrlCmd.Settinginfo.ESettingType = ServerSettingType.StAxisOffset;

                serverCtrlCmd.Settinginfo.AxisOffsetConfig = new ServerCorrectedValueConfig();

                // The first box that fails to parse ends the method at the catch, so later boxes
                // are never read.
                serverCtrlCmd.Settinginfo.AxisOffsetConfig.AxisR = uint.Parse(TBox_AxisR.Text);
                serverCtrlCmd.Settinginfo.AxisOffsetConfig.AxisX1 = uint.Parse(TBox_AxisX1.Text);
                serverCtrlCmd.Settinginfo.AxisOffsetConfig.AxisX2 = uint.Parse(TBox_AxisX2.Text);
                serverCtrlCmd.Settinginfo.AxisOffsetConfig.AxisY1 = uint.Parse(TBox_AxisY1.Text);
                serverCtrlCmd.Settinginfo.AxisOffsetConfig.AxisY2 = uint.Parse(TBox_AxisY2.Text);
                serverCtrlCmd.Settinginfo.AxisOffsetConfig.AxisA1 = uint.Parse(TBox_AxisA1.Text);
                serverCtrlCmd.Settinginfo.AxisOffsetConfig.AxisA2 = uint.Parse(TBox_AxisA2.Text);
                serverCtrlCmd.Settinginfo.AxisOffsetConfig.AxisZ1 = uint.Parse(TBox_AxisZ1.Text);
                serverCtrlCmd.Settinginfo.AxisOffsetConfig.AxisZ2 = uint.Parse(TBox_AxisZ2.Text);
                serverCtrlCmd.Settinginfo.AxisOffsetConfig.AxisT1 = uint.Parse(TBox_AxisT1.Text);
                serverCtrlCmd.Settinginfo.AxisOffsetConfig.AxisT2 = uint.Parse(TBox_AxisT2.Text);

                //向服务端发送设置用来修订的轴参数消息
                new Calibration().ServerConfig(serverCtrlCmd,Activity);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the collimator-thickness message from five float values.
        /// </summary>
        private void Click_ServerCollimatorThicknessConfig(object sender, RoutedEventArgs e)
        {
            try
            {
                //构造服务端消息
                ServerCtrlCmd serverCtrlCmd = new ServerCtrlCmd();
                serverCtrlCmd.CtrlType = ServerCtrlType.SctSetting;
                serverCtrlCmd.ServerCtrlInfo = 12;
                serverCtrlCmd.NCmdUID = 3;

                serverCtrlCmd.Settinginfo = new ServerSettingInfo();
                serverCtrlCmd.Settinginfo.ESettingType = ServerSettingType.StCollThickness;

                serverCtrlCmd.Settinginfo.CollThickness = new ServerCollimatorThicknessConfig();

                // Parsed with the current culture, like the FOV length in the common handler.
                serverCtrlCmd.Settinginfo.CollThickness.LEGP = float.Parse(TBox_LEGP.Text);
                serverCtrlCmd.Settinginfo.CollThickness.LEHR = float.Parse(TBox_LEHR.Text);
                serverCtrlCmd.Settinginfo.CollThickness.HEGP = float.Parse(TBox_HEGP.Text);
                serverCtrlCmd.Settinginfo.CollThickness.MPH = float.Parse(TBox_MPH.Text);
                serverCtrlCmd.Settinginfo.CollThickness.INTIN = float.Parse(TBox_INTIN.Text);

                //向服务端发送设置准直器层厚参数消息
                new Calibration().ServerConfig(serverCtrlCmd,Activity);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the debug message holding the save path, a save-type value and three simulation
        /// flags.
        /// </summary>
        private void Click_ServerDebugConfig(object sender, RoutedEventArgs e)
        {
            try
            {
                //构造服务端消息
                ServerCtrlCmd serverCtrlCmd = new ServerCtrlCmd();
                serverCtrlCmd.CtrlType = ServerCtrlType.SctSetting;
                serverCtrlCmd.ServerCtrlInfo = 13;
                serverCtrlCmd.NCmdUID = 3;

                serverCtrlCmd.Settinginfo = new ServerSettingInfo();
                serverCtrlCmd.Settinginfo.ESettingType = ServerSettingType.StDebug;

                serverCtrlCmd.Settinginfo.DebugConfig = new ServerDebugConfig();

                serverCtrlCmd.Settinginfo.DebugConfig.DataSavePath = TBox_DataSavePath.Text;
                // ulong.Parse accepts only non-negative whole numbers up to 18446744073709551615.
                serverCtrlCmd.Settinginfo.DebugConfig.BitDataSaveType = ulong.Parse(TBox_BitDataSaveType.Text);
                // bool.Parse accepts "True" or "False", ignoring case and surrounding whitespace;
                // "1" or "yes" throw FormatException.
                serverCtrlCmd.Settinginfo.DebugConfig.BGanrySimulation = bool.Parse(TBox_bGanrySimulation.Text);
                serverCtrlCmd.Settinginfo.DebugConfig.BPLCSimulation = bool.Parse(TBox_bPLCSimulation.Text);
                serverCtrlCmd.Settinginfo.DebugConfig.BTableSimulation = bool.Parse(TBox_bTableSimulation.Text);

                //向服务端发送设置调试参数消息
                new Calibration().ServerConfig(serverCtrlCmd,Activity);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Packs the local date and time into a decimal number of the form YYYYMMDDhhmmss. The
        /// value is multiplied by 100 before each component is added, so each of the five later
        /// components takes two digits.
        /// </summary>
        protected ulong GenerateNCmdUID()
        {
            // Tracing year Y, month M, day D, hour h, minute m, second s gives Y*10^10 + M*10^8 +
            // D*10^6 + h*10^4 + m*100 + s. A four-digit year yields a 14-digit value, far below
            // the ulong limit.
            ulong nCmdUID = 0;
            // DateTime.Now is read separately for each component, so the six parts come from six
            // successive clock readings.
            nCmdUID = nCmdUID + System.Convert.ToUInt64(DateTime.Now.Year);
            nCmdUID = nCmdUID * 100;
            nCmdUID = nCmdUID + System.Convert.ToUInt64(DateTime.Now.Month);
            nCmdUID = nCmdUID * 100;
            nCmdUID = nCmdUID + System.Convert.ToUInt64(DateTime.Now.Day);
            nCmdUID = nCmdUID * 100;
            nCmdUID = nCmdUID + System.Convert.ToUInt64(DateTime.Now.Hour);
            nCmdUID = nCmdUID * 100;
            nCmdUID = nCmdUID + System.Convert.ToUInt64(DateTime.Now.Minute);
            nCmdUID = nCmdUID * 100;
            nCmdUID = nCmdUID + System.Convert.ToUInt64(DateTime.Now.Second);

            // Two calls within the same second return the same value.
            return nCmdUID;
        }
    }
}
