/*
 * Loads one XML language file at Awake, chosen by the static changeLang, into a dictionary keyed
 * by each liba element's slovo attribute. GetText then looks up that dictionary.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;

using UnityEngine;
using UnityEngine.UI;

public class LangManager : MonoBehaviour
{
	public TextAsset Eng_Lang;
	public TextAsset RUS_Lang;

	public static string changeLang = "Rus"; //"Rus" or "Eng"

	XmlTextReader reader;
	private Dictionary<string, string> libraryLang = new Dictionary<string, string>();

	void Awake()
	{
		// Russian stays the default when changeLang matches neither "Rus" nor "Eng".
		TextAsset textAsset = RUS_Lang;
		if (changeLang == "Rus") { textAsset = RUS_Lang; }
		if (changeLang == "Eng") { textAsset = Eng_Lang; }

		reader = new XmlTextReader (new StringReader (textAsset.text)); 
		reader.XmlResolver = null;

		while (reader.MoveToNextAttribute() ||  reader.Read()) 
		{
			if (reader.Name=="liba") {
				string text_liba = reader.GetAttribute("slovo");
				string textAbzac_liba = reader.ReadElementContentAsString();

				if(text_liba!=null & textAbzac_liba!=null) {
					// Dictionary.Add throws on a duplicate slovo key.
					libraryLang.Add(text_liba,textAbzac_liba);
				}

				Debug.Log("XML key: "+text_liba+" - "+textAbzac_liba);
			}
		}
	}
		
	public string GetText(string text)
	{
		Debug.Log ("Get text: " + text);

		// Spaces are stripped, so "Amely Say" finds the key "AmelySay".
		text = text.Replace (" ", string.Empty);


		// Returned when the key is absent.
		string _returnText = "Netu Texta";
		if (libraryLang.ContainsKey (text)) {
			_returnText = libraryLang [text];
		}

		return _returnText;
	}
}
