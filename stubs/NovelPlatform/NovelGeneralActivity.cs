// Stand-in for the NovelSPECT platform (the host program that loads the plug-in): only what the plug-in calls.
// Its bus to the ACQServer is an event here: no network.
namespace NovelGeneralActivity
{
    using NovelBusInterface;
    using NovelProtocolInterface;
    using System;

    /// <summary>
    /// 活动基类
    /// </summary>
    public abstract class NovelGeneralActivity : INovelActivity
    {
        protected INovelActivityDisplayWidget _ActivityDisplayWidget;

        /// <summary>
        /// 平台总线：每条发出的消息都交给订阅者
        /// </summary>
        public event Action<string, BusMessage, INovelActivity> BusMessageSent;

        public abstract string ActivityName { get; }

        public INovelActivityDisplayWidget ActivityDisplayWidget
        {
            get { return _ActivityDisplayWidget; }
        }

        public virtual int Init()
        {
            return 0;
        }

        public void OnSendBusMessage(string sMessageID, BusMessage msg, INovelActivity activity)
        {
            BusMessageSent?.Invoke(sMessageID, msg, activity);
        }
    }
}
