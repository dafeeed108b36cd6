// Stand-in for the Novel host platform's activity base class, written from what the plug-in calls.
using System.Collections.Generic;
using System.Threading;
using NovelProtocolInterface;

namespace NovelGeneralActivity
{
    public class ActivityProcessingStep
    {
        public ActivityProcessingStep(string strStepName)
        {
        }
    }

    public abstract class NovelGeneralActivity : INovelActivity
    {
        protected NovelUILib.CustomPanelCommand[] _CustomPanelCommands;
        protected List<ActivityProcessingStep> _activityProcessingStep = new List<ActivityProcessingStep>();
        protected int _currentProcessingStepIndex;
        // Held as object: the panel is a WPF control.
        protected object _ActivityPanel;
        protected INovelActivityDisplayWidget _ActivityDisplayWidget;
        AutoResetEvent m_pResumeEvent = new AutoResetEvent(false);

        public abstract string ActivityName { get; }

        public string ActivityDisplayName { get; set; }

        public NovelUILib.CustomPanelCommand[] CustomPanelCommands
        {
            get { return _CustomPanelCommands; }
        }

        public object ActivityPanel
        {
            get { return _ActivityPanel; }
        }

        public INovelActivityDisplayWidget ActivityDisplayWidget
        {
            get { return _ActivityDisplayWidget; }
        }

        public List<object> Inputers { get; } = new List<object>();

        public List<object> Outputers { get; } = new List<object>();

        public INovelActivityNotify ActivityNotify { get; set; }

        public virtual int Init()
        {
            return 0;
        }

        protected virtual int DataProcessingStep()
        {
            return 0;
        }

        // Called by the host on a worker thread: runs each processing step once, in order.
        public void RunProcessingSteps()
        {
            for (_currentProcessingStepIndex = 0; _currentProcessingStepIndex < _activityProcessingStep.Count; ++_currentProcessingStepIndex)
            {
                DataProcessingStep();
            }
        }

        // Blocks the worker thread until the activity is resumed.
        protected void Suspend()
        {
            m_pResumeEvent.WaitOne();
        }

        public void Resume()
        {
            m_pResumeEvent.Set();
        }

        public virtual int OnCustomPanelCommand(string strCommandID, object value)
        {
            return 0;
        }
    }
}
