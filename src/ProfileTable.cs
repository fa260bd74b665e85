using UnityEngine;
using System;
using System.Collections.Generic;

#if Unity_WP8
#else
#endif

public class ProfileTable : MonoBehaviour
{
    public DataRowClick[] Rows;
    public GameObject ArrowUpObj;
    public GameObject ArrowDownObj;
    public GUIText ActiveUser;
    public int Name_MaxDisplayChars;
    int mStartIndex;
    List<UserProfile> LocalReferences;
    bool mDirty;
    int mSelectedRowIndex = -1;
    public GameObject ActivateButton;
    public GameObject EditButton;
    public GameObject DeleteButton;
    public GameObject DeactivateButton;
    public GameObject ViewDataButton;
    public GameObject DialogObject;
    EditProfileDialog mProfileDialog;

    public enum SortProfileTypes
    {
        SORT_NAME,
        SORT_CREATED,
        SORT_LAST
    };

	void Start ()
    {	
        mStartIndex = 0;
        CheckForDelete();
        LocalReferences = new List<UserProfile>();
        mDirty = true;
        if (DialogObject)
        {
            mProfileDialog = DialogObject.GetComponent <EditProfileDialog>();
        }

        SetButtonsEnableState(false);
        SetArrowUpActive(mStartIndex != 0);
        UpdateActiveUserText();
        if (ViewDataButton != null)
        {
            ViewDataButton.SetActive (DataManager.Instance.CurrentProfile != null);
        }
        DataTable.TargetProfile = DataManager.Instance.CurrentProfile;
	}

    void CheckForDelete()
    {
        if (DataManager.Instance != null)
        {
            DataManager dm = DataManager.Instance;
            mStartIndex = dm.LastProfileTableStartIndex;
            if (dm.ApproveDelete && dm.LastProfileTableSelectedProfileID != Guid.Empty)
            {
                if (dm.CurrentProfile != null && dm.LastProfileTableSelectedProfileID == dm.CurrentProfile.ID)
                {
                    dm.CurrentProfile = null;
                }
                dm.DeleteUserProfileId (dm.LastProfileTableSelectedProfileID);
                mDirty = true;
                SetPersistentDeleteInfo (0, null, false);
            }
            else
            {
                Debug.Log ("Came back from delete with no approved delete");
            }
        }
        else
        {
            Debug.Log ("DataManager is Null in CheckFor Delete");
        }
    }

    public int SelectedRowIndex
    {
        get{return mSelectedRowIndex;}
        set{mSelectedRowIndex = value;}
    }

    public void UpdateDisplayText()
    {
        UpdateActiveUserText();
        FillRows();
    }

    public void UpdateActiveUserText()
    {
        bool isActive = DataManager.Instance.CurrentProfile != null;
        if (isActive && !DataManager.Instance.CurrentProfile.IsValid)
        {
            DataManager.Instance.CurrentProfile = null;
            isActive = false;
        }
        DeactivateButton.SetActive (isActive);
        if (isActive)
        {
            string tmp = GetActiveUserText (ClampCharCount (DataManager.Instance.CurrentProfile.Name, Name_MaxDisplayChars));
            GUIScaledText.ApplyText (ActiveUser, tmp);
        }
        else
        {
            string tmp = GetActiveUserText (null);
            GUIScaledText.ApplyText (ActiveUser, tmp);
        }
    }

    string GetActiveUserText(string aStr)
    {
        if (aStr == null)
        {
            return "Active User: None Selected";
        }
        else
        {
            return "Active User:     " + aStr;
        }
    }

    void FillLocalReferences()
    {
        LocalReferences.Clear();
        DataManager dm = DataManager.Instance;
        dm.StartIterator();
        while(dm.MoveNext())
        {
            LocalReferences.Add (dm.Iterator_Value);
        }
        dm.StartEmptyIterator();
        while (dm.MoveNextEmpty())
        {
            UserProfile up = dm.EmptyIterator_Value;
            LocalReferences.Add (up);
        }
    }

    string GetDateString (DateTime d)
    {
        if (d.Year <= 1970)
        {
            return "--";
        }
        else
        {
            return CommonUtils.GetDateString (d, '.');
        }
    }

    void SetEmptyRowData(DataRowClick rd)
    {
        GUIScaledText.ApplyText(rd.NameText, "Empty");
        GUIScaledText.ApplyText(rd.CreatedText, "--");
        GUIScaledText.ApplyText(rd.LastText, "--");
    }

    String ClampCharCount(string aBase, int aCount)
    {
        if (aBase.Length > aCount)
        {
            aBase = aBase.Substring (0, aCount);
        }
        return aBase;
    }

