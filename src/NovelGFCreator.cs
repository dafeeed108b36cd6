/*
 * Entry point for the general factory. DllMain.CreateGFCreator returns a NovelGFCreator, which
 * advertises one class name and builds ParathyroidSubtractionDataSelectorActivity for that name.
 */
using NovelGeneralFactoryNS;
using NovelGeneralCreatorNS;

namespace NovelGeneralFactoryNS
{
    public class DllMain
    {
        public INovelGeneralCreator CreateGFCreator()
        {
            return new ParathyroidSubtractionDataSelector.NovelGFCreator();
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
            // Assignments are ignored; the list is fixed.
            set { return; }
        }

        private string[] SupportClassNames =
        { 
            "ParathyroidSubtractionDataSelectorActivity"
        };

        /// <summary>
        /// Builds an object only when the name matches exactly; any other name returns null.
        /// </summary>
        public object CreateObject(string strClassName)
        {
            object pObject = null;

            switch (strClassName)
            {
                case "ParathyroidSubtractionDataSelectorActivity":
                    pObject = new ParathyroidSubtractionDataSelectorActivity();
                    break;
                default:
                    break;
            }

            return pObject;
        }
    }
}
