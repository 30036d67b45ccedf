/*
 * Holds science state rebuilt from a reply: five required integers plus optional node and skill
 * lists. ScienceNodeVO and ScienceSkillVO read positional arrays rather than named keys, so
 * element order in the reply matters. Each createVO call builds a new ScienceVO, so lists never
 * carry over between replies.
 */
using System.Collections.Generic;
using LitJson;

public class ScienceVO:VO
{

    public ScienceVO()
	{
	}

    /*
     Srp: 斯瑞普
UseSrp: 升级消耗的Srp
NewSkill: 是否有新技能树1是，0否
     * */
    public int Srp { get; set; }
    public int UseSrp { get; set; }
    public int NewSkill { get; set; }
    public int Gold { get; set; }
    public int Iron { get; set; }

    //技能树里每个节点的情况
    public List<ScienceNodeVO> nodelist = new List<ScienceNodeVO>();
    //英雄拥有的技能
    public List<ScienceSkillVO> skilllist = new List<ScienceSkillVO>();

    public static ScienceVO createVO(JsonData value)
    {
        ScienceVO vo = new ScienceVO();

        // Srp, Gold, Iron, UseSrp and NewSkill are read unconditionally and must be integer
        // strings; a missing TechList or LeadSkill leaves that list empty.
        vo.Srp = int.Parse(value["Srp"].ToString());
        vo.Gold = int.Parse(value["Gold"].ToString());
        vo.Iron = int.Parse(value["Iron"].ToString());
        vo.UseSrp = int.Parse(value["UseSrp"].ToString());
        vo.NewSkill = int.Parse(value["NewSkill"].ToString());

        if (Unit.hasKey(value, "TechList"))
        {
            JsonData jd = value["TechList"];
            for (int i = 0; i < jd.Count; i++)
            {
                vo.nodelist.Add(ScienceNodeVO.createVO(jd[i]));
            }
        }

        if (Unit.hasKey(value, "LeadSkill"))
        {
            JsonData jd = value["LeadSkill"];
            for (int i = 0; i < jd.Count; i++)
            {
                vo.skilllist.Add(ScienceSkillVO.createVO(jd[i]));
            }
        }

        return vo;


    }


}

public class ScienceNodeVO : VO
{
    public int id;
    public int lv;
    public int type;

    public ScienceNodeVO()
    {

    }

    public static ScienceNodeVO createVO(JsonData value)
    {
        // Each tech entry is an array [id, lv, type], e.g. [5, 2, 1] gives id 5, lv 2, type 1;
        // extra elements are ignored.
        ScienceNodeVO vo = new ScienceNodeVO()
        {
            id = int.Parse(value[0].ToString()),
            lv = int.Parse(value[1].ToString()),
            type = int.Parse(value[2].ToString()),
        };
        return vo;
    }

}

public class ScienceSkillVO : VO
{
    public int id;
    public int type;

    public ScienceSkillVO()
    {

    }

    public static ScienceSkillVO createVO(JsonData value)
    {
        // Each skill entry is a two-element array [id, type].
        ScienceSkillVO vo = new ScienceSkillVO()
        {
            id = int.Parse(value[0].ToString()),
            type = int.Parse(value[1].ToString()),

        };
        return vo;
    }




}