    void FillRows()
    {
        int index = mStartIndex;
        foreach (DataRowClick rd in Rows)
        {
            if (index < LocalReferences.Count)
            {
                //Fill data for LocalReferences[index]

                if (LocalReferences[index].ID == Guid.Empty)
                {
                    SetEmptyRowData(rd);
                }
                else
                {
                    Debug.Log (""+index+". "+LocalReferences[index].Name+", "+LocalReferences[index].ID);
                    GUIScaledText.ApplyText (rd.NameText, ClampCharCount (LocalReferences[index].Name, Name_MaxDisplayChars));
                    GUIScaledText.ApplyText (rd.CreatedText, GetDateString (LocalReferences[index].CreationTime));
                    GUIScaledText.ApplyText (rd.LastText, GetDateString (LocalReferences[index].LastTime));
                }
            }
            else
            {
                SetEmptyRowData(rd);
            }
            index++;
        }
        UpdateArrowStates();
    }

    void Update ()
    {   
        if (mDirty)
        {
            if (DataManager.Instance != null)
            {
                Debug.Log ("Start of Dirty Update Code Block");
                FillLocalReferences ();
                DataManager.SorterName sort = new DataManager.SorterName();
                LocalReferences.Sort(sort);
                MoveEmptyToBottom();
                FillRows();
                Debug.Log ("ProfileTable Dirty Update");
            }
            else
            {
                Debug.Log ("ProfileTable Dirty Update - NOT HAPPENING");
            }
            mDirty = false;
        }
    }

    public void ArrowUp()
    {
        int start = mStartIndex;
        if (start != 0)
        {
            start = start - Rows.Length;
            if (start < 0)
            {
                start = 0;
            }
        }
        if (start != mStartIndex)
        {
            mStartIndex = start;
            SetAllRowsSelected (false);
            SelectedRowIndex = -1;
            SetSelectionButtonStates();
            FillRows();
        }
    }

    public void ArrowDown()
    {
        int start = mStartIndex;
        int limit = LocalReferences.Count - Rows.Length;
        if (start < limit)
        {
            start = start + Rows.Length;
            if (start > limit)
            {
                start = limit;
            }
        }
        if (start != mStartIndex)
        {
            mStartIndex = start;
            SetAllRowsSelected (false);
            SelectedRowIndex = -1;
            SetSelectionButtonStates();
            FillRows();
        }
    }

    public void DeactivateProfile()
    {
        DataManager.Instance.CurrentProfile = null;
        UpdateDisplayText();
        SetSelectionButtonStates();
    }

    public void ActivateProfile()
    {
        if (SelectedRowIndex != -1)
        {
            DataManager.Instance.CurrentProfile = FindSelectedProfile();
            UpdateDisplayText();
            ActivateButton.SetActive (false);
        }
    }

    public void EditProfile()
    {
        if (SelectedRowIndex != -1)
        {
            UserProfile up = FindSelectedProfile();
            if (up == null || !up.IsValid)
            {
                if (up == null)
                {
                    Debug.Log("User profile is NEw and NULL!!!");
                }
                mProfileDialog.EditText = "New User";
            }
            else if (up.IsValid)
            {
                mProfileDialog.EditText = up.Name;
            }
            DialogObject.SetActive (true);
        }
    }

    void SetPersistentDeleteInfo (int aStartIndex, UserProfile aUP, bool aApproved)
    {
        DataManager.Instance.LastProfileTableStartIndex = aStartIndex;
        DataManager.Instance.LastProfileTableSelectedProfileID = (aUP != null) ? aUP.ID : Guid.Empty;
        DataManager.Instance.ApproveDelete = aApproved;
    }

    public void DeleteProfile()
    {
        if (SelectedRowIndex != -1)
        {
            UserProfile up = FindSelectedProfile();
            if (up != null && up.IsValid)
            {
                SetPersistentDeleteInfo (mStartIndex, up, false);
                BuildConfigurations.LoadLevel(BuildConfigurations.SceneTypes.Delete_Confirm);
            }
        }
    }

    public void RowClicked(DataRowClick aSource)
    {
        bool SelectedFlag = true;
        int index = 0;
        int selectedIndex = -1;

        foreach(DataRowClick drc in Rows)
        {
            bool isRowSelected = ((aSource.RowNumber == drc.RowNumber) & (aSource.SelectedFlag != SelectedFlag));
            drc.SetSelected (isRowSelected);
            if (isRowSelected)
            {
                selectedIndex = index;
            }
            index++;
        }
        SelectedRowIndex = selectedIndex;
        SetSelectionButtonStates();
    }

