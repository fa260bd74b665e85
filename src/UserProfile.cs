/*
 * Serializable player profile whose ID also marks an empty slot: Guid.Empty means IsValid is
 * false. The constructor leaves a profile empty and clean. ClearProfile(true) gives it a fresh
 * Guid, which also names its data file with the .udf extension.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class UserProfile
{
	public DateTime CreationTime;
	public DateTime LastTime;
    public string Name;
    public Guid ID;

    public List<PlaySession> PlaySessions;

	bool mDirty;

    public static string DataFileExtensionStr = ".udf";

    public bool IsDirty
    {
        get{return mDirty;}
        set{mDirty = value;}
    }

    public UserProfile()
    {
        ClearProfile (false);
        mDirty = false;
    }

    public void ClearProfile(bool aNewGuid)
    {
        // The OLE Automation zero date falls before 1970, so ProfileTable shows it as --.
        CreationTime = DateTime.FromOADate(0);
		LastTime = CreationTime;
        Name = "Empty";
        ID = (aNewGuid) ? Guid.NewGuid() : Guid.Empty;

        PlaySessions = new List<PlaySession>();
    }

    public string DataFileName
    {
        get{return ID.ToString() + UserProfile.DataFileExtensionStr;}
    }

    public bool IsValid
    {
        get{return ID != Guid.Empty;}
    }

    public void RemoveIncompleteSessions()
    {
        int index = 0;
        while (index < PlaySessions.Count)
        {
            if (PlaySessions[index].AreFlagsOn((int)PlaySession.SessionFlags.DID_NOT_COMPLETE))
            {
                PlaySessions.RemoveAt(index);
            }
            else
            {
                // Advance only when a session is kept; after RemoveAt, the next session has moved
                // into index.
                index++;
            }
        }
    }
}
