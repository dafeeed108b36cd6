// Stand-in for the Novel host platform's image viewer, a renderer that is not rebuilt here:
// the window shows as text which instance its controller holds and that image's size.
using System.Windows.Controls;
using NovelGeneralCreatorNS;
using NovelImageInterface;
using NovelImageObjectNS;

namespace NovelImageViewerNS
{
    public class NovelImageViewerCreator : INovelGeneralCreator
    {
        public string[] GFClassList { get; set; } = { "NovelImageWindow", "NovelImageController" };

        public object CreateObject(string strClassName)
        {
            if (strClassName == "NovelImageWindow")
                return new NovelImageWindow();
            return new NovelImageController();
        }
    }

    public class NovelImageController : INovelGeneralDrawingController
    {
        object m_pDrawingObject;

        public void SetDrawingObject(object pDrawingObject)
        {
            m_pDrawingObject = pDrawingObject;
        }

        public object GetDrawingObject()
        {
            return m_pDrawingObject;
        }
    }

    public class NovelImageWindow : UserControl, INovelGeneralDrawingWnd
    {
        INovelGeneralDrawingController m_pController;
        TextBlock m_pText = new TextBlock { Foreground = System.Windows.Media.Brushes.White };

        public NovelImageWindow()
        {
            Content = m_pText;
        }

        public void SetDrawingController(INovelGeneralDrawingController pController, bool bOwner)
        {
            m_pController = pController;
        }

        public void MoveDrawingWnd(double dX, double dY, double dWidth, double dHeight)
        {
            Margin = new System.Windows.Thickness(dX, dY, 0, 0);
            Width = dWidth;
            Height = dHeight;
        }

        public void InvalidateDrawingWnd()
        {
            NovelInstance pInstance = m_pController.GetDrawingObject() as NovelInstance;
            int nCol = 0, nRow = 0;
            pInstance?.GetCurrentImage(m_pController).GetImageSize(ref nCol, ref nRow);
            m_pText.Text = pInstance == null ? "" : pInstance.FileName + "\n" + nCol + " x " + nRow;
        }
    }
}
