// Does the Novel host's part: loads the plug-in, connects its activity, shows it and runs its steps.
using System;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using NovelGeneralFactoryNS;
using NovelImageObjectNS;
using NovelProtocolInterface;

namespace ParathyroidSubtractionDataSelectorExample
{
    /// <summary>
    /// Answers the activity's exit check: it reports false until the window's Closing handler sets
    /// bClosing, and true from then on.
    /// </summary>
    class ExitNotify : INovelActivityNotify
    {
        public bool bClosing;

        public bool CheckExitEvent(INovelActivity pActivity)
        {
            return bClosing;
        }
    }

    class Program
    {
        [STAThread]
        static void Main()
        {
            NovelGeneralFactory.Instance().AddCreator(new DllMain().CreateGFCreator());
            NovelGeneralActivity.NovelGeneralActivity pActivity = (NovelGeneralActivity.NovelGeneralActivity)NovelGeneralFactory.Instance().CreateObject("ParathyroidSubtractionDataSelectorActivity");

            // The output pipes are kept in pOutputs so that the worker can read what the activity
            // flowed into them after its steps have run.
            NovelActivityDataPipe[] pOutputs = { new NovelActivityDataPipe(), new NovelActivityDataPipe() };
            pActivity.Inputers.Add(new NovelActivityDataPipe());
            pActivity.Outputers.AddRange(pOutputs);
            ExitNotify pNotify = new ExitNotify();
            pActivity.ActivityNotify = pNotify;

            // Init runs only after the pipes and the notify object are attached, and any nonzero
            // result ends Main before a window is made.
            if (pActivity.Init() != 0)
                return;

            // The panel is docked left, and the display widget, added last, fills the rest because
            // a DockPanel's last child fills by default.
            DockPanel pDock = new DockPanel();
            UIElement pPanel = (UIElement)pActivity.ActivityPanel;
            DockPanel.SetDock(pPanel, Dock.Left);
            pDock.Children.Add(pPanel);
            pDock.Children.Add((UIElement)pActivity.ActivityDisplayWidget);
            Window pWindow = new Window { Title = pActivity.ActivityDisplayName, Width = 900, Height = 500, Content = pDock };
            pActivity.ActivityDisplayWidget.Show(true);

            // The steps run on their own thread, so a step that waits blocks only this thread and
            // not the window's message loop.
            Thread pWorker = new Thread(() =>
            {
                pActivity.RunProcessingSteps();
                // The report is skipped when the steps ended because the window is closing.
                if (pNotify.bClosing)
                    return;

                StringBuilder strReport = new StringBuilder();
                for (int i = 0; i < pOutputs.Length; ++i)
                {
                    // Each source's DataBody is read as a NovelInstance, giving a line such as
                    // "Output 1: name 512 x 512" for a 512-column, 512-row image.
                    foreach (NovelActivityDataSource pDataSource in pOutputs[i].DataSources)
                    {
                        int nCol = 0, nRow = 0;
                        ((NovelInstance)pDataSource.DataBody).GetCurrentImage(null).GetImageSize(ref nCol, ref nRow);
                        strReport.AppendLine("Output " + i + ": " + pDataSource.Name + " " + nCol + " x " + nRow);
                    }
                }
                // The message box must be shown on the window's thread, so it is posted to its
                // dispatcher rather than called here.
                pWindow.Dispatcher.BeginInvoke(new Action(() => MessageBox.Show(pWindow, strReport.ToString())));
            });
            // As a background thread, it does not keep the process alive after the window has
            // closed.
            pWorker.IsBackground = true;

            // The flag is set before Resume, so a step that wakes from its wait and checks for
            // exit already sees true.
            pWindow.Closing += (sender, e) =>
            {
                pNotify.bClosing = true;
                pActivity.Resume();
            };
            // The worker starts before Run, but anything it posts to the dispatcher waits until
            // Run's message loop is going.
            pWorker.Start();
            // Run shows the window and blocks Main until the window is closed.
            new Application().Run(pWindow);
        }
    }
}
