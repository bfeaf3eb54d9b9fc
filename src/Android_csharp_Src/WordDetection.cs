/*
 * Finds which of three fixed words occur in a text and masks them. DetectIllegalWords returns the
 * matches in the array's order, and Filter replaces every occurrence of each match with the mask
 * repeated once per character.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 敏感词检测
/// </summary>
public static class WordDetection
{
    //冒充系统/客服/GM的词
    private static readonly string[] illegalWords = { "系统", "客服", "GM" };

    /// <summary>
    /// 把敏感词的每个字替换成 mask
    /// </summary>
    public static string Filter(string text, string mask)
    {
        foreach (var word in DetectIllegalWords(text))
        {
            // Replace with string arguments is ordinal and case-sensitive, so "gm" is left alone.
            // The mask is repeated, not cut, so mask "**" turns "GM" (2 chars) into "********".
            text = text.Replace(word, string.Concat(Enumerable.Repeat(mask, word.Length)));
        }
        return text;
    }

    /// <summary>
    /// 找出文本里的敏感词
    /// </summary>
    public static List<string> DetectIllegalWords(string text)
    {
        var words = new List<string>();
        foreach (var word in illegalWords)
        {
            if (text.Contains(word))
            {
                words.Add(word);
            }
        }
        return words;
    }
}
