/*
 * Builds Resources paths for piece names, voice clips and piece art from a letter, a piece index
 * and a mode, and loads the asset. LoadName supplies the spoken name that LoadAudio appends to the
 * clip path. LoadAudio reads the names through GameManager.peiceNames, so GameManager.Awake must
 * have run first.
 */
using System;
using UnityEngine;

class LoadUtility
{
    /// <summary>
    /// Number of dinosaur clips; LoadDinosaur picks one from 0 to 7.
    /// </summary>
    public const int DINO_SOUNDS = 8;

    /// <summary>
    /// Picks the name list for the letter, in either case, and returns the entry at peiceIndex,
    /// which must be within the list's six entries. Any letter outside a to z leaves the result as
    /// string.Empty.
    /// </summary>
    public static string LoadName(string letter, int peiceIndex, PeiceNames names, bool stripSpaces)
    {
        string name = string.Empty;
        switch (letter)
        {
            case "a":
            case "A":
                name = names.A[peiceIndex];
                break;
            case "b":
            case "B":
                name = names.B[peiceIndex];
                break;
            case "c":
            case "C":
                name = names.C[peiceIndex];
                break;
            case "d":
            case "D":
                name = names.D[peiceIndex];
                break;
            case "e":
            case "E":
                name = names.E[peiceIndex];
                break;
            case "f":
            case "F":
                name = names.F[peiceIndex];
                break;
            case "g":
            case "G":
                name = names.G[peiceIndex];
                break;
            case "h":
            case "H":
                name = names.H[peiceIndex];
                break;
            case "i":
            case "I":
                name = names.I[peiceIndex];
                break;
            case "j":
            case "J":
                name = names.J[peiceIndex];
                break;
            case "k":
            case "K":
                name = names.K[peiceIndex];
                break;
            case "l":
            case "L":
                name = names.L[peiceIndex];
                break;
            case "m":
            case "M":
                name = names.M[peiceIndex];
                break;
            case "n":
            case "N":
                name = names.N[peiceIndex];
                break;
            case "o":
            case "O":
                name = names.O[peiceIndex];
                break;
            case "p":
            case "P":
                name = names.P[peiceIndex];
                break;
            case "q":
            case "Q":
                name = names.Q[peiceIndex];
                break;
            case "r":
            case "R":
                name = names.R[peiceIndex];
                break;
            case "s":
            case "S":
                name = names.S[peiceIndex];
                break;
            case "t":
            case "T":
                name = names.T[peiceIndex];
                break;
            case "u":
            case "U":
                name = names.U[peiceIndex];
                break;
            case "v":
            case "V":
                name = names.V[peiceIndex];
                break;
            case "w":
            case "W":
                name = names.W[peiceIndex];
                break;
            case "x":
            case "X":
                name = names.X[peiceIndex];
                break;
            case "y":
            case "Y":
                name = names.Y[peiceIndex];
                break;
            case "z":
            case "Z":
                name = names.Z[peiceIndex];
                break;
        }

        // Passing null to Replace removes every space, so a name such as Big Ball becomes BigBall.
        if (stripSpaces)
        {
            name = name.Replace(" ", null);
        }

        return name;
    }

    /// <summary>
    /// Returns a random dinosaur clip for the Dinosaur voice. Otherwise it loads
    /// Sound/&lt;letter&gt;_puzzle/&lt;voice name&gt;/&lt;index&gt;_&lt;name&gt;, with the name
    /// lower-cased and spaces removed. For letter b, index 3, the Girl voice and the name Big Ball,
    /// that is Sound/b_puzzle/Girl/3_bigball. index must parse as an integer.
    /// </summary>
    public static AudioClip LoadAudio(string aLetter, string index, VoiceMode voiceMode)
    {
        if (voiceMode == VoiceMode.Dinosaur)
            return LoadDinosaur();

        string audioPath = "Sound/" + aLetter + "_puzzle/" + Enum.GetName(typeof(VoiceMode), voiceMode) + "/" + 
                index + "_" + 
                LoadName(aLetter, int.Parse(index), GameManager.peiceNames, true).ToLower();
        AudioClip ret = (AudioClip)Resources.Load(audioPath, typeof(AudioClip));
        // A missing clip is only logged, and null is returned; the int overload below returns null
        // without logging.
        if (ret == null)
            Debug.Log("NULL audio clip from: "  + audioPath);
        return ret;
    }

    /// <summary>
    /// Builds the same path as the overload above but takes the voice as its integer value;
    /// Enum.GetName maps it back to the member name.
    /// </summary>
    public static AudioClip LoadAudio(string aLetter, string index, int voiceMode)
    {
        if (voiceMode == (int)VoiceMode.Dinosaur)
            return LoadDinosaur();

        string audioPath = "Sound/" + aLetter + "_puzzle/" + Enum.GetName(typeof(VoiceMode), voiceMode) + "/" +
                index + "_" +
                LoadName(aLetter, int.Parse(index), GameManager.peiceNames, true).ToLower();
        return (AudioClip)Resources.Load(audioPath, typeof(AudioClip));
    }

    public static AudioClip LoadDinosaur()
    {
        // The upper bound of the integer Range is excluded.
        int random = UnityEngine.Random.Range(0, DINO_SOUNDS);
        return (AudioClip)Resources.Load("Sound/Dinosaur/" + random);
    }

    /// <summary>
    /// Loads the art.
    /// </summary>
    /// <param name="index">Index.</param>
    /// <param name="aLetter">A letter.</param>
    /// <param name="aMode">A mode.</param> 
    /// <param name="aUp">If set to <c>true</c> a up.</param>
    public static Texture LoadArt(string index, string aLetter, GameMode aMode, bool aUp)
    {
        // The path is Art/<letter>_puzzle/<index>, then a mode part, then up or down. Silhouette
        // uses the silhouette art only for the down image and the colour art for up, so index 2 of
        // letter b gives 2_sh_down and 2_color_up. A mode that matches no case adds nothing,
        // giving for example 2up.
        string artPath = "Art/" + aLetter + "_puzzle/" + index;
        switch (aMode)
        {
            case GameMode.Line:
                artPath += "_line_";
                break;
            case GameMode.FullColor:
                artPath += "_color_";
                break;
            case GameMode.Silhouette:
                if (!aUp)
                    artPath += "_sh_";
                else
                    artPath += "_color_";
                break;
        }
        if (aUp)
            artPath += "up";
        else
            artPath += "down";
        return (Texture)Resources.Load(artPath);
    }
}
