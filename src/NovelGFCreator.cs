using NovelGeneralFactoryNS;
using NovelGeneralCreatorNS;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace NovelGeneralFactoryNS
{
    public class DllMain
    {
        public INovelGeneralCreator CreateGFCreator()
        {
            ParathyroidSubtractionDataSelector.NovelGFCreator GFCreator = new ParathyroidSubtractionDataSelector.NovelGFCreator();
            return GFCreator;
        }
    }

}
namespace ParathyroidSubtractionDataSelector
{
    public class NovelGFCreator : INovelGeneralCreator
    {
        public string[] GFClassList
        {
            get { return SupportClassNames; }
            set { return; }
        }

        private string[] SupportClassNames =
        { 
            "ParathyroidSubtractionDataSelectorActivity"
        };

        public object CreateObject(string strClassName)
        {
            object pObject = null;

            switch (strClassName)
            {
                case "ParathyroidSubtractionDataSelectorActivity":
                    NovelGeneralActivity.NovelGeneralActivity pActivity = new ParathyroidSubtractionDataSelectorActivity();
                    pObject = pActivity;
                    break;
                default:
                    break;
            }

            return pObject;
        }
    }
}
