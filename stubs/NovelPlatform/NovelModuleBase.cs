// Stand-in for the NovelSPECT platform (the host program that loads the plug-in): only what the plug-in calls.
namespace NovelModuleBaseNS
{
    /// <summary>
    /// 模块基类
    /// </summary>
    public class NovelModuleBase
    {
    }
}
