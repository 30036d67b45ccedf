/*
 * Hero data that VO.update fills from a server reply. After the update, the comma-separated Skill
 * string is parsed into skillList.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class HeroVO : VO
{
    public HeroVO()
    {
    }

    public int Id { get; set; }
    public int CId { get; set; }
    public string Name { get; set; }
    public int Status { get; set; }
    public int BATK { get; set; }
    public int BHP { get; set; }
    public int Color1 { get; set; }
    public int Color2 { get; set; }
    public int Color3 { get; set; }
    public int Color4 { get; set; }
    /// <summary>
    /// The hero's skill ids, comma-separated; skillList holds them as numbers.
    /// </summary>
    public string Skill { get; set; }
    public int MatingTime { get; set; }
    public int Time { get; set; }
    public int DropTime { get; set; }

    public List<int> skillList = new List<int>();

    public void updateSkillList(List<int> list)
    {
        // The list is copied, so later changes to the caller's list do not reach the hero.
        skillList = new List<int>(list);
    }

    /// <summary>
    /// Fills a new hero, or updates into and returns it.
    /// </summary>
    public static HeroVO createVO(JsonData value, HeroVO into = null)
    {
        // When into is given, that same object is updated in place and returned, so code that
        // already holds it sees the new values.
        HeroVO vo = into ?? new HeroVO();
        VO.update(vo, value);
        List<int> list = new List<int>();
        // Empty entries are dropped, so "12,,40" gives [12, 40] and a null Skill gives an empty
        // list. An entry that is not a number makes int.Parse throw.
        foreach (string id in (vo.Skill ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            list.Add(int.Parse(id));
        }
        vo.updateSkillList(list);
        return vo;
    }
}
