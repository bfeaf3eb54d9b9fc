/*
 * Holds a list of IteamInfo entries that starts out empty, so callers can add entries without
 * creating the list first.
 */
using System.Collections.Generic;
using ATM;

public class PackBackPageIteam
{
    public List<IteamInfo> iteams = new List<IteamInfo>();
}
