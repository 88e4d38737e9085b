// Stand-in for the NovelSPECT platform (the host program that loads the plug-in): only what the plug-in calls.
namespace NovelSPECTScanGeneralControl
{
    using System;

    /// <summary>
    /// 接收扫描命令
    /// </summary>
    public interface INovelSPECTScanWidgetCommandOwner
    {
        void OnSPECTScanCommand(string strCommand, object data);
    }

    /// <summary>
    /// 业务菜单
    /// </summary>
    public enum BusinessMenuID
    {
        Novel_Server_Ctrl
    }

    /// <summary>
    /// 导出到平台的入口
    /// </summary>
    public class EntryPointExportAttribute : Attribute
    {
        public EntryPointExportAttribute(Type contractType, BusinessMenuID menuID)
        {
        }
    }
}
