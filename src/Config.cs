/*
 * Keeps a process-wide set of configuration tables, each keyed by one of the string constants
 * below. addConfig takes a JSON object whose keys are table names, finds or creates the Tabel for
 * each key, and has it turn that key's array into rows of the matching APIBase subclass. The
 * getApi methods then read rows back by table name. Calls to addConfig add to what earlier calls
 * loaded until Reset drops every table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
/// <summary>
/// Base of every config row type: Tabel.addNode puts each converted field here under its JSON key,
/// and the lookups in Tabel compare against these entries.
/// </summary>
public class APIBase
{
	public Dictionary<string, object> Key = new Dictionary<string, object>();
}
public class Config
{
	public const string Tip = "1eab470a6f707b92e15040773251a746";

	public const string Sound = "9d07e0e08af7f96cf45be0112b9ccfbe";

	public const string Bone = "d790f0e7721581ed25c97eef3f5e9021";

	public const string PubRecruit = "298fb7b0b4220674081a08a60d9dfe64";

	public const string HeroProfession = "1a303c53321fa6c0c2481f125f9e3ea5";

	public const string GeXing = "c0288872b021349bfa13a0f87ff9c1d7";

	public const string Equipment = "16b2f9ea1e2c54c9a37e70a6d128b54d";

	public const string EnchantmentName = "5131f21e9bda9d8b201b6ec16780f1a8";

	public const string Material = "11b1cc6ad60c6f3662aee3ab5f942d1a";

	public const string Maze = "98200bbfeb44363c495e9d46c70648c2";

	public const string AdvenEvent = "cd5a6c3f0b924ce663e8d48e44eecf2c";

	public const string Skin = "38d278fdf2c2b4d66e3400fd2a28cf8b";

	public const string Stranger = "8ac29ea4807d67e936e72537fdf0990b";

	public const string ChainAddition = "2a0c868c92faa4e7dd0b373fd3a8c0c1";

	public const string Action = "b5eddc5699897389de8c08deb0a10802";

	public const string SkillAPI = "cea1ff7dab77dc70bbb2ec695e699d29";

	public const string Monster = "654ef68db181f24cc103a3b6ce0c6364";

	public const string EquipSkin = "aabef4974c875cdd487ca52e37dbaeaf";

	public const string LeaderSkin = "0c84d82caa2d180c9dced8f6c315c31e";

	public const string RandomSkin = "401ad3dbfdc7a1b0ee499a6b808a0640";

	public const string Science = "039ca77ae38c6475dec5c793b3912a73";

	public const string Currency = "c2028769ecbee8d85261c0dcf6fa6a11";

	public const string SmithPage = "d11db623999f551be9631add68a17fce";

	public const string ActionTime = "4ae50557409d93f51baba001d7ee434c";

	public const string NewPlayer = "750d6397054e4c37aa720a7c9774e2f5";

	/// <summary>
	/// Created lazily by instance and assigned nowhere else, so every caller shares one table set.
	/// </summary>
	private static Config _instance;

	private static Dictionary<string, int> cz;

	/// <summary>
	/// Maps a table name to its table; addConfig registers entries here, while getTabel only reads
	/// them.
	/// </summary>
	private Dictionary<string, Tabel> TabelList = new Dictionary<string, Tabel>();

	public static Config instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new Config();
			}
			return _instance;
		}
	}

	/// <summary>
	/// A table that is already present is reused, so loading the same name twice appends the second
	/// array's rows after the first. A key that matches none of the constants still gets an empty
	/// Tabel registered, because the switch below adds nothing for it.
	/// </summary>
	public void addConfig(JsonData obj)
	{
		foreach (string name in (obj as IDictionary).Keys)
		{
			Tabel tabel = null;
			if (this.TabelList.ContainsKey(name))
			{
				tabel = this.TabelList[name];
			}
			else
			{
				tabel = new Tabel();
                tabel.name = name;
                TabelList.Add(tabel.name, tabel);
            }
			// Each constant picks the row type that Tabel.addNode builds for that table's array.
			switch (name)
			{
				case Config.Tip:
					tabel.addNode<TipAPI>(obj[name]);
					break;
				case Config.Sound:
					tabel.addNode<SoundAPI>(obj[name]);
					break;
				case Config.Bone:
					tabel.addNode<BoneAPI>(obj[name]);
					break;
				case Config.PubRecruit:
					tabel.addNode<PubRecruitAPI>(obj[name]);
					break;
				case Config.HeroProfession:
					tabel.addNode<HeroProfessionAPI>(obj[name]);
					break;
				case Config.GeXing:
					tabel.addNode<GeXingAPI>(obj[name]);
					break;
				case Config.Equipment:
					tabel.addNode<EquipmentAPI>(obj[name]);
					break;
				case Config.Material:
					tabel.addNode<MaterialAPI>(obj[name]);
					break;
				case Config.EnchantmentName:
					tabel.addNode<EnchantmentNameAPI>(obj[name]);
					break;
				case Config.Maze:
					tabel.addNode<MazeAPI>(obj[name]);
					break;
				case Config.AdvenEvent:
					tabel.addNode<AdvenEventAPI>(obj[name]);
					break;
				case Config.Skin:
					tabel.addNode<SkinAPI>(obj[name]);
					break;
				case Config.Stranger:
					tabel.addNode<StrangerAPI>(obj[name]);
					break;
				case Config.ChainAddition:
					tabel.addNode<ChainAdditionAPI>(obj[name]);
					break;
				case Config.Action:
					tabel.addNode<ActionAPI>(obj[name]);
					break;
				case Config.SkillAPI:
					tabel.addNode<SkillAPI>(obj[name]);
					break;
				case Config.Monster:
					tabel.addNode<MonsterAPI>(obj[name]);
					break;
				case Config.EquipSkin:
					tabel.addNode<EquipSkinAPI>(obj[name]);
					break;
				case Config.LeaderSkin:
					tabel.addNode<LeaderSkinAPI>(obj[name]);
					break;
				case Config.RandomSkin:
					tabel.addNode<RandomSkinAPI>(obj[name]);
					break;
				case Config.Science:
					tabel.addNode<ScienceAPI>(obj[name]);
					break;
				case Config.Currency:
					tabel.addNode<CurrencyAPI>(obj[name]);
					break;
				case Config.SmithPage:
					tabel.addNode<SmithPageAPI>(obj[name]);
					break;
				case Config.ActionTime:
					tabel.addNode<ActionTimeAPI>(obj[name]);
					break;
				case Config.NewPlayer:
					tabel.addNode<NewPlayerAPI>(obj[name]);
					break;
			}
		}
	}

	/// <summary>
	/// Returns the table's live row list, not a copy. For an unknown name, getTabel hands back a
	/// new empty Tabel, so the result is an empty list.
	/// </summary>
	public List<APIBase> getApiList(string tabelName)
	{
		Tabel tabel = this.getTabel(tabelName);
		if (tabel == null)
		{
			return null;
		}
		return tabel.getNodeList();
	}

	/// <summary>
	/// Looks up a row by its ID field through Tabel.getNode. Yields null when no row has that ID,
	/// including for a table that was never loaded.
	/// </summary>
	public APIBase getApiNode(string tabelName, int ID) 
	{
		Tabel tabel = this.getTabel(tabelName);
		if (tabel == null)
		{
			return null;
		}
		return tabel.getNode(ID);
	}

	public APIBase getApiNode(string tabelName, List<string> keys, List<object> values)
	{
		Tabel tabel = this.getTabel(tabelName);
		if (tabel == null)
		{
			return null;
		}
		return tabel.getNode(keys, values);
	}

	/// <summary>
	/// An unknown name yields a fresh Tabel that is not added to TabelList, so lookups never create
	/// tables; only addConfig does.
	/// </summary>
	private Tabel getTabel(string name)
	{
		Tabel tabel = null;
		if (this.TabelList.ContainsKey(name))
		{
			tabel = this.TabelList[name];
		}
		else
		{
			tabel = new Tabel();
			tabel.name = name;
		}
		return tabel;
	}

	/// <summary>
	/// Drops every loaded table at once, so the next addConfig starts from empty tables.
	/// </summary>
	public void Reset()
	{
		this.TabelList = new Dictionary<string, Tabel>();
	}
}
