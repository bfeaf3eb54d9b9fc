/*
 * Reply types for tower actions, serialized by MessagePack at their Key positions. Most carry only
 * an int Result; TakeMedicineResponse adds a double named Double, and WashDanResponse adds
 * attribute and point counts.
 */
using System.Collections.Generic;
using MessagePack;

namespace ChatApp.Shared
{
    [MessagePackObject]
    public class Take66Response
    {
        [Key(0)] public int Result { set; get; }
        /// <summary>
        /// TowerAttr has no initializer and stays null unless set.
        /// </summary>
        [Key(1)] public TowerAttr TowerAttr { set; get; }
    }

    [MessagePackObject]
    public class TakeMedicineResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public double Double { set; get; }
    }

    [MessagePackObject]
    public class TakeSkillBookResponse
    {
        [Key(0)] public int Result { set; get; }
        /// <summary>
        /// SkillIds starts as an empty list, not null.
        /// </summary>
        [Key(1)] public List<int> SkillIds { set; get; } = new List<int>();
    }

    [MessagePackObject]
    public class WashDanResponse
    {
        [Key(0)] public int Result { set; get; }
        [Key(1)] public int AttrType { set; get; }
        [Key(2)] public int Points { set; get; }
        [Key(3)] public int AttrPoints { set; get; }
    }

    [MessagePackObject]
    public class LevelUpResponse
    {
        [Key(0)] public int Result { set; get; }
    }

    [MessagePackObject]
    public class AddPointResponse
    {
        [Key(0)] public int Result { set; get; }
    }
}
