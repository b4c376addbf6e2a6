using UnityEngine;
using System.IO;
using System;

/// <summary>
/// Writes SecretPlaceLevel1 to SecretPlaceLevel30 source files from maps/n.dat and texts/n.dat
/// under path.
/// </summary>
public class LevelGenerator : MonoBehaviour
{
	string path					= "/Users/user/Documents/U/HOMain";

	void Start ()
	{
		for (int n = 1; n <= 30; ++n)
		{
			FileInfo fi				= new FileInfo(path + "/levels/SecretPlaceLevel" + n + ".cs");
			using StreamWriter sw	= new StreamWriter(fi.Create());
			sw.WriteLine("using UnityEngine;");
			sw.WriteLine("using System.Collections;");
			sw.WriteLine(string.Empty);
			sw.WriteLine("public class SecretPlaceLevel" + n + " : Level");
			sw.WriteLine("{");
			sw.WriteLine("\tvoid Awake ()");
			sw.WriteLine("\t{");
			sw.WriteLine("\t\tnumber = " + n + ";");
			sw.WriteLine(string.Empty);
			
			FileInfo fi_map			= new FileInfo(path + "/maps/" + n + ".dat");
			FileInfo fi_text		= new FileInfo(path + "/texts/" + n + ".dat");
			
			using StreamReader sr_map	= fi_map.OpenText();
			using StreamReader sr_text	= fi_text.OpenText();
			
			// Both data files need at least Item.COUNT lines; a short file gives null and Split
			// throws.
			for (int i = 0; i < Item.COUNT; ++i)
			{
				string smap			= sr_map.ReadLine();
				string stext		= sr_text.ReadLine();
				
				// Map tokens 1 to 4 are pasted into the source as written; token 0 is ignored.
				string[] map_tokens	= smap.Split(' ');
				string[] text_words	= stext.Split(' ');
				
				// Drops the first word of the text line and rejoins the rest with single spaces,
				// so "7 red apple" becomes "red apple". A one-word line is kept whole. Quotes and
				// backslashes are escaped for the string literal.
				stext				= string.Empty;
				for (int j = 1; j < text_words.Length - 1; ++j)
					stext			+= text_words[j] + " ";							
				stext				+= text_words[text_words.Length - 1];
				
				string line			= "\t\titems[" + i + "] = new Item (" + 
										map_tokens[1] + ", " + 
										map_tokens[2] + ", " + 
										map_tokens[3] + "f, " +
										map_tokens[4] + ", \"" +
										 stext.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\");";
				sw.WriteLine(line);
			}
			sr_map.Close();
			sr_text.Close();
			
			sw.WriteLine("\t}");
			sw.WriteLine("}");
			sw.Close();
		}
	}
}
