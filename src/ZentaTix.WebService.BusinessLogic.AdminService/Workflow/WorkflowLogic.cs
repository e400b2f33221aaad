/*
 * Saves and loads a graphical workflow design held in a DataSet of related tables. Each database
 * operation is prepared on its own data-access object, and the objects are gathered into a
 * collection that is executed in one call. Saving handles the workflow row first, then states,
 * then transitions, then the per-state and per-transition field settings. Along the way,
 * client-side state and transition IDs are swapped for generated ones through two instance
 * hashtables, so later rows can follow the renumbering. Loading queues selects for every related
 * table and then relabels user names in the result, while the copy methods only append
 * template-to-project copy operations to a list the caller supplies. Instance fields carry the
 * current project, workflow and transition IDs between the helper methods, so an instance keeps
 * state from one call to the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.User.Access;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow
{
    /// <summary>
    /// The save and load methods write the shared ID fields that every helper reads, so calls on
    /// one instance must not run concurrently or interleave.
    /// </summary>
    public class WorkflowLogic : BaseLogic
    {
        /// <summary>
        /// Project of the workflow being saved or loaded; every helper that stamps rows or deletes
        /// by key reads it. On save it comes from the workflow row's ProjectID, or from the
        /// Original version when that row is deleted.
        /// </summary>
        private int m_ProjectID;
        /// <summary>
        /// Workflow being saved or loaded. IDGenerator supplies it for a new workflow; otherwise it
        /// is read from the row. It is stamped onto every state, transition and point row queued
        /// for insert.
        /// </summary>
        private int m_WorkflowID;
        /// <summary>
        /// Last transition ID handled. AddWorkflowtransition sets it to the newly generated ID and
        /// UpdateWorkflowTransition to the row's own ID. UpdateTransitionPoint reads it to stamp
        /// point rows, so it must be set before that call.
        /// </summary>
        private int m_TransitionID;
        /// <summary>
        /// Maps a state's client-side ID (a boxed int key) to the ID generated for it in
        /// AddWorkflowState, and is used to renumber state references in field-setting and
        /// transition rows. Nothing in this class clears it, so entries stay for the life of the
        /// instance.
        /// </summary>
        private Hashtable m_StateIDHashTab = new Hashtable();
        /// <summary>
        /// Same kind of mapping for transitions. AddWorkflowtransition fills it and
        /// InsertDeleteTransitionFieldsProperty reads it, so transitions must be added before their
        /// field settings are processed.
        /// </summary>
        private Hashtable m_TransIDHashTab = new Hashtable();
        /// <summary>
        /// Save the workflow information
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool SaveWorkflowDesign(DataSet ds, out int flowID)
        {
            // Returns false without queuing anything when the Workflow table is missing or has
            // other than exactly one row; in those cases flowID is whatever m_WorkflowID held
            // before. Otherwise every operation is prepared first and then run together by the
            // single ExecuteNonQuery call at the end, and an exception there gives false.
            if (ds.Tables.Contains("Workflow"))
            {
                // Gathers the prepared access objects in the order they are added; the
                // ExecuteNonQuery call near the end runs them together.
                BaseAccessCollection accessCollection = new BaseAccessCollection();
                // One DBAccess instance is shared by every access object prepared in this save.
                DBAccess db = DBAccess.CreateInstance();

                WorkflowAccess workflowAccess = new WorkflowAccess();

                if (ds.Tables["Workflow"].Rows.Count == 1)
                {
                    DataRow dr = ds.Tables["Workflow"].Rows[0];

                    // A deleted row's current values can't be read, so the project ID and the
                    // graphic settings are only taken when the workflow row is not deleted.
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        //Get the Project ID for ProjectTable
                        if (dr["ProjectID"] != DBNull.Value)
                        {
                            // If ProjectID is DBNull, m_ProjectID keeps its earlier value, which
                            // is 0 on a fresh instance.
                            m_ProjectID = (int)dr["ProjectID"];
                        }

                        //In order to avoid replication insert or delete at on time
                        //之所以在这里插入是要保证插入顺序 不至于打乱
                        InsertUpdateGraphicSetting(accessCollection, db, ds);
                    }

                    // Added creates the workflow and all its children. Deleted removes the
                    // workflow and its child tables by project and workflow key. Any other state,
                    // such as Modified or Unchanged, updates the workflow row and then reconciles
                    // the child rows by their own row states.
                    switch (ds.Tables["Workflow"].Rows[0].RowState)
                    {
                        case DataRowState.Added:
                            // Example: for a new row GetID returns, say, 12. The value is written
                            // into the row before AddRecord and kept in m_WorkflowID, so every
                            // child row queued afterwards gets workflowID 12.
                            m_WorkflowID = IDGenerator.GetID("Workflow");
                            dr["WorkflowID"] = m_WorkflowID;
                            // Renames the workflow when the project already has one with the same
                            // name, e.g. "Flow" becomes "Flow2".
                            dr["WorkFlowName"] = GetWorkFlowName(m_ProjectID, dr["WorkFlowName"].ToString());

                            // The workflow insert is queued after the graphic settings and before
                            // any state, so the rows that refer to this workflow come later in the
                            // collection.
                            workflowAccess.AddRecord(db, dr);
                            accessCollection.Add(workflowAccess);

                            // States must go first: AddWorkflowState fills m_StateIDHashTab, which
                            // AddWorkflowtransition needs to renumber CurrentStateID and
                            // NextStateID.
                            AddWorkflowState(accessCollection, db, ds);
                            AddWorkflowtransition(accessCollection, db, ds);

                            break;
                        case DataRowState.Deleted:
                            // Reading a deleted row's current values throws, so both keys come
                            // from the Original version.
                            m_WorkflowID = (int)dr["workflowID", DataRowVersion.Original];
                            m_ProjectID = (int)dr["ProjectID", DataRowVersion.Original];
                            // These deletes are by project and workflow key, one per table, rather
                            // than row by row; the states and transitions held in the dataset are
                            // not inspected.
                            workflowAccess.DeleteRecord(db, m_ProjectID, m_WorkflowID);
                            accessCollection.Add(workflowAccess);

                            //Delete states
                            WorkflowStateGraphicSettingsAccess oWorkflowStateGraphicSettingsAccess
                                = new WorkflowStateGraphicSettingsAccess();
                            oWorkflowStateGraphicSettingsAccess.DeleteRecord(db, m_ProjectID, m_WorkflowID);
                            accessCollection.Add(oWorkflowStateGraphicSettingsAccess);

                            WorkflowStateTypesAccess oWorkflowStateTypesAccess = new WorkflowStateTypesAccess();
                            oWorkflowStateTypesAccess.DeleteRecord(db, m_ProjectID, m_WorkflowID);
                            accessCollection.Add(oWorkflowStateTypesAccess);

                            //Delete transitions
                            WorkflowTransitionGraphicSettingsAccess oWorkflowTransitionGraphicSettingsAccess
                                = new WorkflowTransitionGraphicSettingsAccess();
                            oWorkflowTransitionGraphicSettingsAccess.DeleteRecord(db, m_ProjectID, m_WorkflowID);
                            accessCollection.Add(oWorkflowTransitionGraphicSettingsAccess);

                            WorkflowTransitionTypesAccess oWorkflowTransitionTypesAccess
                                = new WorkflowTransitionTypesAccess();
                            oWorkflowTransitionTypesAccess.DeleteRecord(db, m_ProjectID, m_WorkflowID);
                            accessCollection.Add(oWorkflowTransitionTypesAccess);

                            WorkflowTransitionPointsAccess oWorkflowTransitionPointsAccess
                                = new WorkflowTransitionPointsAccess();
                            oWorkflowTransitionPointsAccess.DeleteRecord(db, m_ProjectID, m_WorkflowID);
                            accessCollection.Add(oWorkflowTransitionPointsAccess);

                            break;
                        default:
                            // A row that is neither Added nor Deleted keeps readable current
                            // values, so the ID is read directly.
                            m_WorkflowID = (int)dr["workflowID"];
                            workflowAccess.UpdateRecord(db, dr);
                            accessCollection.Add(workflowAccess);

                            // Order within each group is add, update, delete, and states come
                            // before transitions, because transition inserts need the state map
                            // that state adds build.
                            AddWorkflowState(accessCollection, db, ds);
                            UpdateWorkflowState(accessCollection, db, ds);
                            DeleteWorkflowState(accessCollection, db, ds);

                            AddWorkflowtransition(accessCollection, db, ds);
                            UpdateWorkflowTransition(accessCollection, db, ds);
                            DeleteWorkflowTransition(accessCollection, db, ds);

                            break;
                    }
                    // flowID is set before execution, so a failed execution still reports the ID,
                    // including one generated for a new workflow.
                    flowID = m_WorkflowID;
                    try
                    {
                        // Any exception from execution is caught and turned into false; the
                        // exception itself is not passed on to the caller.
                        accessCollection.ExecuteNonQuery();
                        return true;
                    }
                    catch (Exception e)
                    {
                        return false;
                    }
                }
                else
                    flowID = m_WorkflowID;
                return false;
            }
            else
                flowID = m_WorkflowID;
            return false;
        }

        /// <summary>
        /// Queues an insert or update for the single WorkflowGraphicSettings row; nothing is queued
        /// when the table is missing or has other than one row. Any row state other than Added goes
        /// to UpdateRecord.
        /// </summary>
        private void InsertUpdateGraphicSetting(BaseAccessCollection collection, DBAccess db, DataSet ds)
        {
            if (ds.Tables.Contains("WorkflowGraphicSettings"))
            {
                if (ds.Tables["WorkflowGraphicSettings"].Rows.Count == 1)
                {
                    WorkflowGraphicSettingsAccess accessGph = new WorkflowGraphicSettingsAccess();
                    DataRow dr = ds.Tables["WorkflowGraphicSettings"].Rows[0];
                    if (dr.RowState == DataRowState.Added)
                    {
                        //Syn the ID for Project and old Project
                        dr["ProjectID"] = m_ProjectID;
                        // Added rows take m_ProjectID, so SaveWorkflowDesign must set the field
                        // before calling this method.
                        accessGph.AddRecord(db, dr);
                    }
                    else
                    {
                        accessGph.UpdateRecord(db, dr);
                    }

                    collection.Add(accessGph);
                }
            }
        }

        /// <summary>
        /// Add State to database table
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="db"></param>
        /// <param name="ds"></param>
        private void AddWorkflowState(BaseAccessCollection collection, DBAccess db, DataSet ds)
        {
            // For each added state row, this generates a real ID, redirects branch references from
            // the old ID, records the mapping, and queues inserts for the state and its type rows.
            // The field-setting rows are handled afterwards even when no state was added, as long
            // as the state table exists.
            if (ds.Tables.Contains("WorkflowStateGraphicSettings"))
            {
                // GetChanges returns a copy of the added rows. Edits to dr below change only the
                // copy that is passed to AddRecord; the dataset's own state rows keep their client
                // IDs.
                DataTable dt = ds.Tables["WorkflowStateGraphicSettings"].GetChanges(DataRowState.Added);

                // null means the table has no added rows.
                if (dt != null)//Added is true
                {
                    int stateID = 0;
                    int currentStateID = 0;

                    foreach (DataRow dr in dt.Rows)
                    {
                        // The client-side ID is kept because the type rows and the map still need
                        // it after the copy is renumbered.
                        stateID = (int)dr["stateID"];//Get current state id
                        dr["projectID"] = m_ProjectID;
                        dr["workflowID"] = m_WorkflowID;
                        currentStateID = IDGenerator.GetID("WorkflowStateGraphicSettings");//Generate the id
                        //Change the begin state id and end state id in WorkflowStateTypes
                        foreach (DataRow dr1 in ds.Tables["WorkflowStateTypes"].Rows)
                        {
                            if ((int)dr1["stateType"] == (int)StateTypes.BranchState && (int)dr1["beginStateID"] == stateID)
                            {
                                dr1["beginStateID"] = currentStateID;
                            }
                            if ((int)dr1["stateType"] == (int)StateTypes.BranchState && (int)dr1["endStateID"] == stateID)
                            {
                                dr1["endStateID"] = currentStateID;
                            }
                        }

                        // The copy now carries the generated ID, which is what AddRecord inserts.
                        dr["stateID"] = currentStateID;

                        // Keyed by client ID with the generated ID as value.
                        // InsertDeleteStateFieldsProperty and AddWorkflowtransition read it to
                        // follow the renumbering.
                        m_StateIDHashTab[stateID] = currentStateID;

                        WorkflowStateGraphicSettingsAccess oItem = new WorkflowStateGraphicSettingsAccess();
                        oItem.AddRecord(db, dr);
                        collection.Add(oItem);

                        //Add new workflow states
                        if (ds.Tables.Contains("WorkflowStateTypes"))
                        {
                            // Type rows are found in the dataset's own table by the old ID and
                            // renumbered in place, so from here on they hold the new ID.
                            DataRow[] drsTypes = ds.Tables["WorkflowStateTypes"].Select("stateID =" + stateID);
                            for (int i = 0; i < drsTypes.Length; i++)
                            {
                                DataRow drState = drsTypes[i];
                                drState["projectID"] = m_ProjectID;
                                drState["workflowID"] = m_WorkflowID;
                                drState["stateID"] = currentStateID;
                                WorkflowStateTypesAccess oItemState = new WorkflowStateTypesAccess();
                                oItemState.AddRecord(db, drState);
                                collection.Add(oItemState);
                            }
                        }
                    }
                }

                // Runs once per call, after all added states are mapped, so added field-setting
                // rows can be renumbered against the complete map.
                InsertDeleteStateFieldsProperty(collection, db, ds);
            }
        }

        /// <summary>
        /// Update State to database table
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="db"></param>
        /// <param name="ds"></param>
        private void UpdateWorkflowState(BaseAccessCollection collection, DBAccess db, DataSet ds)
        {
            // Walks every state row, including added and deleted ones. A modified state row gets
            // an update, and separately the first type row with the same stateID gets an update if
            // that type row is itself modified.
            if (ds.Tables.Contains("WorkflowStateGraphicSettings"))
            {
                foreach (DataRow dr in ds.Tables["WorkflowStateGraphicSettings"].Rows)
                {
                    int stateID = 0;
                    try
                    {
                        // Reading a deleted row's current value throws, so the catch falls back to
                        // the Original version.
                        stateID = (int)dr["stateID"];
                    }
                    catch
                    {
                        stateID = (int)dr["stateID", DataRowVersion.Original];
                    }

                    if (dr.RowState == DataRowState.Modified)
                    {
                        WorkflowStateGraphicSettingsAccess oItem = new WorkflowStateGraphicSettingsAccess();
                        oItem.UpdateRecord(db, dr);
                        collection.Add(oItem);
                    }

                    if (ds.Tables.Contains("WorkflowStateTypes"))
                    {
                        // Only the first matching type row is considered; further rows with the
                        // same stateID are not updated here.
                        DataRow[] drsTypes = ds.Tables["WorkflowStateTypes"].Select("stateID =" + stateID);
                        if (drsTypes.Length > 0)
                        {
                            DataRow drState = drsTypes[0];
                            // Type rows still in the Added state were already queued by
                            // AddWorkflowState and are not queued again.
                            if (drState.RowState == DataRowState.Modified)
                            {
                                WorkflowStateTypesAccess oItemState = new WorkflowStateTypesAccess();
                                oItemState.UpdateRecord(db, drState);
                                collection.Add(oItemState);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delete State With Transitions
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="db"></param>
        /// <param name="ds"></param>
        private void DeleteWorkflowState(BaseAccessCollection collection, DBAccess db, DataSet ds)
        {
            // For each deleted state row, this queues deletion of the state, of each type row that
            // still matches its ID, and of its entries in the four field-setting tables.
            if (ds.Tables.Contains("WorkflowStateGraphicSettings"))
            {
                // GetChanges(Deleted) returns copies that are still marked deleted, so the ID must
                // be read from the Original version.
                DataTable dt = ds.Tables["WorkflowStateGraphicSettings"].GetChanges(DataRowState.Deleted);

                if (dt != null)
                {
                    int stateID = 0;
                    foreach (DataRow dr in dt.Rows)
                    {
                        stateID = (int)dr["stateID", DataRowVersion.Original];

                        WorkflowStateGraphicSettingsAccess oItem = new WorkflowStateGraphicSettingsAccess();
                        // The delete works from the deleted row copy rather than from a key,
                        // unlike the field-setting deletes that follow.
                        oItem.DeleteRecord(db, dr);
                        collection.Add(oItem);

                        //Delete workflow states by stateID
                        if (ds.Tables.Contains("WorkflowStateTypes"))
                        {
                            DataRow[] drsTypes = ds.Tables["WorkflowStateTypes"].Select("stateID =" + stateID);
                            for (int i = 0; i < drsTypes.Length; i++)
                            {
                                DataRow drState = drsTypes[i];
                                WorkflowStateTypesAccess oItemState = new WorkflowStateTypesAccess();
                                oItemState.DeleteRecord(db, drState);
                                collection.Add(oItemState);
                            }
                        }

                        // Removes the state's field settings by project, workflow and state key,
                        // whatever rows the dataset holds for them.
                        DeleteStateFieldsProperty(collection, db, stateID);
                    }
                }
            }
        }

        /// <summary>
        /// Insert State Fields Property
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="db"></param>
        /// <param name="ds"></param>
        private void InsertDeleteStateFieldsProperty(BaseAccessCollection collection, DBAccess db, DataSet ds)
        {
            //Set State Fields Invisible
            if (ds.Tables.Contains("StateFieldsInvisible"))
            {
                // DataTable.Rows still contains deleted rows until changes are accepted, so one
                // pass sees both kinds. Added rows are inserted and Deleted rows removed, while
                // Modified and Unchanged rows are ignored. The same pattern repeats for the
                // mandatory, read-only and possible-owner tables below.
                foreach (DataRow dr in ds.Tables["StateFieldsInvisible"].Rows)
                {
                    BaseAccess accessStateFields = new StateFieldsInvisibleAccess();
                    if (dr.RowState == DataRowState.Added)
                    {
                        // An added setting may belong to a state created in this save, and its
                        // client ID is then swapped for the generated one. Rows for states that
                        // already existed are not in the map and keep their ID.
                        if (m_StateIDHashTab.Contains(dr["stateid"]))
                        {
                            dr["stateid"] = m_StateIDHashTab[dr["stateid"]];
                        }
                        (accessStateFields as StateFieldsInvisibleAccess).AddRecord(db, dr);
                        collection.Add(accessStateFields);
                    }

                    // The stateid is not read for deleted rows, which matters because their
                    // current values would throw.
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        (accessStateFields as StateFieldsInvisibleAccess).DeleteRecord(db, dr);
                        collection.Add(accessStateFields);
                    }
                }
            }

            //Set State Fields Mandatory
            if (ds.Tables.Contains("StateFieldsMandatory"))
            {
                foreach (DataRow dr in ds.Tables["StateFieldsMandatory"].Rows)
                {
                    BaseAccess accessStateFields = new StateFieldsMandatoryAccess();
                    if (dr.RowState == DataRowState.Added)
                    {
                        // Same remapping as for invisible fields, so that mandatory settings of
                        // new states follow their generated IDs.
                        if (m_StateIDHashTab.Contains(dr["stateid"]))
                        {
                            dr["stateid"] = m_StateIDHashTab[dr["stateid"]];
                        }
                        (accessStateFields as StateFieldsMandatoryAccess).AddRecord(db, dr);
                        collection.Add(accessStateFields);
                    }

                    if (dr.RowState == DataRowState.Deleted)
                    {
                        (accessStateFields as StateFieldsMandatoryAccess).DeleteRecord(db, dr);
                        collection.Add(accessStateFields);
                    }
                }
            }

            //Set State Fields Read Only
            if (ds.Tables.Contains("StateFieldsReadonly"))
            {
                foreach (DataRow dr in ds.Tables["StateFieldsReadonly"].Rows)
                {
                    BaseAccess accessStateFields = new StateFieldsReadonlyAccess();
                    if (dr.RowState == DataRowState.Added)
                    {
                        if (m_StateIDHashTab.Contains(dr["stateid"]))
                        {
                            dr["stateid"] = m_StateIDHashTab[dr["stateid"]];
                        }
                        (accessStateFields as StateFieldsReadonlyAccess).AddRecord(db, dr);
                        collection.Add(accessStateFields);
                    }

                    if (dr.RowState == DataRowState.Deleted)
                    {
                        (accessStateFields as StateFieldsReadonlyAccess).DeleteRecord(db, dr);
                        collection.Add(accessStateFields);
                    }
                }
            }

            //Set State Fields Possible Owner
            if (ds.Tables.Contains("StatePossibleOwner"))
            {
                foreach (DataRow dr in ds.Tables["StatePossibleOwner"].Rows)
                {
                    BaseAccess accessStateFields = new StatePossibleOwnerAccess();
                    if (dr.RowState == DataRowState.Added)
                    {
                        if (m_StateIDHashTab.Contains(dr["stateid"]))
                        {
                            dr["stateid"] = m_StateIDHashTab[dr["stateid"]];
                        }
                        (accessStateFields as StatePossibleOwnerAccess).AddRecord(db, dr);
                        collection.Add(accessStateFields);
                    }

                    if (dr.RowState == DataRowState.Deleted)
                    {
                        (accessStateFields as StatePossibleOwnerAccess).DeleteRecord(db, dr);
                        collection.Add(accessStateFields);
                    }
                }
            }
        }

        /// <summary>
        /// Delete State Fields Property
        /// </summary>
        /// <param name="collection">collection</param>
        /// <param name="db">db</param>
        /// <param name="stateID">stateID</param>
        private void DeleteStateFieldsProperty(BaseAccessCollection collection, DBAccess db, int stateID)
        {
            // Queues one key-based delete per state settings table for the given state. It uses
            // m_ProjectID and m_WorkflowID, so those must already describe the workflow being
            // saved.
            BaseAccess accessStateFields = new StateFieldsInvisibleAccess();
            (accessStateFields as StateFieldsInvisibleAccess).DeleteRecord(db, m_ProjectID, m_WorkflowID, stateID);
            collection.Add(accessStateFields);

            accessStateFields = new StateFieldsMandatoryAccess();
            (accessStateFields as StateFieldsMandatoryAccess).DeleteRecord(db, m_ProjectID, m_WorkflowID, stateID);
            collection.Add(accessStateFields);

            accessStateFields = new StateFieldsReadonlyAccess();
            (accessStateFields as StateFieldsReadonlyAccess).DeleteRecord(db, m_ProjectID, m_WorkflowID, stateID);
            collection.Add(accessStateFields);

            accessStateFields = new StatePossibleOwnerAccess();
            (accessStateFields as StatePossibleOwnerAccess).DeleteRecord(db, m_ProjectID, m_WorkflowID, stateID);
            collection.Add(accessStateFields);
        }

        /// <summary>
        /// Add Transition to database table
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="db"></param>
        /// <param name="ds"></param>
        private void AddWorkflowtransition(BaseAccessCollection collection, DBAccess db, DataSet ds)
        {
            // For each added transition row, this generates an ID, records the mapping, queues the
            // transition insert, then renumbers and inserts its type rows and rebuilds its points.
            // The field-setting rows follow once, after the loop.
            if (ds.Tables.Contains("WorkflowTransitionGraphicSettings"))
            {
                DataTable dt = ds.Tables["WorkflowTransitionGraphicSettings"].GetChanges(DataRowState.Added);

                if (dt != null)//Added is true
                {
                    int transitionID = 0;

                    foreach (DataRow dr in dt.Rows)
                    {
                        // The client-side ID is kept to find the type and point rows that still
                        // refer to it after the copy is renumbered.
                        transitionID = (int)dr["transitionID"]; //Get current transitionID
                        dr["projectID"] = m_ProjectID;
                        dr["workflowID"] = m_WorkflowID;
                        // m_TransitionID holds the new ID for UpdateTransitionPoint, which is
                        // called below with the old one.
                        m_TransitionID = IDGenerator.GetID("WorkflowTransitionGraphicSettings"); //Generate the id
                        dr["transitionID"] = m_TransitionID;
                        m_TransIDHashTab[transitionID] = m_TransitionID;

                        WorkflowTransitionGraphicSettingsAccess oItemgpx = new WorkflowTransitionGraphicSettingsAccess();
                        oItemgpx.AddRecord(db, dr);
                        collection.Add(oItemgpx);

                        //Add new workflow Transition
                        if (ds.Tables.Contains("WorkflowTransitionTypes"))
                        {
                            // Matching type rows in the dataset's own table are renumbered in
                            // place, so afterwards they carry the generated transition ID.
                            DataRow[] drsTypes = ds.Tables["WorkflowTransitionTypes"].Select("transitionID =" + transitionID);
                            for (int i = 0; i < drsTypes.Length; i++)
                            {
                                DataRow drTransition = drsTypes[i];
                                drTransition["projectID"] = m_ProjectID;
                                drTransition["workflowID"] = m_WorkflowID;
                                drTransition["transitionID"] = m_TransitionID;
                                // Endpoints that refer to states added in this save are swapped
                                // for their generated IDs; states that already existed are not in
                                // the map. Example: CurrentStateID 5 mapped to 57 becomes 57,
                                // while NextStateID 8 of an existing state stays 8.
                                if (m_StateIDHashTab.Contains(drTransition["CurrentStateID"]))
                                {
                                    drTransition["CurrentStateID"] = m_StateIDHashTab[drTransition["CurrentStateID"]];
                                }
                                if (m_StateIDHashTab.Contains(drTransition["NextStateID"]))
                                {
                                    drTransition["NextStateID"] = m_StateIDHashTab[drTransition["NextStateID"]];
                                }
                                // The comparison uses the renumbered values. A type row leading
                                // back to its own state gets no insert, although the transition's
                                // graphic row is already queued and its points are still rebuilt
                                // below.
                                if ((int)drTransition["NextStateID"] == (int)drTransition["CurrentStateID"])
                                {
                                    //职员审批过程里的会签拒绝下一个节点是当前节点，不可保存
                                    continue;
                                }
                                WorkflowTransitionTypesAccess oItemTransition = new WorkflowTransitionTypesAccess();
                                oItemTransition.AddRecord(db, drTransition);
                                collection.Add(oItemTransition);
                            }
                        }
                        //Update the transition points
                        UpdateTransitionPoint(collection, db, ds, transitionID);
                    }
                }

                // Runs after every added transition is mapped, so added field-setting rows can be
                // renumbered against the complete map.
                InsertDeleteTransitionFieldsProperty(collection, db, ds);
            }
        }

        /// <summary>
        /// Update Transition to database table
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="db"></param>
        /// <param name="ds"></param>
        private void UpdateWorkflowTransition(BaseAccessCollection collection, DBAccess db, DataSet ds)
        {
            // Only Modified transition rows are processed. For each one, the graphic row, the
            // first type row with the same ID (whatever its row state) and the full set of points
            // are queued again.
            if (ds.Tables.Contains("WorkflowTransitionGraphicSettings"))
            {
                foreach (DataRow dr in ds.Tables["WorkflowTransitionGraphicSettings"].Rows)
                {
                    if (dr.RowState == DataRowState.Modified)
                    {
                        // Sets m_TransitionID so that UpdateTransitionPoint stamps the points with
                        // this same ID.
                        m_TransitionID = (int)dr["transitionID"];

                        WorkflowTransitionGraphicSettingsAccess oItem = new WorkflowTransitionGraphicSettingsAccess();
                        oItem.UpdateRecord(db, dr);
                        collection.Add(oItem);

                        //Update workflow transitions by transitionID
                        if (ds.Tables.Contains("WorkflowTransitionTypes"))
                        {
                            // Only the first match is updated, and unlike the state path its row
                            // state is not checked.
                            DataRow[] drsTypes = ds.Tables["WorkflowTransitionTypes"].Select("transitionID =" + m_TransitionID);
                            if (drsTypes.Length > 0)
                            {
                                DataRow drTransition = drsTypes[0];
                                WorkflowTransitionTypesAccess oItemTransition = new WorkflowTransitionTypesAccess();
                                oItemTransition.UpdateRecord(db, drTransition);
                                collection.Add(oItemTransition);
                            }
                        }

                        UpdateTransitionPoint(collection, db, ds, m_TransitionID);
                    }
                }
            }
        }

        /// <summary>
        /// Delete Transition with Statetran in database table
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="db"></param>
        /// <param name="ds"></param>
        private void DeleteWorkflowTransition(BaseAccessCollection collection, DBAccess db, DataSet ds)
        {
            // For each deleted transition, this queues deletes for the graphic row, each matching
            // type row, all its points, and its entries in the four transition field-setting
            // tables.
            if (ds.Tables.Contains("WorkflowTransitionGraphicSettings"))
            {
                DataTable dt = ds.Tables["WorkflowTransitionGraphicSettings"].GetChanges(DataRowState.Deleted);

                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The copies from GetChanges(Deleted) are still deleted, so the ID comes
                        // from the Original version.
                        m_TransitionID = (int)dr["transitionID", DataRowVersion.Original];

                        WorkflowTransitionGraphicSettingsAccess oItem = new WorkflowTransitionGraphicSettingsAccess();
                        oItem.DeleteRecord(db, dr);
                        collection.Add(oItem);

                        //Delete workflow transitions by transitionID
                        if (ds.Tables.Contains("WorkflowTransitionTypes"))
                        {
                            DataRow[] drsTypes = ds.Tables["WorkflowTransitionTypes"].Select("transitionID =" + m_TransitionID);
                            for (int i = 0; i < drsTypes.Length; i++)
                            {
                                DataRow drState = drsTypes[i];
                                WorkflowTransitionTypesAccess oItemState = new WorkflowTransitionTypesAccess();
                                oItemState.DeleteRecord(db, drState);
                                collection.Add(oItemState);
                            }
                        }

                        //Delete Transition Point
                        WorkflowTransitionPointsAccess accessTransitionPoint = new WorkflowTransitionPointsAccess();
                        // Points are removed by project, workflow and transition key rather than
                        // from dataset rows.
                        accessTransitionPoint.DeleteRecord(db, m_ProjectID, m_WorkflowID, m_TransitionID);
                        collection.Add(accessTransitionPoint);

                        DeleteTransitionFieldsProperty(collection, db, m_TransitionID);
                    }
                }
            }
        }

        /// <summary>
        /// Insert Transition Fields Property
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="db"></param>
        /// <param name="ds"></param>
        private void InsertDeleteTransitionFieldsProperty(BaseAccessCollection collection, DBAccess db, DataSet ds)
        {
            //Insert Transition Fields Invisible
            if (ds.Tables.Contains("TransitionFieldsInvisible"))
            {
                // Same single pass as for states over the four transition settings tables. Added
                // rows belonging to transitions created in this save get their generated
                // transitionid from m_TransIDHashTab, deleted rows are removed, and other row
                // states are ignored.
                foreach (DataRow dr in ds.Tables["TransitionFieldsInvisible"].Rows)
                {
                    BaseAccess accessTransitionFields = new TransitionFieldsInvisibleAccess();
                    if (dr.RowState == DataRowState.Added)
                    {
                        // Only added rows are remapped; the current value of a deleted row is
                        // never read.
                        if (m_TransIDHashTab.Contains(dr["transitionid"]))
                        {
                            dr["transitionid"] = m_TransIDHashTab[dr["transitionid"]];
                        }
                        (accessTransitionFields as TransitionFieldsInvisibleAccess).AddRecord(db, dr);
                        collection.Add(accessTransitionFields);
                    }

                    if (dr.RowState == DataRowState.Deleted)
                    {
                        (accessTransitionFields as TransitionFieldsInvisibleAccess).DeleteRecord(db, dr);
                        collection.Add(accessTransitionFields);
                    }
                }
            }

            //Insert Transition Fields Mandatory
            if (ds.Tables.Contains("TransitionFieldsMandatory"))
            {
                foreach (DataRow dr in ds.Tables["TransitionFieldsMandatory"].Rows)
                {
                    BaseAccess accessTransitionFields = new TransitionFieldsMandatoryAccess();
                    if (dr.RowState == DataRowState.Added)
                    {
                        if (m_TransIDHashTab.Contains(dr["transitionid"]))
                        {
                            dr["transitionid"] = m_TransIDHashTab[dr["transitionid"]];
                        }
                        (accessTransitionFields as TransitionFieldsMandatoryAccess).AddRecord(db, dr);
                        collection.Add(accessTransitionFields);
                    }

                    if (dr.RowState == DataRowState.Deleted)
                    {
                        (accessTransitionFields as TransitionFieldsMandatoryAccess).DeleteRecord(db, dr);
                        collection.Add(accessTransitionFields);
                    }
                }
            }

            //Insert Transition Fields Read Only
            if (ds.Tables.Contains("TransitionFieldsReadOnly"))
            {
                foreach (DataRow dr in ds.Tables["TransitionFieldsReadOnly"].Rows)
                {
                    BaseAccess accessTransitionFields = new TransitionFieldsReadOnlyAccess();
                    if (dr.RowState == DataRowState.Added)
                    {
                        if (m_TransIDHashTab.Contains(dr["transitionid"]))
                        {
                            dr["transitionid"] = m_TransIDHashTab[dr["transitionid"]];
                        }
                        (accessTransitionFields as TransitionFieldsReadOnlyAccess).AddRecord(db, dr);
                        collection.Add(accessTransitionFields);
                    }

                    if (dr.RowState == DataRowState.Deleted)
                    {
                        (accessTransitionFields as TransitionFieldsReadOnlyAccess).DeleteRecord(db, dr);
                        collection.Add(accessTransitionFields);
                    }
                }
            }

            //Insert Transition Who Can Perform
            if (ds.Tables.Contains("TransitionWhoCanPerform"))
            {
                foreach (DataRow dr in ds.Tables["TransitionWhoCanPerform"].Rows)
                {
                    BaseAccess accessTransitionFields = new TransitionWhoCanPerformAccess();
                    if (dr.RowState == DataRowState.Added)
                    {
                        if (m_TransIDHashTab.Contains(dr["transitionid"]))
                        {
                            dr["transitionid"] = m_TransIDHashTab[dr["transitionid"]];
                        }
                        (accessTransitionFields as TransitionWhoCanPerformAccess).AddRecord(db, dr);
                        collection.Add(accessTransitionFields);
                    }

                    if (dr.RowState == DataRowState.Deleted)
                    {
                        (accessTransitionFields as TransitionWhoCanPerformAccess).DeleteRecord(db, dr);
                        collection.Add(accessTransitionFields);
                    }
                }
            }
        }

        /// <summary>
        /// Delete TransitionFields Property
        /// </summary>
        /// <param name="collection">collection</param>
        /// <param name="db">db</param>
        /// <param name="transitionid">transitionid</param>
        private void DeleteTransitionFieldsProperty(BaseAccessCollection collection, DBAccess db, int transitionid)
        {
            // Queues a key-based delete in each of the four transition settings tables for one
            // transition, using m_ProjectID and m_WorkflowID as the rest of the key.
            BaseAccess accessTransitionFields = new TransitionFieldsInvisibleAccess();
            (accessTransitionFields as TransitionFieldsInvisibleAccess).DeleteRecord(db, m_ProjectID, m_WorkflowID, transitionid);
            collection.Add(accessTransitionFields);

            accessTransitionFields = new TransitionFieldsMandatoryAccess();
            (accessTransitionFields as TransitionFieldsMandatoryAccess).DeleteRecord(db, m_ProjectID, m_WorkflowID, transitionid);
            collection.Add(accessTransitionFields);

            accessTransitionFields = new TransitionFieldsReadOnlyAccess();
            (accessTransitionFields as TransitionFieldsReadOnlyAccess).DeleteRecord(db, m_ProjectID, m_WorkflowID, transitionid);
            collection.Add(accessTransitionFields);

            accessTransitionFields = new TransitionWhoCanPerformAccess();
            (accessTransitionFields as TransitionWhoCanPerformAccess).DeleteRecord(db, m_ProjectID, m_WorkflowID, transitionid);
            collection.Add(accessTransitionFields);
        }

        /// <summary>
        /// Update the transitionPoint
        /// </summary>
        /// <param name="collection">collection</param>
        /// <param name="db">db</param>
        /// <param name="ds">ds</param>
        /// <param name="transitionID">transitionID</param>
        private void UpdateTransitionPoint(BaseAccessCollection collection, DBAccess db, DataSet ds, int transitionID)
        {
            // Replaces a transition's points wholesale: one delete by key, then an insert for each
            // point row in the dataset with the given transitionID. When the table is missing
            // nothing is queued, not even the delete.
            if (ds.Tables.Contains("WorkflowTransitionPoints"))
            {
                WorkflowTransitionPointsAccess accessWTP = new WorkflowTransitionPointsAccess();
                // The delete is queued before the inserts, so the rows inserted afterwards are not
                // removed by it.
                accessWTP.DeleteRecord(db, m_ProjectID, m_WorkflowID, transitionID);
                collection.Add(accessWTP);

                // Points are selected by the passed ID but stamped with m_TransitionID. In the add
                // path these are the old and new IDs, and in the update path they are equal.
                // Example: the points of client transition 4 get transitionID 91 when 91 was
                // generated, and because they are renumbered in the dataset itself, a later select
                // by 4 finds none.
                DataRow[] drs = ds.Tables["WorkflowTransitionPoints"].Select("transitionID =" + transitionID);
                for (int i = 0; i < drs.Length; i++)
                {
                    DataRow dr = drs[i];
                    dr["projectID"] = m_ProjectID;
                    dr["workflowID"] = m_WorkflowID;
                    dr["transitionID"] = m_TransitionID;

                    accessWTP = new WorkflowTransitionPointsAccess();
                    accessWTP.AddRecord(db, dr);
                    collection.Add(accessWTP);
                }
            }
        }

        /// <summary>
        /// Entrance each access class method SelectRecord
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="db"></param>
        private void SelectFieldPoperty(BaseAccessCollection collection, DBAccess db)
        {
            //State Property Set
            BaseAccess stateFieldsAccess = new StateFieldsInvisibleAccess();
            (stateFieldsAccess as StateFieldsInvisibleAccess).SelectRecord(db, m_ProjectID, m_WorkflowID);
            // Queues selects for the four state and four transition field-setting tables, each
            // filtered by the current project and workflow, into the caller's collection.
            collection.Add(stateFieldsAccess);

            stateFieldsAccess = new StateFieldsMandatoryAccess();
            (stateFieldsAccess as StateFieldsMandatoryAccess).SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(stateFieldsAccess);

            stateFieldsAccess = new StateFieldsReadonlyAccess();
            (stateFieldsAccess as StateFieldsReadonlyAccess).SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(stateFieldsAccess);

            stateFieldsAccess = new StatePossibleOwnerAccess();
            (stateFieldsAccess as StatePossibleOwnerAccess).SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(stateFieldsAccess);

            //Transition Property Set
            BaseAccess transitionFieldsAccess = new TransitionFieldsInvisibleAccess();
            (transitionFieldsAccess as TransitionFieldsInvisibleAccess).SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(transitionFieldsAccess);

            transitionFieldsAccess = new TransitionFieldsMandatoryAccess();
            (transitionFieldsAccess as TransitionFieldsMandatoryAccess).SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(transitionFieldsAccess);

            transitionFieldsAccess = new TransitionFieldsReadOnlyAccess();
            (transitionFieldsAccess as TransitionFieldsReadOnlyAccess).SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(transitionFieldsAccess);

            transitionFieldsAccess = new TransitionWhoCanPerformAccess();
            (transitionFieldsAccess as TransitionWhoCanPerformAccess).SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(transitionFieldsAccess);
        }

        /// <summary>
        /// Select TransitionFields , StateFields
        /// </summary>
        /// <param name="collection">collection</param>
        /// <param name="db">db</param>
        private void SelectValidField(BaseAccessCollection collection, DBAccess db)
        {
            // A single project-wide select, queued into the caller's batch like the others.
            ValidFieldAccess validFieldAccess = new ValidFieldAccess();
            validFieldAccess.SelectRecord(db, m_ProjectID);
            collection.Add(validFieldAccess);
        }

        private void SelectUserField(BaseAccessCollection collection, DBAccess db)
        {
            UserFieldAccess userFieldAccess = null;

            // Queues project-wide selects of user fields and group members. LoadWorkflow runs them
            // in the same batch as the workflow tables.
            userFieldAccess = new UserFieldAccess();
            userFieldAccess.SelectRecord(db, m_ProjectID);
            collection.Add(userFieldAccess);

            GroupMembersAccess oGroupMembersAccess = new GroupMembersAccess();
            oGroupMembersAccess.SelectRecord(db, m_ProjectID);
            collection.Add(oGroupMembersAccess);
        }

        /// <summary>
        /// Load workflow data with ProjectID and WorkflowID
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="workflowID"></param>
        /// <returns></returns>
        public DataSet LoadWorkflow(int projectID, int workflowID)
        {
            // Runs two batches. The first reads the project's display setting for manager names,
            // and the second reads the whole workflow with its settings and users. The display
            // setting then decides how entries of type 3 in ValidUser are named.
            m_ProjectID = projectID;
            m_WorkflowID = workflowID;
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            DataSet rptDataSet = null;

            int DisplayManagerType = 0;
            UserFieldAccess userFieldAccess = new UserFieldAccess();
            // This first batch exists only to get the display mode; its dataset is disposed after
            // one value is read.
            userFieldAccess.CheckProjectSettingList(db, m_ProjectID);
            collection.Add(userFieldAccess);

            rptDataSet = collection.ExecuteDataSet();

            if (rptDataSet.Tables.Contains("ValidUser") && rptDataSet.Tables["ValidUser"].Rows.Count > 0)
            {
                // The setting is the first column of the first row. A missing table, no rows or
                // DBNull leave the default 0, and a value that isn't a boxed int fails the cast.
                object manager = rptDataSet.Tables["ValidUser"].Rows[0][0];
                DisplayManagerType = Convert.IsDBNull(manager) ? 0 : (int)manager;
            }
            rptDataSet.Dispose();

            // Cleared before queuing the load, so the settings query is not part of the second
            // batch.
            collection.Clear();

            WorkflowAccess workflowAccess = new WorkflowAccess();
            workflowAccess.SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(workflowAccess);

            WorkflowStateGraphicSettingsAccess oWorkflowStateGraphicSettingsAccess
                = new WorkflowStateGraphicSettingsAccess();
            oWorkflowStateGraphicSettingsAccess.SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(oWorkflowStateGraphicSettingsAccess);

            WorkflowStateTypesAccess oWorkflowStateTypesAccess = new WorkflowStateTypesAccess();
            oWorkflowStateTypesAccess.SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(oWorkflowStateTypesAccess);

            WorkflowTransitionGraphicSettingsAccess oWorkflowTransitionGraphicSettingsAccess
                = new WorkflowTransitionGraphicSettingsAccess();
            oWorkflowTransitionGraphicSettingsAccess.SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(oWorkflowTransitionGraphicSettingsAccess);

            WorkflowTransitionTypesAccess oWorkflowTransitionTypesAccess
                = new WorkflowTransitionTypesAccess();
            oWorkflowTransitionTypesAccess.SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(oWorkflowTransitionTypesAccess);

            WorkflowTransitionPointsAccess oWorkflowStatePointsAccess
                = new WorkflowTransitionPointsAccess();
            oWorkflowStatePointsAccess.SelectRecord(db, m_ProjectID, m_WorkflowID);
            collection.Add(oWorkflowStatePointsAccess);

            WorkflowGraphicSettingsAccess oWorkflowGraphicSettingsAccess
                = new WorkflowGraphicSettingsAccess();
            // Graphic settings and options are filtered by project only, not by workflow.
            oWorkflowGraphicSettingsAccess.SelectRecord(db, m_ProjectID);
            collection.Add(oWorkflowGraphicSettingsAccess);

            WorkflowOptionsAccess oWorkflowOptionsAccess = new WorkflowOptionsAccess();
            oWorkflowOptionsAccess.SelectRecord(db, m_ProjectID);
            collection.Add(oWorkflowOptionsAccess);

            SelectFieldPoperty(collection, db);
            SelectValidField(collection, db);
            SelectUserField(collection, db);

            // All queued selects run in one call, and the table names in the result come from the
            // access classes.
            DataSet ds = collection.ExecuteDataSet();
            if (ds != null && ds.Tables.Contains("ValidUser"))
            {
                DataRow oDataRow = null;
                // Each ValidUser row is relabelled by TypeID: 1 gets a '*' prefix, 2 gets a '#'
                // prefix, 3 is built from the name parts, and other values are left as they are.
                // TypeID must hold an integer, because int.Parse throws otherwise.
                for (int i = 0; i < ds.Tables["ValidUser"].Rows.Count; i++)
                {
                    oDataRow = ds.Tables["ValidUser"].Rows[i];
                    switch (int.Parse(oDataRow["TypeID"].ToString()))
                    {
                        case 1:
                            // char plus string concatenates, so a name X becomes "*X".
                            oDataRow["UserName"] = '*' + oDataRow["UserName"].ToString();
                            break;
                        case 2:
                            oDataRow["UserName"] = '#' + oDataRow["UserName"].ToString();
                            break;
                        case 3:
                            // Display mode 1 puts the last name first: fName A and lName B give "B
                            // A", and any other mode gives "A B".
                            if (DisplayManagerType == 1)
                            {
                                oDataRow["UserName"] = oDataRow["lName"].ToString() + " " + oDataRow["fName"].ToString();
                            }
                            else
                            {
                                oDataRow["UserName"] = oDataRow["fName"].ToString() + " " + oDataRow["lName"].ToString();
                            }
                            break;
                    }
                    // Accepting the change makes the relabelled row report Unchanged rather than
                    // Modified.
                    oDataRow.AcceptChanges();
                }
            }

            return ds;
        }

        /// <summary>
        /// Load the workflow options with projectID
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="workflowID"></param>
        /// <returns></returns>
        public DataSet LoadWorkflowOption(int projectID, int workflowID)
        {
            // Both selects are by project only; workflowID is just stored in m_WorkflowID. The
            // dataset returned holds the options and every workflow of the project.
            m_ProjectID = projectID;
            m_WorkflowID = workflowID;

            BaseAccessCollection collector = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            WorkflowOptionsAccess oWorkflowOptionsAccess = new WorkflowOptionsAccess();
            oWorkflowOptionsAccess.SelectRecord(db, projectID);
            collector.Add(oWorkflowOptionsAccess);

            WorkflowAccess oWorkflowAccess = new WorkflowAccess();
            oWorkflowAccess.SelectRecord(db, projectID);
            collector.Add(oWorkflowAccess);

            DataSet ds = collector.ExecuteDataSet();

            return ds;
        }

        /// <summary>
        /// Save all workflow options
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool SaveWorkflowOption(DataSet ds)
        {
            // Returns false when the options table is missing and true when it is empty. Otherwise
            // it queues one operation per row and reports whether execution threw.
            if (ds.Tables.Contains("WorkFlowOptions"))
            {
                if (ds.Tables["WorkFlowOptions"].Rows.Count > 0)
                {
                    BaseAccessCollection collection = new BaseAccessCollection();
                    DBAccess db = DBAccess.CreateInstance();

                    // DataTableCollection falls back to a case-insensitive match when only one
                    // table fits, so this finds the same table the checks above found.
                    foreach (DataRow dr in ds.Tables["WorkflowOptions"].Rows)
                    {
                        WorkflowOptionsAccess oWorkflowOptionsAccess = new WorkflowOptionsAccess();

                        // Added rows are inserted, and every other row state, deleted and
                        // unchanged included, goes to UpdateRecord.
                        if (dr.RowState == DataRowState.Added)
                        {
                            oWorkflowOptionsAccess.AddRecord(db, dr);
                        }
                        else
                        {
                            oWorkflowOptionsAccess.UpdateRecord(db, dr);
                        }

                        collection.Add(oWorkflowOptionsAccess);
                    }

                    // Any exception during execution is caught and reported as false.
                    try
                    {
                        collection.ExecuteNonQuery();
                        return true;
                    }
                    catch (Exception e)
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Workflow name can't be repeat
        /// </summary>
        /// <param name="projectID">project id</param>
        /// <param name="name">workflow name</param>
        /// <returns>new name</returns>
        private string GetWorkFlowName(int projectID, string name)
        {
            // Reads all workflow names of the project and appends a counter starting at 2 until
            // the name is free. Example: with "Flow" and "Flow2" taken, the loop tries "Flow2",
            // then "Flow3", and returns "Flow3". Uniqueness is checked only against the names
            // present when this query runs.
            string rstName = name;
            DBAccess db = DBAccess.CreateInstance();
            WorkflowAccess workflowaccess = new WorkflowAccess();
            workflowaccess.SelectRecord(db, projectID);
            DataSet ds = new DataSet();
            // Unlike the batched saves, this query runs immediately on its own DBAccess, because
            // the names are needed before the new workflow row is queued.
            workflowaccess.ExecuteDataSet(db, ds);
            if (ds.Tables.Contains("WorkFlow"))
            {
                int intI = 1;
                // Single quotes are doubled so the name stays a valid string literal inside the
                // Select filter. The counter is appended to the original name on each attempt, not
                // to the previous attempt.
                while (ds.Tables["WorkFlow"].Select("WorkFlowName='" + rstName.Replace("'", "''") + "'").Length != 0)
                {
                    intI++;
                    rstName = name + intI.ToString();
                }
            }
            if (ds != null)
            {
                ds.Dispose();
            }
            return rstName;
        }

        /// <summary>
        /// Prepares one options copy from the template project to the new project and adds it to
        /// the caller's list; nothing runs here. Unlike WorkFlowModule, it tests the list with
        /// Contains instead of by type.
        /// </summary>
        public void CopyWorkflowOptionSettings(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess oitem;
            oitem = new WorkflowOptionsAccess();
            (oitem as WorkflowOptionsAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!accessCollecion.Contains(oitem))
            {
                accessCollecion.Add(oitem);
            }
        }

        /// <summary>
        /// Public entry point for copying a project's workflow design; it adds nothing beyond
        /// WorkFlowModule.
        /// </summary>
        public void CopyWorkflowSettings(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            WorkFlowModule(accessCollecion, templateProjectID, newProjectID);
        }

        /// <summary>
        /// Prepares a template-to-project copy for each workflow table, each field-setting table,
        /// and the groups, roles, project members and group members tables, and appends them to the
        /// caller's list in the order shown. Options are not part of this set;
        /// CopyWorkflowOptionSettings handles them.
        /// </summary>
        private void WorkFlowModule(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess oitem;
            oitem = new WorkflowAccess();
            (oitem as WorkflowAccess).CopyRecord(db, templateProjectID, newProjectID);
            // CopyRecord is called before the check, so an object whose type is already listed is
            // prepared but then dropped.
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new WorkflowStateGraphicSettingsAccess();
            (oitem as WorkflowStateGraphicSettingsAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new WorkflowStateTypesAccess();
            (oitem as WorkflowStateTypesAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new WorkflowTransitionGraphicSettingsAccess();
            (oitem as WorkflowTransitionGraphicSettingsAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new WorkflowTransitionTypesAccess();
            (oitem as WorkflowTransitionTypesAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new WorkflowTransitionPointsAccess();
            (oitem as WorkflowTransitionPointsAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new WorkflowGraphicSettingsAccess();
            (oitem as WorkflowGraphicSettingsAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new StateFieldsInvisibleAccess();
            (oitem as StateFieldsInvisibleAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new StateFieldsMandatoryAccess();
            (oitem as StateFieldsMandatoryAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new StateFieldsReadonlyAccess();
            (oitem as StateFieldsReadonlyAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new StatePossibleOwnerAccess();
            (oitem as StatePossibleOwnerAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new TransitionFieldsInvisibleAccess();
            (oitem as TransitionFieldsInvisibleAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new TransitionFieldsMandatoryAccess();
            (oitem as TransitionFieldsMandatoryAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new TransitionFieldsReadOnlyAccess();
            (oitem as TransitionFieldsReadOnlyAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new TransitionWhoCanPerformAccess();
            (oitem as TransitionWhoCanPerformAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            // Groups, roles and memberships are copied with the workflow, since the owner and
            // performer settings copied above refer to them.
            oitem = new ZentaTixGroupsAcess();
            (oitem as ZentaTixGroupsAcess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new ZentaTixRolesAccess();
            (oitem as ZentaTixRolesAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new ProjectMembersAccess();
            (oitem as ProjectMembersAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
            oitem = new GroupMembersAccess();
            (oitem as GroupMembersAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, oitem))
            {
                accessCollecion.Add(oitem);
            }
        }

        /// <summary>
        /// Returns true when the list already holds an object of exactly the same runtime type;
        /// derived types don't count. This keeps at most one object per access type, and an object
        /// whose type another caller already added is skipped.
        /// </summary>
        private bool check(List<BaseAccess> accessCollection, BaseAccess access)
        {
            foreach (BaseAccess item in accessCollection)
            {
                if (item.GetType() == access.GetType())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
