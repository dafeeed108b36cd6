/*
 * Lets the user pick two DICOM files and passes them on as a pair once they are compatible. Each
 * panel button opens a file dialog, and openDicomFile stores the file's first instance in slot 0
 * or 1 of m_listInstance, then asks the DataSelector widget to show it. Step 0 of
 * DataProcessingStep loops until both slots are filled and the widget's isDataSrcsValid agrees. It
 * then sends slot 0 to Outputers[0] and slot 1 to Outputers[1]. The command handler, the widget
 * and the processing step all share the slot array.
 */
using System;
using System.Collections.Generic;
using NovelGeneralActivity;
using Microsoft.Win32;
using NovelImageObjectNS;
using NovelProtocolInterface;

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
     /// Names shared by the activity and its widget: the one processing step, and the update code
     /// that UpdatePanel matches.
     /// </summary>
     public class DataSelectorActivityDefine
    {
        public const string StepName1 = "Step_OpenImage";

        public const string UpdateImage = "Update_Image";
    }

    public class ParathyroidSubtractionDataSelectorActivity : NovelGeneralActivity.NovelGeneralActivity
    {
        public override string ActivityName
        {
            get
            {
                return "ParathyroidSubtractionDataSelectorActivity";
            }
        }

        /// <summary>
        /// Two slots, one per source file; indexes 0 and 1 match the two buttons, the two panels
        /// and the two outputers.
        /// </summary>
        NovelInstance[] m_listInstance = new NovelInstance[2];
        public NovelInstance[] ListInstance
        {
            get { return m_listInstance; }
            // Assignments are discarded, so readers always get this same array; openDicomFile
            // still writes its elements.
            set { return; }
        }

        public ParathyroidSubtractionDataSelectorActivity()
        {
            // Two grid buttons whose CommandIDs are the cases handled in OnCustomPanelCommand.
            _CustomPanelCommands = new NovelUILib.CustomPanelCommand[]
            {
                new NovelUILib.CustomPanelCommand()
                {
                    CommandID = DataSelectorCommandDefine.Command_Open1stDicomFile,
                    CommandType = "GridButton",
                    DisplayText = "Open1stDS",
                    IconFile = "",
                    Additional = null,
                },
                new NovelUILib.CustomPanelCommand()
                {
                    CommandID = DataSelectorCommandDefine.Command_Open2ndDicomFile,
                    CommandType = "GridButton",
                    DisplayText = "Open2ndDS",
                    IconFile = "",
                    Additional = null,
                }
            };

            ActivityDisplayName = "甲状腺数据选择";

            // Added as step 0, the index that DataProcessingStep handles.
            _activityProcessingStep.Add(new ActivityProcessingStep(DataSelectorActivityDefine.StepName1));
        }

        /// <summary>
        /// Builds the panel and widget only when base.Init returns 0. It sets the widget's Activity
        /// so that UpdatePanel can read ListInstance back from this object. It then pushes a data
        /// source named Test into the first inputer. The base result is returned unchanged.
        /// </summary>
        public override int Init()
        {
            int nResult = base.Init();

            if (nResult == 0)
            {
                _ActivityPanel = new NovelUILib.NovelCustomControlPanel(this, CustomPanelCommands);
                _ActivityDisplayWidget = new DataSelector();
                _ActivityDisplayWidget.Activity = this;


                NovelProtocolInterface.NovelActivityDataSource dataSrcTest = new NovelActivityDataSource("Test", new NovelDataSourceType());

                ((INovelActivityDataPipesInterface)Inputers[0]).DataFlow(dataSrcTest);

            }

            return nResult;
        }

        protected override int DataProcessingStep()
        {
            switch (_currentProcessingStepIndex)
            {
                case 0:
                {
                    // Each pass checks both slots and the widget. A successful check sends both
                    // instances and ends the loop. Otherwise Suspend is called and the exit event
                    // is checked, so the loop can end without any output.
                    while (true)
                    {
                        DataSelector pSelector = _ActivityDisplayWidget as DataSelector;
                        if (m_listInstance[0] != null && m_listInstance[1] != null && pSelector != null && pSelector.isDataSrcsValid())
                        {
                            NovelActivityDataSource dataSrcOut0 = new NovelActivityDataSource("Image", new NovelDataSourceType());

                            dataSrcOut0.DataBody = m_listInstance[0];

                            NovelActivityDataSource dataSrcOut1 = new NovelActivityDataSource("Image", new NovelDataSourceType());

                            dataSrcOut1.DataBody = m_listInstance[1];

                            // 把数据发给输出
                            ((INovelActivityDataPipesInterface)Outputers[0]).DataFlow(dataSrcOut0);
                            ((INovelActivityDataPipesInterface)Outputers[1]).DataFlow(dataSrcOut1);

                            break;
                        }

                        Suspend();

                        if (ActivityNotify != null && ActivityNotify.CheckExitEvent(this))
                        {
                            break;
                        }
                    }
                }
                break;
                default:
                    break;
            } 
            return 0;
        }

        /// <summary>
        /// Loads strFile and stores its first instance in slot nSrcIdx when the instance's
        /// grandparent container is a NovelStudy, then refreshes the widget. Returns false only for
        /// an index outside 0..1. A file that yields no usable instance still returns true and
        /// leaves the slot and panel unchanged.
        /// </summary>
        private bool openDicomFile(string strFile, int nSrcIdx)
        {
            if (nSrcIdx > 1 || nSrcIdx < 0)
                return false;

            bool bUpdate = false;

            List<NovelInstance> listInstance = new List<NovelInstance>();
            NovelStudyTree.Instance().OpenDicomFile(strFile, ref listInstance);

            if(listInstance.Count > 0)
            {
                NovelInstance pInstance = listInstance[0];
                NovelStudy pStudy = pInstance.ParentImageContainer.ParentImageContainer as NovelStudy;

                if (pStudy != null)
                {
                    m_listInstance[nSrcIdx] = pInstance;
                    bUpdate = true;
                }
            }

            if (_ActivityDisplayWidget != null && bUpdate)
                _ActivityDisplayWidget.UpdatePanel(DataSelectorActivityDefine.UpdateImage);

            return true;
        }

        public override int OnCustomPanelCommand(string strCommandID, object value)
        {
            switch(strCommandID)
            {
                case DataSelectorCommandDefine.Command_Open1stDicomFile:
                {
                    Microsoft.Win32.OpenFileDialog pOpenFileDlg = new Microsoft.Win32.OpenFileDialog();
                    pOpenFileDlg.Multiselect = false;
                    // ShowDialog returns a nullable bool, so a cancelled or closed dialog (false
                    // or null) loads nothing.
                    if(pOpenFileDlg.ShowDialog() == true)     
                    {
                        openDicomFile(pOpenFileDlg.FileName, 0);
                    }
                    break;
                }
                case DataSelectorCommandDefine.Command_Open2ndDicomFile:
                {
                    Microsoft.Win32.OpenFileDialog pOpenFileDlg = new Microsoft.Win32.OpenFileDialog();
                    pOpenFileDlg.Multiselect = false;
                    if(pOpenFileDlg.ShowDialog() == true)     
                    {
                        openDicomFile(pOpenFileDlg.FileName, 1);
                    }
                    break;
                }
                    
            }
            // Unknown command IDs are ignored; the result is 0 in every case.
            return 0;
        }
    }
}
