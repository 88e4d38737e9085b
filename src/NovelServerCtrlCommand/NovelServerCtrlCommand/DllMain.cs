/*
 * Exposes an entry point whose CreateGFCreator method returns a new NovelGFCreator, typed as the
 * INovelGeneralCreator interface, on every call.
 */
using NovelGeneralCreatorNS;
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
            return new NovelGFCreator();
        }

    }
}
