/*
 * Wraps one sync list item's action in a Task that reports its start, result and errors through
 * events. GetTask hands the Task entryPoint, OnAbort and OnEnd, and subscribes OnError for
 * logging. entryPoint raises the start event, then runs ExecuteSyncAction and keeps its result and
 * error list in fields. OnEnd reads those fields for the complete event and then ends the
 * dispatcher's non-abort sections.
 */
using System;
using TalleMex.Media.Exceptions;
using TalleMex.Util;

namespace TalleMex.Engine
{
    public class ConvertTask
    {
        private MegaMultiMaps.SyncListItem m_syncListItem;
        private bool m_isItem;
        public delegate void onExecuteSyncActionCompleteDelegate(MegaMultiMaps.SyncListItem syncItem, bool isItem, bool res, ExceptionList errorList);
        public delegate void onExecuteSyncActionStartDelegate(MegaMultiMaps.SyncListItem syncItem, bool isItem, ExceptionList errorList);
        public event onExecuteSyncActionCompleteDelegate onExecuteSyncActionComplete;
        public event onExecuteSyncActionStartDelegate onExecuteSyncActionStart;
        private bool m_result = false;
        /// <summary>
        /// Starts null and is passed by ref to ExecuteSyncAction, so OnEnd reports whatever list
        /// that call left here.
        /// </summary>
        private ExceptionList m_errorList = null;

        public ConvertTask(MegaMultiMaps.SyncListItem syncListItem, bool isItem, onExecuteSyncActionCompleteDelegate onExecuteSyncActionCompleteD)
        {
            m_syncListItem = syncListItem;
            m_isItem = isItem;
            this.onExecuteSyncActionComplete += onExecuteSyncActionCompleteD;
        }
        public ConvertTask(MegaMultiMaps.SyncListItem syncListItem, bool isItem, onExecuteSyncActionCompleteDelegate onExecuteSyncActionCompleteD, onExecuteSyncActionStartDelegate onExecuteSyncActionStartD)
        {
            m_syncListItem = syncListItem;
            m_isItem = isItem;
            this.onExecuteSyncActionComplete += onExecuteSyncActionCompleteD;
            this.onExecuteSyncActionStart += onExecuteSyncActionStartD;
        }

        public Task GetTask()
        {
            // Every call builds a new Task, and each one gets its own OnError subscription.
            Task syncTask = new Task(entryPoint, OnAbort, OnEnd);
            syncTask.onError += OnError;
            return syncTask;
        }

        private void OnAbort()
        {
        }

        private void OnEnd()
        {
            if (onExecuteSyncActionComplete != null)
            {
                // m_result keeps its false default unless ExecuteSyncAction returned, for example
                // when it threw.
                onExecuteSyncActionComplete(m_syncListItem, m_isItem, m_result, m_errorList);
            }

            // end the section:  unlock all that started together
            ThreadDispatcher.getInstance().EndNonAbortSection();
            // Runs after the complete event, so its handlers see the item before any section is
            // released.
            ThreadDispatcher.getInstance().EndAllNonAbortSection();
        }

        private void OnError(Exception err)
        {
            Logger.Write("Exception occurs when executing sync action. \"{0}\"\n{1}", Logger.LogStyle.Red, err, err.StackTrace);
        }

        private void entryPoint()
        {
            if (onExecuteSyncActionStart != null)
            {
                // On a fresh task the start handlers receive a null error list, because the action
                // has not run yet.
                onExecuteSyncActionStart(m_syncListItem, m_isItem, m_errorList);
            }
            m_result = m_syncListItem.ExecuteSyncAction(ref m_errorList);
        }
    }
}
