// Stand-in for the NovelSPECT platform's config service: reads SystemConfig.xml beside the program.
namespace NovelMedicalPlatformConfigNS
{
    using System;
    using System.IO;
    using System.Xml.Linq;
    using System.Xml.XPath;

    /// <summary>
    /// 平台配置
    /// </summary>
    public class NovelMedicalPlatformConfig
    {
        private static NovelMedicalPlatformConfig instance;
        private readonly XDocument config = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemConfig.xml"));

        public static NovelMedicalPlatformConfig Instance()
        {
            if (instance == null) instance = new NovelMedicalPlatformConfig();
            return instance;
        }

        /// <summary>
        /// 读取配置
        /// </summary>
        /// <param name="strPath">节点路径，如 SystemConfig\ScanServer\SysBus</param>
        /// <param name="strAttribute">属性名</param>
        public string GetAttributeValue(string strPath, string strAttribute)
        {
            return (string)config.XPathSelectElement(strPath.Replace('\\', '/'))?.Attribute(strAttribute);
        }
    }
}
