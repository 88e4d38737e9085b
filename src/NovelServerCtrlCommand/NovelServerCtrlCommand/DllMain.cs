using NovelGeneralCreatorNS;
using NovelGeneralActivity;
using EvraTix;
using NovelDataManagementActivityNS;

namespace NovelGeneralFactoryNS
{
    /// <summary>
    /// 接口
    /// </summary>
    public class DllMain
    {
        public INovelGeneralCreator CreateGFCreator()
        {
            var GfCreator = new NovelGFCreator();
            return GfCreator;
        }

    }
}
