// Stand-in for the Novel host platform's creator interface, written from what the plug-in calls.
namespace NovelGeneralCreatorNS
{
    public interface INovelGeneralCreator
    {
        string[] GFClassList { get; set; }

        object CreateObject(string strClassName);
    }
}
