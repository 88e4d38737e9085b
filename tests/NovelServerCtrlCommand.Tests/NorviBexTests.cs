/*
 * Checks that the plug-in's class factory offers only NorviBex, that NorviBexs reacts to the reply
 * command alone, and that Calibration.ServerConfig puts a serialized ServerCtrlCmd on the bus.
 * Activities are built through the same factory path the host uses, and sent messages are caught
 * by subscribing to BusMessageSent.
 */
using EvraTix;
using NovelBusInterface;
using NovelGeneralFactoryNS;
using Xunit;

namespace NovelServerCtrlCommand.Tests
{
    public class NorviBexTests
    {
        private static NorviBexs CreateActivity()
        {
            // The hard cast makes a test fail with an InvalidCastException if the factory returns
            // another type for NorviBex.
            return (NorviBexs)new DllMain().CreateGFCreator().CreateObject("NorviBex");
        }

        [Fact]
        public void CreatorListsAndCreatesNorviBexOnly()
        {
            var creator = new DllMain().CreateGFCreator();

            Assert.Equal(new[] { "NorviBex" }, creator.GFClassList);
            Assert.Equal("NorviBex", Assert.IsType<NorviBexs>(creator.CreateObject("NorviBex")).ActivityName);
            // An unknown class name is expected to yield null, not an exception.
            Assert.Null(creator.CreateObject("Unknown"));
        }

        [Fact]
        public void ReplyMessagePowersOffAndOtherCommandsAreIgnored()
        {
            var activity = CreateActivity();
            var reply = new ServerCtrlCmd { CtrlType = ServerCtrlType.SctSetting };
            // Both commands start as SctSetting, so only a change to the reply shows that handling
            // depends on the command ID.
            var other = new ServerCtrlCmd { CtrlType = ServerCtrlType.SctSetting };

            activity.OnSPECTScanCommand("ACQServer_IACRequestForCtl_ReplyMsg", reply);
            activity.OnSPECTScanCommand("ACQServer_Other_Command", other);

            Assert.Equal(ServerCtrlType.ServerSysPoweroff, reply.CtrlType);
            Assert.Equal(ServerCtrlType.SctSetting, other.CtrlType);
        }

        [Fact]
        public void ServerConfigSendsTheCommandOnTheBus()
        {
            var activity = CreateActivity();
            BusMessage sent = null;
            // The handler keeps the message so its fields can be checked after the call.
            activity.BusMessageSent += (sMessageID, msg, source) => sent = msg;
            var cmd = new ServerCtrlCmd
            {
                CtrlType = ServerCtrlType.SctSetting,
                ServerCtrlInfo = 8,
                NCmdUID = 20261210195400,
                Settinginfo = new ServerSettingInfo
                {
                    ESettingType = ServerSettingType.StLogs,
                    LogConfig = new ServerLogConfig { OutputLevel = 2, RootPath = "Log", KeepTime = 30 }
                }
            };

            new Calibration().ServerConfig(cmd, activity);

            Assert.Equal("ACQServer_ServerCtrl_Command", sent.sMessageID);
            // Parsing pData back and comparing by the message's value equality checks that every
            // field set above survives serialization.
            Assert.Equal(cmd, ServerCtrlCmd.Parser.ParseFrom(sent.pData));
            Assert.Equal(sent.pData.Length, sent.nDataLen);
        }

        [Fact]
        public void ServerConfigWithoutActivitySendsNothing()
        {
            // Passes if no exception is thrown with a null activity.
            new Calibration().ServerConfig(new ServerCtrlCmd(), null);
        }
    }
}
