using System.Collections.Generic;

public class PackBackPageIteam
{
    public List<IteamInfo> iteams = new List<IteamInfo>();
}
