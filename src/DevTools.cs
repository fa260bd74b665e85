/*
 * Writes text listings to files in the working directory. PrintPieceNames reads each public field
 * of PeiceNames from GameManager.peiceNames as a string array and writes it in lower case under a
 * letter heading starting at 'a'. PrintSoundNames lists, for each letter a to z, the sound file
 * names in one voice's folder under Assets/Resources/Sound.
 */
using UnityEngine;
using System;
using System.IO;
using System.Reflection;

public class DevTools : MonoBehaviour 
{

	// Use this for initialization
	void Start ()
	{
	}
	
	public void PrintPieceNames()
	{
		string fileName = "PieceNames_List.txt";
		
		FileStream fs = new FileStream( fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite );
		
		StreamWriter sw = new StreamWriter(fs);
		sw.WriteLine();
		
		// Grab all the fields in the peiceNames struct.
		Type ourType = typeof(PeiceNames);
		
		FieldInfo[] fiArray = ourType.GetFields();
		Debug.Log("fiArray Length: " + fiArray.Length);

		// Each field gets the next letter, so the first field is headed 'a', the second 'b' and so
		// on.
		char c = 'a';	
		
		// Simple look through al the fields
		foreach(FieldInfo fi in fiArray)
		{
			sw.WriteLine(c);
			
			string[] strArr = (string[]) fi.GetValue( GameManager.peiceNames );
			if( strArr != null )
				Debug.Log("strArr Length: " + strArr.Length);
			foreach(string s in strArr)
			{
				sw.WriteLine(s.ToLower());
			}
			
			sw.WriteLine();
			
			++c;
		
			Debug.Log(fi.Name);
		}
	
		sw.Flush();
		fs.Close();
	}
	
	public void PrintSoundNames(VoiceMode voiceMode )
	{		
		string voiceName = Enum.GetName(typeof(VoiceMode),voiceMode);
		
		string fileName = "soundsList_" + voiceName + ".txt";

		char c = 'a';
		
		FileStream fs = new FileStream( fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite );
		
		StreamWriter sw = new StreamWriter(fs);
		sw.WriteLine();

		// Runs 26 times, 'a' to 'z'. Directory.GetFiles throws DirectoryNotFoundException if a
		// letter's folder is missing.
		for(int j = 0; j < 26; ++j)
		{			
			string path = "Assets/Resources/Sound/" + c + "_puzzle/" + voiceName + "/";
		
			string[] sa = Directory.GetFiles(path);
		
			sw.WriteLine(c);

			foreach(string s in sa)
			{
				// Skips the .meta files that Unity keeps beside each asset.
				if( !s.EndsWith("meta") )
				{
					int nameIdx = s.LastIndexOf('_');
					int endIdx = s.LastIndexOf('.');
					// Takes the text between the last '_' and the last '.'. For example, a file
					// named x_apple.wav gives "apple".
					string sName = s.Substring(nameIdx+1,(endIdx-nameIdx-1));
					sw.WriteLine(sName);
				}
				
			}
			
			sw.WriteLine();
			
			++c;
		}

		sw.Flush();
		sw.Close();
	}

	// Update is called once per frame
	void Update () 
	{
	}
}
