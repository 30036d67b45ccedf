/*
 * Holds the player's name, look and resource counts in the shared model; decoders mostly set these
 * properties one by one, while createVO fills every property whose name matches a reply key
 * through VO.update.
 */
using System;
using LitJson;

public class UserVO:VO
{
    public static Type type = null;

    public UserVO()
	{
	}


    public string UserName { get; set; }
    public int Gold { get; set; }
    public string Skin { get; set; }
    public int Gender { get; set; }
    /// <summary>
    /// CollectWalletGold sets this to returned Gold minus held Gold.
    /// </summary>
    public int getGold {get;set;}
    public int Capacity { get; set; }
    public int PerMinuteDrop { get; set; }
    public int Srp { get; set; }
    public int Shovel { get; set; }
    public int Debris { get; set; }
    public int Diam { get; set; }
    public int Wallet { get; set; }
    public int PayCount { get; set; }
    public int Iron { get; set; }

    public int AdvenId { get; set; }
    public int NewValue { get; set; }



    public static UserVO createVO(JsonData value)
    {
        UserVO vo = new UserVO();

        if (type == null)
            type = vo.GetType();

        VO.update(vo, value, type);

        return vo;

    }



}
