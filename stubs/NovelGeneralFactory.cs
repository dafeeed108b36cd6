// Stand-in for the Novel host platform's object factory: it hands a class name to the creator that lists it.
using System;
using System.Collections.Generic;
using NovelGeneralCreatorNS;

namespace NovelGeneralFactoryNS
{
    public class NovelGeneralFactory
    {
        private static NovelGeneralFactory m_pInstance = new NovelGeneralFactory();

        List<INovelGeneralCreator> m_listCreator = new List<INovelGeneralCreator>();

        private NovelGeneralFactory()
        {
            AddCreator(new NovelImageViewerNS.NovelImageViewerCreator());
        }

        public static NovelGeneralFactory Instance()
        {
            return m_pInstance;
        }

        public void AddCreator(INovelGeneralCreator pCreator)
        {
            m_listCreator.Add(pCreator);
        }

        public object CreateObject(string strClassName)
        {
            foreach (INovelGeneralCreator pCreator in m_listCreator)
            {
                if (Array.IndexOf(pCreator.GFClassList, strClassName) >= 0)
                    return pCreator.CreateObject(strClassName);
            }
            return null;
        }
    }
}
