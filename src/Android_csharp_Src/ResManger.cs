/*
 * Loads sprites from Resources under Icon/ and keeps each loaded one in a dictionary keyed by the
 * bare name, so repeated requests return the same Sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ResManger : MonoBehaviour
{
    public static ResManger instance;
    private Dictionary<string, Sprite> spritePool = new Dictionary<string, Sprite>();
    // Start is called before the first frame update
    void Start()
    {
        // instance is assigned in Start, so it stays null until this component's Start has run.
        instance = this;
    }
    public Sprite LoadSprite(string name)
    {
        string path = "Icon/" + name;
        if (spritePool.ContainsKey(name))
        {
            return spritePool[name];
        }
        else
        {
            Sprite sp = Resources.Load(path, typeof(Sprite)) as Sprite;
            // Failed loads are not cached: each request for a missing name tries Resources again,
            // logs, and returns null.
            if (sp != null)
            {
                spritePool.Add(name, sp);
                return sp;
            }
        }
        Debug.Log("can't load sprite, sprite name : " + name);
        return null;
    }
}
