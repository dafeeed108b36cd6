// Stand-in for the Novel host platform's UI library: the activity's command panel, a button a command.
using System.Windows.Controls;

namespace NovelUILib
{
    public class CustomPanelCommand
    {
        public string CommandID { get; set; }

        public string CommandType { get; set; }

        public string DisplayText { get; set; }

        public string IconFile { get; set; }

        public object Additional { get; set; }
    }

    public class NovelCustomControlPanel : StackPanel
    {
        public NovelCustomControlPanel(NovelGeneralActivity.NovelGeneralActivity pActivity, CustomPanelCommand[] pCommands)
        {
            foreach (CustomPanelCommand pCommand in pCommands)
            {
                Button pButton = new Button { Content = pCommand.DisplayText };
                // A click hands the command to the activity, then resumes it so that its waiting step looks again.
                pButton.Click += (sender, e) =>
                {
                    pActivity.OnCustomPanelCommand(pCommand.CommandID, pCommand.Additional);
                    pActivity.Resume();
                };
                Children.Add(pButton);
            }
        }
    }
}
