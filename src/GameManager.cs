/*
 * Runs one round of a matching puzzle in which each piece is picked up with the mouse and checked
 * against the slot that shares its Index. Awake copies saved preferences into static fields that
 * other classes read. Start pairs tagged pieces and slots by the number in their names, shuffles
 * the slots' screen positions and lays the pieces out in stacks. Update turns mouse presses and
 * releases into solutions or failures, and reports at most one of them per pick-up to the optional
 * play session. Once every piece is solved, OnWin plays each piece's win sequence in order, then
 * the session is completed and the win screen loads.
 */
using UnityEngine;
using System.Collections.Generic;

class GameManager : MonoBehaviour
{
    /// <summary>
    /// Position in mPeices of the piece whose win sequence OnWin is playing; reaching MAX_PEICES
    /// means every sequence has finished.
    /// </summary>
    private int mWinI;

    /// <summary>
    /// Seconds OnWin waits after the puzzle is solved before the first piece's win sequence starts;
    /// the countdown is armed only while mWinI is 0.
    /// </summary>
    public float WinDelayTime;
    private bool mWinDelayStarted;
    private float mWinDelayCounter;

    /// <summary>
    /// Filled in Awake and Start and read by other classes; LoadUtility.LoadAudio, for one, reads
    /// peiceNames from here.
    /// </summary>
    public static string letter;
    public static GameMode mode;
    public static PeiceNames peiceNames;
    public static VoiceMode voiceMode;
    public static GUIScaledText topText;

    public string[] PeiceNames = new string[GameSettings.MAX_PEICES];

    /// <summary>
    /// The piece currently picked up, shared through this static field; Update, isActiveCorrect and
    /// OnSolution all act on it.
    /// </summary>
    public static ActivePeice ActivePeice;

    /// <summary>
    /// Piece whose win sequence is running; it is null before the first one starts and between
    /// pieces, and Update waits for that before it leaves the scene.
    /// </summary>
    private IWin winnerWinnerChickenDinner;
    private bool mResetGame;

    /// <summary>
    /// Pieces are ordered by the number in their object names, so mPeices[i] is paired with
    /// slots[i].
    /// </summary>
    private List<PeiceScript> mPeices;

    /// <summary>
    /// Start replaces this with the tagged slot objects, sorted so that slots[i] has
    /// SlotScript.Index i; RandomizeSlots later moves only their screen rectangles.
    /// </summary>
    private GameObject[] slots = new GameObject[GameSettings.MAX_SLOTS];
    /// <summary>
    /// Scratch arrays for RandomizeSlots; the seedBuffer entries are created once in Start and
    /// reused.
    /// </summary>
    private IndexSeedPair[] seedBuffer = new IndexSeedPair[GameSettings.MAX_SLOTS];
    private Vector2[] positionBuffer = new Vector2[GameSettings.MAX_SLOTS];

    /// <summary>
    /// The first release after a pick-up sets this; until then only that release can solve, and no
    /// failure is counted for it.
    /// </summary>
    private bool mCanSolve;

    #region tracking

    public static bool WinAudioTriggered;

    private PlaySession ActivePlaySession;
    /// <summary>
    /// Lets only the first answer after each pick-up be recorded; the answer methods clear it, and
    /// Awake and each pick-up set it again.
    /// </summary>
    private bool mAllowTrackQuestion;

    #endregion

    /// <summary>
    /// Pairs a slot index with a random seed; sorting by seed gives a random order of indices for
    /// RandomizeSlots.
    /// </summary>
    private class IndexSeedPair
    {
        private int mIndex;
        private float mSeed;

        public IndexSeedPair()
        {
        }

        public IndexSeedPair(int index)
        {
            mIndex = index;
            mSeed = Random.value;
        }

        public void SetNewIndex(int index)
        {
            mIndex = index;
            mSeed = Random.value;
        }

