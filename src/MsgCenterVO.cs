/*
 * Holds one message-center entry, filled by VO.update from keys matching its property names; Id is
 * what SyncMessageCenter deduplicates on and what ClaimMessageReward and RemoveMessage look up.
 */
using System;
using LitJson;

public class MsgCenterVO:VO
{
    public static Type type = null;

    public MsgCenterVO()
	{
	}

    /*
     Id :消息ID
Type :奖励类型（1月福利2领取邮件奖励1010 秘密礼物11每日礼物）
Data1:奖励道具
Data2:备用
Data3: 备用
Data4: 备用
IsGet: 是否领取0领取1已领取
Skin：斧头
     **/

    public int Id { get; set; }
    public int Type { get; set; }
    public string Data1 { get; set; }
    public string Data2 { get; set; }
    public string Data3 { get; set; }
    public string Data4 { get; set; }
    /// <summary>
    /// ClaimMessageReward sets this to 1 after a claim.
    /// </summary>
    public int IsGet { get; set; }
    public string Skin { get; set; }


    public static MsgCenterVO createVO(JsonData value)
    {
        MsgCenterVO vo = new MsgCenterVO();

        if (type == null)
            type = vo.GetType();
        VO.update(vo, value, type);

        return vo;

    }

}
