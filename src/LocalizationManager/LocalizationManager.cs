/*
 * A lazily created plain C# singleton that holds key-to-text tables loaded from the Resources text
 * assets zh and en, plus the current language. Each line is split on '=' into a key and value. A
 * line without '=' throws, a duplicate key makes Dictionary.Add throw, and text after a second '='
 * is dropped. On first access, GetInstance picks the saved language, or chooses one from the
 * channel when none is saved, which requires Constant.instance to exist then. GetValue reads the
 * English table for any language except zh and returns null for unknown keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager
{
	private static LocalizationManager _instance;
	private const string chinese = "zh";
	private const string english = "en";
	/// <summary>
	/// 语言
	/// </summary>
	public string language = "zh";

	Dictionary<string, string> chineseTexts = new Dictionary<string, string>();
	Dictionary<string, string> englishTexts = new Dictionary<string, string>();
	/// <summary>
	/// 构造函数，加载文字信息
	/// </summary>
	public LocalizationManager()
	{
		TextAsset binAsset = Resources.Load<TextAsset>(chinese);
		string text = binAsset.text;
		string[] texts = text.Split('\n');
		foreach (string line in texts)
		{
			if (string.IsNullOrEmpty(line))
			{
				continue;
			}
			string[] splits = line.Split('=');
			chineseTexts.Add(splits[0],splits[1]);
		}
		 binAsset = Resources.Load<TextAsset>(english);
		 text = binAsset.text;
		 texts = text.Split('\n');
		foreach (string line in texts)
		{
			if (string.IsNullOrEmpty(line))
			{
				continue;
			}
			string[] splits = line.Split('=');
			englishTexts.Add(splits[0], splits[1]);
		}
	}
	public static LocalizationManager GetInstance
	{
		get
		{
			if (_instance==null)
			{
				_instance = new LocalizationManager();
				if (!PlayerPrefs.HasKey("lang"))
				{
					
						if (Constant.instance.getChannel()=="overseas")
						{
							PlayerPrefs.SetString("lang", english);
						}else
						{
							PlayerPrefs.SetString("lang", chinese);
						}
						
					
				}
				// Runs after the fallback above, so the saved key always exists here, and setLang
				// writes the same value back.
				_instance.setLang(PlayerPrefs.GetString("lang"));
			}
			return _instance;
		}
	}
	/// <summary>
	/// 设置语言
	/// </summary>
	public void setLang(string lan)
	{
		this.language = lan;
		// Persisting here means components that poll language and later launches both see the same
		// choice.
		PlayerPrefs.SetString("lang", lan);
	}
	/// <summary>
	/// 得到键对应的字符串
	/// </summary>
	public string GetValue(string key)
	{
		if (language ==chinese)
		{
			if (!chineseTexts.ContainsKey(key))
			{
				return null;
			}
			string value = null;
			
			chineseTexts.TryGetValue(key, out value);
			return value;
		}else
		{
			if (!englishTexts.ContainsKey(key))
			{
				return null;
			}
			string value = null;
			englishTexts.TryGetValue(key, out value);
			return value;
		}
		
	}
}
