/*
 * Holds layout constants and screen-fraction positions for slots and piece rows, and fills them
 * into static arrays in Awake for other classes to read. A SlotPositions object converts the slot
 * positions to pixels at the screen size current when it is built, while GetSlotPosition converts
 * them on every call.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
    public const float ACTIVE_DEPTH = 10.0f;
    public const int MAX_SLOTS = 6;
    public const int MAX_PEICES = 6;
    public const int MAX_STACKS = 3;
    public const float PEICE_X = 0.025f;

    public int stacks;
    public GameMode mode;
    public string letter;

    public static int Stacks;
    public static GameMode Mode;
    public static string Letter;

    /// <summary>
    /// Fractions of screen width and height. GetSlotPosition scales them by the current screen
    /// size, so slot 4 on a 1024 by 768 screen gives (521.6, 76.8).
    /// </summary>
    public static Vector2[] SLOT_POSITIONS = new Vector2[MAX_SLOTS];
	/// <summary>
	/// Five row heights as screen fractions; GameManager uses every second row so that up to three
	/// stacks fit.
	/// </summary>
	public static float[] PEICE_Y = new float[5];

    private SlotPositions mPositions;
    public static GameSettings instance;
    void Awake()
    {
        SLOT_POSITIONS[0] = new Vector2(0.271875f, 0.4416667f);
        SLOT_POSITIONS[1] = new Vector2(0.509375f, 0.4416667f);
        SLOT_POSITIONS[2] = new Vector2(0.75f, 0.4416667f);
        SLOT_POSITIONS[3] = new Vector2(0.271875f, 0.1f);
        SLOT_POSITIONS[4] = new Vector2(0.509375f, 0.1f);
        SLOT_POSITIONS[5] = new Vector2(0.75f, 0.1f);
        PEICE_Y[0] = 0.658334f;
        PEICE_Y[1] = 0.50312537f;
        PEICE_Y[2] = 0.3479167f;
        PEICE_Y[3] = 0.19270834f;
        PEICE_Y[4] = 0.0375f;
		// The inspector value is limited to the range 1 to MAX_STACKS.
		Stacks = Mathf.Clamp(stacks,1,MAX_STACKS);
		// Made once SLOT_POSITIONS is filled, since it copies them.
		mPositions = new SlotPositions();
		instance = this;
    }

    public static Vector2 GetSlotPosition(int i)
    {
        Vector2 ret = SLOT_POSITIONS[i];
        ret.x *= Screen.width;
        ret.y *= Screen.height;
        return ret;
    }

    public SlotPositions SlotPosition
    {
        get { return mPositions; }
    }

    public class SlotPositions
    {
        private Vector2[] positions;

        public SlotPositions()
        {
            positions = new Vector2[MAX_SLOTS];
            for (int i = 0; i < positions.Length; i++)
            {
                positions[i] = SLOT_POSITIONS[i];
                positions[i].x *= Screen.width;
                positions[i].y *= Screen.height;
            }
        }

        public Vector2 this[int index]
        {
            get
            {
                // Out-of-range reads return (-1, -1), and out-of-range writes are ignored.
                return index >= 0 && index < positions.Length ? positions[index] : Vector2.one * -1;
            }

            set
            {
                if (index >= 0 && index < positions.Length)
                    positions[index] = value;
            }
        }

    }

}