        /// <summary>
        /// Orders by ascending Seed, comparing each position with every later one and swapping when
        /// the later seed is smaller; every entry must be non-null. Six entries take 15
        /// comparisons.
        /// </summary>
        public static void BubbleSort(IndexSeedPair[] toSort)
        {
            for (int i = 0; i < toSort.Length; i++)
            {
                for (int j = i + 1; j < toSort.Length; j++)
                {
                    if (toSort[j].mSeed < toSort[i].mSeed)
                    {
                        IndexSeedPair temp = toSort[i];
                        toSort[i] = toSort[j];
                        toSort[j] = temp;
                    }
                }
            }
        }

        public int Index
        {
            get { return mIndex; }
        }

        public float Seed
        {
            get { return mSeed; }
        }
    }

    /// <summary>
    /// Reads the saved letter, mode and voice. The PeiceNames component must sit on an object
    /// tagged PeiceNames, or GetComponent is called on null and this line throws.
    /// </summary>
    void Awake()
    {
        mWinDelayStarted = false;

        letter = Pref_Keys.Letter;
        mode = (GameMode)Pref_Keys.Mode;
        peiceNames = GameObject.FindGameObjectWithTag("PeiceNames").GetComponent<PeiceNames>();
        voiceMode = (VoiceMode)Pref_Keys.BoyOrGirl;
        Debug.Log(letter);

        mAllowTrackQuestion = true;
    }

    /// <summary>
    /// Run through a series of reports dumping a bunch of json utility definitions
    /// </summary>
    private void RunDevTools()
    {
        DevTools dt = new DevTools();

        dt.PrintPieceNames();
        dt.PrintSoundNames(VoiceMode.Boy);
        dt.PrintSoundNames(VoiceMode.Girl);
    }

    // Use this for initialization
    void Start()
    {
        // A fresh holder is created each time the scene starts, so nothing is held at the start of
        // a round.
        ActivePeice = new ActivePeice();

        GameObject[] temp;

        //set "generic" top text
        GameObject tt = GameObject.FindGameObjectWithTag("topText");
        topText = tt.GetComponent<GUIScaledText>();
        topText.SetText(string.Empty);

        temp = GameObject.FindGameObjectsWithTag("peice");
        slots = GameObject.FindGameObjectsWithTag("slot");

        // Pieces are reordered by the integer after the first five characters of each name, and
        // slots by the integer after the first four. Each number must be a distinct value from 0
        // to 5, or Parse or the array index throws, or gaps are left. tempSort is reused for the
        // slots; both counts are 6.
        GameObject[] tempSort = new GameObject[GameSettings.MAX_PEICES];
        for (int i = 0; i < GameSettings.MAX_PEICES; i++)
            tempSort[int.Parse(temp[i].name.Substring(5))] = temp[i];
        for (int i = 0; i < GameSettings.MAX_PEICES; i++)
            temp[i] = tempSort[i];

        for (int i = 0; i < GameSettings.MAX_SLOTS; i++)
            tempSort[int.Parse(slots[i].name.Substring(4))] = slots[i];
        for (int i = 0; i < GameSettings.MAX_SLOTS; i++)
        {
            slots[i] = tempSort[i];
            // Each slot's Index is set to its sorted position, which matches the number in its
            // name.
            slots[i].GetComponent<SlotScript>().Index = i;
        }

        // Each later piece sits 0.1 further along z, so where pieces overlap, GetClickedPeice
        // takes the one with the higher index.
        for (int i = 0; i < GameSettings.MAX_PEICES; i++)
            temp[i].transform.position += Vector3.forward * (0.1f * i);

        mPeices = new List<PeiceScript>(GameSettings.MAX_PEICES);

        for (int i = 0; i < GameSettings.MAX_PEICES; i++)
        {
            mPeices.Add(temp[i].GetComponent<PeiceScript>());
            // Piece i is given slot i as its target.
            mPeices[i].slot = slots[i].GetComponent<SlotScript>();
        }

        for (int i = 0; i < seedBuffer.Length; i++)
        {
            seedBuffer[i] = new IndexSeedPair();
        }

        // Only the slots' rectangles move, so each piece keeps its matching slot while the
        // on-screen layout changes.
        RandomizeSlots();

        int stackValue = 0;
        // Overwrites the clamped value set in GameSettings.Awake; it must be at least 1 for the
        // modulo below.
        GameSettings.Stacks = Pref_Keys.FieldsCount;
        // Centres the stacks in the five PEICE_Y rows. Stacks 3 gives offset 0 and rows 0, 2, 4;
        // Stacks 2 gives offset 1 and rows 1, 3; Stacks 1 gives offset 2 and row 2. Any value
        // above 3 would index past the array.
        var initOffset = GameSettings.MAX_STACKS - GameSettings.Stacks;
        for (int i = 0; i < mPeices.Count; i++)
        {
            mPeices[i].SetInitXY(
                (int)(GameSettings.PEICE_X * Screen.width),
                (int)(GameSettings.PEICE_Y[(initOffset + (stackValue * 2))] * Screen.height),
                true);
            // Pieces are spread across the stacks in turn: with Stacks 3, pieces 0 to 5 use rows
            // 0, 2, 4, 0, 2, 4.
            stackValue = (stackValue + 1) % GameSettings.Stacks;
        }

        WinAudioTriggered = false;

        StartPlaySession();

        RunDevTools();
    }

