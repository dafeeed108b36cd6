/*
 * Shows two images side by side and checks that they can be compared. The constructor asks the
 * general factory for a drawing window and a controller for each panel, and hosts each window in
 * ImagePanel0 or ImagePanel1. The activity assigned to Activity later calls UpdatePanel, which
 * copies its two instances into the controllers. isDataSrcsValid reads the images back from those
 * controllers, and onSizeChanged keeps each window sized to its panel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NovelProtocolInterface;
using NovelImageInterface;
using NovelGeneralFactoryNS;
using NovelImageObjectNS;
using System.Threading;

using FO_INT32=System.Int32;
using FO_UINT32=System.UInt32;
using FO_INT16=System.Int16;
using FO_UINT16=System.UInt16;
using FO_INT8=System.Char;
using FO_UINT8=System.Byte;
using FO_BOOLEAN=System.Boolean;
using FO_FLOAT=System.Single;
using FO_DOUBLE=System.Double;
namespace ParathyroidSubtractionDataSelector
{
    /// <summary>
    /// DataSelector.xaml 的交互逻辑
    /// </summary>
    public partial class DataSelector : UserControl, INovelActivityDisplayWidget
    {
        /// <summary>
        /// Parameterless delegate that Show uses to post visibility changes to the dispatcher
        /// thread.
        /// </summary>
        private delegate void ShowDelegate();

        /// <summary>
        /// Drawing windows, filled in step with m_listDrawingController, so index i of both lists
        /// is one window and its own controller.
        /// </summary>
        List<INovelGeneralDrawingWnd> m_listDrawWnd = new List<INovelGeneralDrawingWnd>();
        List<INovelGeneralDrawingController> m_listDrawingController = new List<INovelGeneralDrawingController>();
        public DataSelector()
        {
            InitializeComponent();

            Panel[] pPanels = { ImagePanel0, ImagePanel1 };

            for(int i = 0; i < pPanels.Length; ++i)
            {
                INovelGeneralDrawingWnd pDrawWnd = NovelGeneralFactory.Instance().CreateObject("NovelImageWindow") as INovelGeneralDrawingWnd;
                // If either factory call returns null, this panel is skipped and nothing is added
                // to either list for it.
                if (pDrawWnd == null)
                    continue;

                INovelGeneralDrawingController pDrawingController = NovelGeneralFactory.Instance().CreateObject("NovelImageController") as INovelGeneralDrawingController;
                if (pDrawingController == null)
                    continue;

                m_listDrawWnd.Add(pDrawWnd);
                m_listDrawingController.Add(pDrawingController);
                pDrawWnd.SetDrawingController(pDrawingController, true);

                pPanels[i].Children.Add(pDrawWnd as UserControl);

                // Places the window at 0,0 with the panel's current RenderSize; onSizeChanged
                // applies the same sizing again later.
                pDrawWnd.MoveDrawingWnd(0, 0, pPanels[i].RenderSize.Width, pPanels[i].RenderSize.Height);
            }
        }


        public INovelActivity Activity
        {
            get;
            set;
        }

        public string Title
        {
            set;
            get;
        }


        /// <summary>
        /// Visibility may only be set on the dispatcher thread. Calls from other threads therefore
        /// post the change with BeginInvoke and return before it takes effect. Hidden keeps the
        /// control's layout space.
        /// </summary>
        public void Show(bool bShow)
        {
            if (Thread.CurrentThread != this.Dispatcher.Thread)
            {
                if (bShow)
                    this.Dispatcher.BeginInvoke(new ShowDelegate(() => { this.Visibility = Visibility.Visible; }));
                else
                    this.Dispatcher.BeginInvoke(new ShowDelegate(() => { this.Visibility = Visibility.Hidden; }));
            }
            else
            {
                if (bShow)
                    this.Visibility = Visibility.Visible;
                else
                    this.Visibility = Visibility.Hidden;
            }
        }
        
        /// <summary>
        /// Only UpdateImage is acted on; any other string, including the default empty one, does
        /// nothing. For each non-null instance in the activity's ListInstance, the controller with
        /// the same index gets it as its drawing object and its window is redrawn. An empty slot
        /// therefore leaves that panel's previous image in place.
        /// </summary>
        public void UpdatePanel(string updateContent = "")
        {
            switch (updateContent)
            {
                case DataSelectorActivityDefine.UpdateImage:
                    {
                        ParathyroidSubtractionDataSelectorActivity pActivity = Activity as ParathyroidSubtractionDataSelectorActivity;

                        if (pActivity != null)
                        {
                            for(int i = 0; i < pActivity.ListInstance.Length; ++i)
                            {
                                NovelInstance pInstance = pActivity.ListInstance[i];
                                if (pInstance != null)
                                {
                                    m_listDrawingController[i].SetDrawingObject(pInstance);
        
                                    m_listDrawWnd[i].InvalidateDrawingWnd();
                                }
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        private void onLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Resizes each window to fill the panel with the same index, using the panels' RenderSize
        /// after the change.
        /// </summary>
        private void onSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Panel[] pPanels = { ImagePanel0, ImagePanel1 };
            for (int i = 0; i < m_listDrawWnd.Count; ++i)
            {
                INovelGeneralDrawingWnd pDrawWnd = m_listDrawWnd[i];
                if (pDrawWnd != null)
                {
                    pDrawWnd.MoveDrawingWnd(0, 0, pPanels[i].RenderSize.Width, pPanels[i].RenderSize.Height);
                }
            }
        }

        /// <summary>
        /// Returns true only when both current images have the same column and row count and both
        /// instances agree on signedness, bits allocated and bits stored.
        /// </summary>
        public bool isDataSrcsValid()
        {
            NovelInstance pInstance0 = m_listDrawingController[0]?.GetDrawingObject() as NovelInstance;

            NovelInstance pInstance1 = m_listDrawingController[1]?.GetDrawingObject() as NovelInstance;

            int nCol0, nRow0;

            // The start values differ (-1 here, 0 below). If neither image reports a size, the
            // sizes stay unequal and the method returns false before the instance checks run.
            nCol0 = nRow0 = -1;

            pInstance0?.GetCurrentImage(m_listDrawingController[0])?.GetImageSize(ref nCol0, ref nRow0);

            int nCol1, nRow1;

            nCol1 = nRow1 = 0;


            pInstance1?.GetCurrentImage(m_listDrawingController[1])?.GetImageSize(ref nCol1, ref nRow1);

            if (nCol0 == nCol1 && nRow0 == nRow1 && pInstance0.IsSigned() == pInstance1.IsSigned()
               &&  pInstance0.GetBitsAllocated() == pInstance1.GetBitsAllocated() && pInstance0.GetBitsStored() == pInstance1.GetBitsStored())
            {
                return true;
            }

            return false;
        }

    }
}
