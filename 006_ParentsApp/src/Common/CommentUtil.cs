/*
 * Counts text by grapheme clusters, the characters a user sees, so an emoji built from several
 * code points counts as one. It also checks whether a comment display flag allows showing in the
 * app, and whether a string is a positive integer.
 */
using GraphemeSplitter;
using ParentsApp.Models.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParentsApp.Common;

/// <summary>
/// コメントユーティリティクラス
/// </summary>
public static class CommentUtil
{
    #region 文字数カウント
    /// <summary>
    ///  文字リスト
    /// </summary>
    public static List<string> GetWordListWithGraphemeCluster(string word)
    {
        // Each cluster the GraphemeSplitter enumerator yields becomes one list entry, in text
        // order.
        return ToList(new StringSplitter.GraphemeEnumerator(word));
    }

    /// <summary>
    /// 文字数をカウントする
    /// </summary>
    public static int GetWordCountWithGraphemeCluster(string word)
    {

        // The count is the number of clusters, not the number of UTF-16 chars in the string.
        var charactersWithEmojis = GetWordListWithGraphemeCluster(word);

        // NG
        if (charactersWithEmojis == null)
        {
            return -1;
        }

        // OK
        return charactersWithEmojis.Count();
    }

    /// <summary>
    /// GraphemeCluster文字を含めた変換処理
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    private static List<string> ToList(StringSplitter.GraphemeEnumerator e)
    {
        List<string> emojiWords = new List<string>();
        while (e.MoveNext())
        {
            emojiWords.Add(e.Current.ToString());
        }
        return emojiWords;
    }
    #endregion 文字数カウント

    /// <summary>
    /// コメント表示フラグから表示有無を返す
    /// </summary>
    /// <param name="commentDisplayFlag"></param>
    /// <returns></returns>
    public static bool IsCommentDisplay(string commentDisplayFlag)
    {
        // Only these two constants mean the comment is shown; any other value, including null,
        // gives false.
        if(commentDisplayFlag == Const.DISPLAY_COMMENT_FOR_APP_AND_KJSITE
            || commentDisplayFlag == Const.DISPLAY_COMMENT_FOR_APP)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 1以上の数値文字列かどうかを判断する
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool IsOneOrOrverStr(string value)
    {
        bool wkResult = false;
        try
        {
            // Null, non-numeric or out-of-range input makes int.Parse throw, and the catch turns
            // that into false; "0" and "-3" give false and "5" gives true.
            if(int.Parse(value) > 0)
            {
                wkResult = true;
            }
        }
        catch (Exception)
        {

        }
        return wkResult;
    }
}