    // Update is called once per frame
    void Update()
    {
        // Input is handled only while no piece is held or the held piece is not locked.
        if (!ActivePeice.hasPeice || !ActivePeice.IsLocked)
        {
            // A press or release over the held piece's own slot solves it. A release anywhere else
            // calls the piece's OnFailure, and it counts as a wrong answer only if it lands on
            // some slot.
            if (ActivePeice.hasPeice && mCanSolve)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (isActiveCorrect)
                        OnSolution();
                }

                if (Input.GetMouseButtonUp(0))
                {
                    if (isActiveCorrect)
                        OnSolution();
                    else
                    {
                        ActivePeice.Peice.OnFailure();

                        if (ClickedOnPiece)
                        {
                            Debug.Log("Clicked on Wrong Piece");
                            OnFailure();
                        }
                    }
                }
            }

                // Picking up needs the button held and nothing in hand. The topmost unsolved piece
                // under the cursor is taken, and answer tracking is armed again.
                if (!ActivePeice.hasPeice && Input.GetMouseButton(0))
                {
                    ActivePeice.Peice = GetClickedPeice();
                    if (ActivePeice.Peice != null)
                    {
                        Debug.Log("Picked up piece");
                        mAllowTrackQuestion = true;
                    }
                }

            // This runs after the block above, so the release that sets mCanSolve is not judged a
            // second time in the same frame, where a miss would count as a failure.
            if (!mCanSolve && ActivePeice.hasPeice && !ActivePeice.IsLocked && Input.GetMouseButtonUp(0))
            {
                mCanSolve = true;
                if (isActiveCorrect)
                    OnSolution();
            }
        }

        // Because of the short-circuit, OnWin advances only once HasBeenSolved is true; it returns
        // true only after every win sequence has ended.
        if (HasBeenSolved() && OnWin())
        {
            if (Input.GetMouseButtonDown(1))
                mResetGame = true;

            mResetGame = true;

            // winnerWinnerChickenDinner is null whenever OnWin returns true, so the session is
            // saved and the win screen loads on that frame.
            if (mResetGame && winnerWinnerChickenDinner == null)
            {
                CompleteSession();
                BuildConfigurations.LoadLevel(BuildConfigurations.SceneTypes.WinScreen);
            }
        }
    }

    /// <summary>
    /// Returns the unsolved piece with the largest z whose pixelInset contains the mouse, or null
    /// if there is none.
    /// </summary>
    private PeiceScript GetClickedPeice()
    {
        float topZ = float.MinValue;
        PeiceScript peice = null;

        for (int i = 0; i < mPeices.Count; i++)
        {
            if (mPeices[i].guiTexture.pixelInset.Contains(Input.mousePosition))
            {
                if (mPeices[i].transform.position.z > topZ && !mPeices[i].isSolved)
                {
                    topZ = mPeices[i].transform.position.z;
                    peice = mPeices[i];
                }
            }
        }

        return peice;
    }

    /// <summary>
    /// True only while a piece is held and the mouse is inside the rectangle of the slot at
    /// position Index in slots; that rectangle reflects the shuffle done by RandomizeSlots.
    /// </summary>
    public bool isActiveCorrect
    {
        get
        {
            if (ActivePeice.hasPeice)
            {
                Rect area = slots[ActivePeice.Peice.Index].guiTexture.pixelInset;
                return area.Contains(new Vector2(
                    Input.mousePosition.x,
                    Input.mousePosition.y));
            }
            else
                return false;
        }
    }

    /// <summary>
    /// True when the mouse is inside any slot's rectangle. The loop stops at the first hit and
    /// skips null entries; Update uses this so that only drops onto a slot count as wrong answers.
    /// </summary>
    bool ClickedOnPiece
    {
        get
        {
            bool ret = false;
            Vector2 mouse = new Vector2(
                    Input.mousePosition.x,
                    Input.mousePosition.y);

            for (int i = 0; i < slots.Length && !ret; i++)
            {
                if (slots[i] != null)
                {
                    ret = slots[i].guiTexture.pixelInset.Contains(mouse);
                }
            }

            return ret;
        }
    }

    /// <summary>
    /// Clears every solved flag, returns the pieces to their start positions with textures shown,
    /// and stops any running win sequence so OnWin restarts from the first piece.
    /// </summary>
    private void ResetGame()
    {
        SetSolved(false);
        for (int i = 0; i < mPeices.Count; i++)
        {
            mPeices[i].ResetPosition();
            mPeices[i].guiTexture.enabled = true;
        }
        topText.SetText(string.Empty);
        mWinI = 0;
        if (winnerWinnerChickenDinner != null)
        {
            winnerWinnerChickenDinner.StopWin();
            winnerWinnerChickenDinner = null;
        }
        mResetGame = false;
    }

    /// <summary>
    /// Shuffles where the slots appear: slot i takes the on-screen position of slot order[i], where
    /// order comes from sorting the seeds, and width and height stay. For seeds 0.7, 0.2, 0.5 on
    /// slots 0 to 2, order is 1, 2, 0, so slot 0 moves to slot 1's spot, slot 1 to slot 2's and
    /// slot 2 to slot 0's.
    /// </summary>
    private void RandomizeSlots()
    {
        for (int i = 0; i < seedBuffer.Length; i++)
        {
            seedBuffer[i].SetNewIndex(i);
        }

        IndexSeedPair.BubbleSort(seedBuffer);

        //swap positions
        Rect r;
        // All positions are read before any is written, because writing in place would overwrite
        // positions still to be read.
        for (int i = 0; i < seedBuffer.Length; i++)
        {
            r = slots[seedBuffer[i].Index].guiTexture.pixelInset;
            positionBuffer[i].x = r.x;
            positionBuffer[i].y = r.y;
        }
        for (int i = 0; i < slots.Length; i++)
        {
            r = slots[i].guiTexture.pixelInset;
            r.x = positionBuffer[i].x;
            r.y = positionBuffer[i].y;
            slots[i].guiTexture.pixelInset = r;
        }
    }

    private void SetSolved(bool aVal)
    {
        for (int i = 0; i < mPeices.Count; i++)
        {
            mPeices[i].isSolved = aVal;
        }
    }

    /// <summary>
    /// True when every piece is solved; an empty list also counts as solved.
    /// </summary>
    public bool HasBeenSolved()
    {
        for (int i = 0; i < mPeices.Count; i++)
        {
            if (!mPeices[i].isSolved)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Advances the win sequence by one frame and returns true only once mWinI has passed the last
    /// piece. At mWinI 0 it arms a WinDelayTime countdown once. After that, each piece in turn
    /// becomes the winner and shows its Name in topText, and it is ended and replaced once
    /// IsWinDone reports true. With WinDelayTime 2 at 60 frames per second, about 120 frames pass
    /// before piece 0 starts.
    /// </summary>
    bool OnWin()
    {
        if (mWinI >= 0 && mWinI < GameSettings.MAX_PEICES)
        {
            if (mWinI == 0)
            {
                if (!mWinDelayStarted)
                {
                    mWinDelayCounter = WinDelayTime;
                    mWinDelayStarted = true;
                }
            }

            // The counter is set only at the start, so later pieces follow one another without a
            // delay.
            if (mWinDelayCounter > 0)
            {
                mWinDelayCounter -= Time.deltaTime;
                return false;
            }
            else
            {
                if (winnerWinnerChickenDinner == null)
                {
                    // The assignment requires PeiceScript to implement IWin.
                    winnerWinnerChickenDinner = mPeices[mWinI];
                    winnerWinnerChickenDinner.OnWin();
                    topText.SetText(mPeices[mWinI].Name);
                }

                if (winnerWinnerChickenDinner.IsWinDone())
                {
                    winnerWinnerChickenDinner.EndWin();
                    winnerWinnerChickenDinner = null;
                    mWinI++;
                }
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Needs a held piece; with none held, reading gameObject from a null Peice throws.
    /// </summary>
    public GameObject GetActivePeice
    {
        get { return ActivePeice.Peice.gameObject; }
    }

    /// <summary>
    /// Lets the piece start its solved behaviour and releases it. A fresh release is then needed
    /// before the next piece can be solved, and a correct answer is recorded if tracking allows.
    /// </summary>
    void OnSolution()
    {
        Debug.Log("OnSolution Called");

        ActivePeice.Peice.OnSolutionStart();
        ActivePeice.Deactivate();

        mCanSolve = false;

        CorrectAnswerGiven();
    }

    void OnFailure()
    {
        WrongAnswerGiven();
    }

    #region data tracking

    /// <summary>
    /// Starts a new play session.
    /// </summary>
    private void StartPlaySession()
    {
        ActivePlaySession = null;
        // Sessions are tracked only in the therapist build with a current profile; otherwise
        // ActivePlaySession stays null and the tracking methods below do nothing.
        if (BuildConfigurations.IsTherapistBuild && DataManager.Instance.CurrentProfile != null)
        {
            PlaySession session = new PlaySession();
            session.StartSession(); 

            DataManager.Instance.CurrentProfile.PlaySessions.Add(session);
            DataManager.Instance.CurrentProfile.LastTime = session.StartTime;

            // Force the profile to save
            DataManager.Instance.CurrentProfile.IsDirty = true;

            ActivePlaySession = session;
        }
    }

    private void CorrectAnswerGiven()
    {
        // Only the first answer between two pick-ups is recorded, because the flag is cleared here
        // and set again on pick-up.
        if (ActivePlaySession != null && mAllowTrackQuestion)
        {
            Debug.Log("**** ||| CORRECT AnswerGiven ||| ******");
            ActivePlaySession.AddCorrectAnswer();
            mAllowTrackQuestion = false;
        }
    }

    private void WrongAnswerGiven()
    {
        if (ActivePlaySession != null && mAllowTrackQuestion)
        {
            Debug.Log("!!!! ||| Wrong AnswerGiven ||| !!!!");
            ActivePlaySession.AddWrongAnswer();
            mAllowTrackQuestion = false;
        }
    }

    /// <summary>
    /// Finishes the session with true and saves the profile; LeaveSession_Early does the same with
    /// false.
    /// </summary>
    private void CompleteSession()
    {
        if (ActivePlaySession != null)
        {
            ActivePlaySession.FinishSession(true);
            ActivePlaySession = null;

            //save after every play session.
            DataManager.Instance.SaveProfile(DataManager.Instance.CurrentProfile);
        }
    }

    private void LeaveSession_Early()
    {
        if (ActivePlaySession != null)
        {
            ActivePlaySession.FinishSession(false);
            ActivePlaySession = null;
            //save after every play session.
            DataManager.Instance.SaveProfile(DataManager.Instance.CurrentProfile);
        }
    }

    #endregion
}
