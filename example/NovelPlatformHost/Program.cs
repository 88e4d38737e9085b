// Example host: does the NovelSPECT platform's part of the start, and no more.
using NovelGeneralCreatorNS;
using NovelGeneralFactoryNS;
using System;
using System.Windows;

namespace NovelPlatformHost
{
    /// <summary>
    /// 加载插件，显示其界面，打印其发出的总线消息
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF's Application and Window need a single-threaded apartment thread, and without this
        /// attribute creating them throws.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // With WPF's default shutdown mode, Run below returns when the last of the windows
            // shown in the loop is closed.
            Application app = new Application();
            INovelGeneralCreator creator = new DllMain().CreateGFCreator();
            foreach (string strClassName in creator.GFClassList)
            {
                var activity = (NovelGeneralActivity.NovelGeneralActivity)creator.CreateObject(strClassName);
                activity.Init();
                // The handler is subscribed after Init, so any message sent during Init is not
                // printed.
                activity.BusMessageSent += (sMessageID, msg, source) => Console.WriteLine(sMessageID + " nDataLen=" + msg.nDataLen);
                new Window { Title = activity.ActivityName, Content = activity.ActivityDisplayWidget }.Show();
            }
            app.Run();
        }
    }
}
