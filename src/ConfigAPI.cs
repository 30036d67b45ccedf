/// <summary>
/// One row class per Config table, with the columns that the code reads.
/// </summary>
public class TipAPI : APIBase
{
    public int ID { get; set; }
    /// <summary>
    /// Name of the TipBase class that shows this tip.
    /// </summary>
    public string TipClass { get; set; }
}

public class HeroProfessionAPI : APIBase
{
    public int ID { get; set; }
    public string Name { get; set; }
}

public class ScienceAPI : APIBase
{
    public int ID { get; set; }
    public int Type { get; set; }
    public int LV { get; set; }
}

public class CurrencyAPI : APIBase
{
    public int ID { get; set; }
    /// <summary>
    /// The UserVO property that holds this currency.
    /// </summary>
    public string FIELD { get; set; }
}

public class NewPlayerAPI : APIBase
{
    /// <summary>
    /// The tutorial step, as in UserVO.NewValue.
    /// </summary>
    public int ID { get; set; }
    public string Desc { get; set; }
}

public class SoundAPI : APIBase { }
public class BoneAPI : APIBase { }
public class PubRecruitAPI : APIBase { }
public class GeXingAPI : APIBase { }
public class EquipmentAPI : APIBase { }
public class EnchantmentNameAPI : APIBase { }
public class MaterialAPI : APIBase { }
public class MazeAPI : APIBase { }
public class AdvenEventAPI : APIBase { }
public class SkinAPI : APIBase { }
public class StrangerAPI : APIBase { }
public class ChainAdditionAPI : APIBase { }
public class ActionAPI : APIBase { }
public class SkillAPI : APIBase { }
public class MonsterAPI : APIBase { }
public class EquipSkinAPI : APIBase { }
public class LeaderSkinAPI : APIBase { }
public class RandomSkinAPI : APIBase { }
public class SmithPageAPI : APIBase { }
public class ActionTimeAPI : APIBase { }
