/*
 * Replaces a Text component's content at startup with the entry found under that content used as a
 * key. Tables are built for two language slots, but the lookup reads only the en_EN table, and an
 * unknown key leaves the text unchanged.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class TranslateText : MonoBehaviour {

	private Hashtable[] translations; 

	/// <summary>
	/// Index into the translations array, not a locale code understood elsewhere.
	/// </summary>
	private const int ru_RU = 1;

	private const int en_EN = 0;

	private void Start()
	{
		InitTranslations(); 
		Text text = GetComponent<Text>();
		String key = text.text;
		text.text = GetTranslation(key);
	}

	private string GetTranslation(string keyToTranslate)
	{
		int languageFlag = en_EN; 

		if (translations[languageFlag].ContainsKey (keyToTranslate)) {
			return translations [languageFlag] [keyToTranslate].ToString();
		} else {
			// Falling back to the key means untranslated labels still show their original text.
			return keyToTranslate;
		}
	}

	private void InitTranslations()
	{
		// Array size 2 matches the two index constants, en_EN at 0 and ru_RU at 1.
		translations = new Hashtable[2];

		int languageFlag = en_EN; 
		translations [languageFlag] = new Hashtable ();
		translations[languageFlag].Add("scavenge","Scavenge");

		languageFlag = ru_RU; 
		translations[languageFlag] = new Hashtable ();
		translations[languageFlag].Add("scavenge","ваших тестеров");
	}

}
