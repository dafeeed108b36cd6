// Stand-in for the Novel host platform's protocol interfaces, written from what the plug-in calls.
using System.Collections.Generic;

namespace NovelProtocolInterface
{
    public interface INovelActivity
    {
    }

    public interface INovelActivityDisplayWidget
    {
        INovelActivity Activity { get; set; }

        string Title { get; set; }

        void Show(bool bShow);

        void UpdatePanel(string updateContent = "");
    }

    public interface INovelActivityNotify
    {
        bool CheckExitEvent(INovelActivity pActivity);
    }

    public class NovelDataSourceType
    {
    }

    public class NovelActivityDataSource
    {
        public NovelActivityDataSource(string strName, NovelDataSourceType pType)
        {
            Name = strName;
        }

        public string Name { get; private set; }

        public object DataBody { get; set; }
    }

    public interface INovelActivityDataPipesInterface
    {
        void DataFlow(NovelActivityDataSource pDataSource);
    }

    // The pipe by which the host connects an activity's Inputers and Outputers: it keeps what flows into it.
    public class NovelActivityDataPipe : INovelActivityDataPipesInterface
    {
        List<NovelActivityDataSource> m_listDataSource = new List<NovelActivityDataSource>();
        public List<NovelActivityDataSource> DataSources
        {
            get { return m_listDataSource; }
        }

        public void DataFlow(NovelActivityDataSource pDataSource)
        {
            m_listDataSource.Add(pDataSource);
        }
    }
}
