// Stand-in for the NovelSPECT platform (the host program that loads the plug-in): only what the plug-in calls.
namespace NovelBusInterface
{
    /// <summary>
    /// 总线消息
    /// </summary>
    public class BusMessage
    {
        public string sMessageID;
        public string sSourceNodeName;
        public string sFromNodeName;
        public byte[] pData;
        public int nDataLen;
    }
}
