// Stand-in for the NovelSPECT platform (the host program that loads the plug-in): only what the plug-in calls.
namespace NovelGeneralCreatorNS
{
    /// <summary>
    /// 插件的类工厂
    /// </summary>
    public interface INovelGeneralCreator
    {
        string[] GFClassList { get; set; }
        object CreateObject(string strClassName);
    }
}
