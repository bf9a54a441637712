/*
 * Checks that a string contains only characters from a permitted set. ZenginValidation supplies
 * the set, and the shared DoValidate scan does the check.
 */
using System;

namespace Core.Common
{
    /// <summary>文字列の入力チェック定義クラスです。</summary>
    public abstract class CustomValidation
    {
        /// <summary>
        /// Compares each single character of str against every character of letters and returns
        /// false at the first character with no match. An empty str returns true. With an empty
        /// letters string the inner loop never runs, so every str passes. A null str throws when
        /// Length is read. Example with the Zengin set: "AB1" passes, while "Ab" fails at 'b'
        /// because lowercase letters are not in the set.
        /// </summary>
        protected static bool  DoValidate(String str, String letters)
        {
            for (int i = 0; i < str.Length; i++)
            {
                String tmpStr = str.Substring(i, 1);
                for (int j = 0; j < letters.Length; j++)
                {
                    try
                    {
                        string tmpletters = "";
                        tmpletters = letters.Substring(j, 1);
                        if (tmpStr == tmpletters)
                        {
                            break;
                        }
                        else if (j == letters.Length - 1)
                        {
                            // 許可文字以外の文字を検知したのでfalseを返す
                            return false;
                        }
                    }
                    catch (System.ArgumentOutOfRangeException)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }

    /// <summary>全銀協使用可能文字の入力文字列チェッククラスです。</summary>
    public class ZenginValidation : CustomValidation
    {
        /// <summary>
        /// The permitted set is digits, uppercase ASCII letters, half-width katakana, the two
        /// half-width sound marks, space and the listed punctuation. Lowercase and full-width
        /// characters fail. A few symbols appear twice, which only changes where the match is
        /// found, not the result.
        /// </summary>
        private static String permittedLetters = "1234567890"
                               + "ABCDEFGHIJKLMNOPQRSTUVWXYZ"
                               + "ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝ"
                               + "-?%(),,../#-<>*:;+@'=|&_\"\\ ﾟﾞ";
        public static bool Validate(String str)
        {
            return DoValidate(str, permittedLetters);
        }
    }
}