    public void SetAllRowsSelected (bool aSelected)
    {
        foreach(DataRowClick drc in Rows)
        {
            drc.SetSelected (aSelected);
        }
    }

    UserProfile FindSelectedProfile ()
    {
        UserProfile item = null;
        int maxIndex = mStartIndex + SelectedRowIndex;
        if (SelectedRowIndex != -1 && maxIndex < LocalReferences.Count)
        {
            item = LocalReferences[maxIndex];
            if (item != null && item.IsValid)
            {
                DataTable.TargetProfile = item;
            }
            else
            {
                DataTable.TargetProfile = DataManager.Instance.CurrentProfile;
            }
        }
        return item;
    }

    void SetArrowUpActive(bool aFlag)
    {
        if (ArrowUpObj != null)
        {
            ArrowUpObj.SetActive (aFlag);
        }
    }

    void SetArrowDownActive(bool aFlag)
    {
        if (ArrowDownObj != null)
        {
            ArrowDownObj.SetActive (aFlag);
        }
    }

    void UpdateArrowStates ()
    {
        SetArrowUpActive (mStartIndex != 0);
        SetArrowDownActive (mStartIndex < LocalReferences.Count - Rows.Length);
    }

    public void MoveEmptyToBottom()
    {
        List<UserProfile> tmpList = new List<UserProfile>(); 

        int index = 0;
        while (index < LocalReferences.Count)
        {
            if (LocalReferences[index] != null)
            {
                if (LocalReferences[index].ID == Guid.Empty)
                {
                    UserProfile up = LocalReferences[index];
                    LocalReferences.RemoveAt (index);
                    tmpList.Add (up);
                }
                else
                {
                    index++;
                }
            }
        }        
        if (tmpList.Count > 0)
        {
            for (int i = 0; i < tmpList.Count; i++)
            {
                LocalReferences.Add (tmpList[i]);
            }
        }
    }

    void SetButtonsEnableState (bool aEnable)
    {
        ActivateButton.SetActive (aEnable);
        EditButton.SetActive (aEnable);
        DeleteButton.SetActive (aEnable);
    }

    void SetSelectionButtonStates ()
    {
        bool enableViewData = DataManager.Instance.CurrentProfile != null;
        if (SelectedRowIndex != -1)
        {
            UserProfile up = FindSelectedProfile();
            if (up != null)
            {
                SetButtonsEnableState (up.IsValid);
                EditButton.SetActive (true);
                ViewDataButton.SetActive (true);
                if (DataManager.Instance.CurrentProfile == null)
                {
                    ActivateButton.SetActive (up.IsValid);
                }
                else
                {
                    Debug.Log("Is Valid? "+up.IsValid);
                    ActivateButton.SetActive (up.IsValid && up.ID != DataManager.Instance.CurrentProfile.ID);
                }
            }
        }
        else
        {
            SetButtonsEnableState (false);
            ViewDataButton.SetActive (false || enableViewData);
            DataTable.TargetProfile = DataManager.Instance.CurrentProfile;
        }
    }

    public void SortRowsBy (SortProfileTypes aType, bool aDown)
    {
        switch (aType)
        {
            case SortProfileTypes.SORT_CREATED : {
                DataManager.SorterCreatedDate s = new DataManager.SorterCreatedDate();
                LocalReferences.Sort (s);
                break;
            }
            case SortProfileTypes.SORT_NAME : {
                DataManager.SorterName s = new DataManager.SorterName();
                LocalReferences.Sort (s);
                break;
            }
            case SortProfileTypes.SORT_LAST : {
                DataManager.SorterLastDate s = new DataManager.SorterLastDate();
                LocalReferences.Sort (s);
                break;
            }
        }
        if (!aDown)
        {
            LocalReferences.Reverse();   
        }
        MoveEmptyToBottom();
        mStartIndex = 0;
        FillRows();
    }

    public void EditDialogClosed ()
    {
        if (mProfileDialog.LastClicked() == EditProfileDialog.Buttons.B1)
        {
            UserProfile up = FindSelectedProfile();
            if (up == null)
            {
                // A row past the loaded profiles: as in EditProfile, a new user.
                up = new UserProfile();
            }
            if (!up.IsValid)
            {
                DataManager.Instance.MakeActiveUserProfile(up);
            }
            up.Name = mProfileDialog.EditText;
            up.IsDirty = true;
            DataManager.Instance.SaveProfile (up);
            FillRows();
            SetSelectionButtonStates();
            UpdateDisplayText();
        }
        DialogObject.SetActive (false);
    }
}
