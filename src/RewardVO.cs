/*
 * Parses reward strings into type, ID and Count triples.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class RewardVO:VO
{
    public int type;
    public int ID;
    public int Count;

    public RewardVO()
    {

    }

    public static RewardVO createVO(string value)
    {
        // Needs at least three integer pieces; "2|17|5" gives type 2, ID 17, Count 5.
        string[] temp = value.Split('|');

        RewardVO vo = new RewardVO()
        {
            type = int.Parse(temp[0]),
            ID = int.Parse(temp[1]),
            Count = int.Parse(temp[2]),
        };

        return vo;


    }

    public static List<RewardVO> createVoList(string value)
    {
        List<RewardVO> list = new List<RewardVO>();

        // Entries are comma-separated, so "2|17|5,1|3|10" gives two rewards; an empty string makes
        // int.Parse throw.
        string[] temp = value.Split(',');

        for (int i = 0; i < temp.Length; i++)
        {
            list.Add(createVO(temp[i]));
        }

        return list;

    }


}
