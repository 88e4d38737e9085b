// Stand-in for the NovelSPECT platform (the host program that loads the plug-in): only what the plug-in calls.
namespace NovelProtocolInterface
{
    using NovelBusInterface;

    /// <summary>
    /// 活动
    /// </summary>
    public interface INovelActivity
    {
        void OnSendBusMessage(string sMessageID, BusMessage msg, INovelActivity activity);
    }

    /// <summary>
    /// 活动的显示界面
    /// </summary>
    public interface INovelActivityDisplayWidget
    {
        INovelActivity Activity { get; set; }
        string Title { get; set; }
        void Show(bool bShow);
        void UpdatePanel(string updateContent = "");
    }
}
