/*
 * Turns a class name into a new object: CreateObject recognises only "NorviBex", for which it
 * builds a NorviBexs, and GFClassList reports that same single supported name.
 */
using System;
using NovelGeneralCreatorNS;
using EvraTix;
namespace NovelDataManagementActivityNS
{
    public class NovelGFCreator : INovelGeneralCreator
    {
        public string[] GFClassList
        {
            get { return SupportClassNames; }
            set { }
        }
        private string[] SupportClassNames = new string[] { "NorviBex" };
        public Object CreateObject(String strClassName)
        {
            Object obj = null;
            switch (strClassName)
            {
                case "NorviBex":
                    obj = new NorviBexs();
                    break;

                // Any other name, including null, lands here, so the method returns null.
                default:
                    break;
            }
            return obj;
        }
    }
}
