/*
 * Turns text into a restricted half-width form in two lookup passes, then validates the result.
 * The first pass maps each character found in ZENGIN_ORIGINAL to the character at the same index
 * of ZENGIN_CONVERTED. The second maps each voiced kana found in ZENGIN_ORIGINAL_DAKUTEN to the
 * two-character pair at twice its index in ZENGIN_CONVERTED_DAKUTEN. Characters found in neither
 * table pass through unchanged. ZenginValidation.Validate then decides whether the result is
 * accepted, and a rejection throws ZenginConversionException. GetConvertedSize runs the whole
 * conversion, so it can throw in the same way.
 */
using System;
using System.Text;

namespace Core.Common
{
    // JIS⇔全銀コードニアコンバート
    public class ZenginConversion
    {
        // 全銀単字
        private const string ZENGIN_ORIGINAL = "１２３４５６７８９０" +       
                                              "abcdefghijklmnopqrstuvwxyz" +  
                                              "ＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺ" + 
                                              "ａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚ" +  
                                              "あいうえおかきくけこさしすせそたちつてとなにぬねのはひふへほ" +  
                                              "まみむめもやゆよらりるれろわゐゑん" +  
                                              "アイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホ" +  
                                              "マミムメモヤユヨラリルレロワヰヱン" +  
                                              "ぁぃぅぇぉっゃゅょゎァィゥェォヵヶッャュョヮ" +
                                              "ｧｨｩｪｫｯｬｭｮー？％（），、．。／＃－＜＞＊：；＋＠’＝｜＆＿”￥" +   
                                              "　　゛　゜‐―ｰ､｡";                                   

        // 半角単字
        private const string ZENGIN_CONVERTED = "1234567890" +      
                                              "ABCDEFGHIJKLMNOPQRSTUVWXYZ" +  
                                              "ABCDEFGHIJKLMNOPQRSTUVWXYZ" +  
                                              "ABCDEFGHIJKLMNOPQRSTUVWXYZ" +  
                                              "ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎ" + 
                                              "ﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜｲｴﾝ" + 
                                              "ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎ" + 
                                              "ﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜｲｴﾝ" + 
                                              "ｱｲｳｴｵﾂﾔﾕﾖﾜｱｲｳｴｵｶｹﾂﾔﾕﾖﾜｱｲｳｴｵﾂﾔﾕﾖ" + 
                                              "-?%(),,../#-<>*:;+@'=|&_\"\\" +  
                                              "  ﾞ ﾟ---,.";

        // 全銀濁音
        private const string  ZENGIN_ORIGINAL_DAKUTEN = 
                                                   "がぎぐげござじずぜぞだぢづでどばびぶべぼぱぴぷぺぽヴガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポ";

        // 半角濁音
        private const string ZENGIN_CONVERTED_DAKUTEN = 
                                                   "ｶﾞｷﾞｸﾞｹﾞｺﾞｻﾞｼﾞｽﾞｾﾞｿﾞﾀﾞﾁﾞﾂﾞﾃﾞﾄﾞﾊﾞﾋﾞﾌﾞﾍﾞﾎﾞﾊﾟﾋﾟﾌﾟﾍﾟﾎﾟｳﾞｶﾞｷﾞｸﾞｹﾞｺﾞｻﾞｼﾞｽﾞｾﾞｿﾞﾀﾞﾁﾞﾂﾞﾃﾞﾄﾞﾊﾞﾋﾞﾌﾞﾍﾞﾎﾞﾊﾟﾋﾟﾌﾟﾍﾟﾎﾟ";


        // メソッド名：変換
        public static string Convert(string valueString)
        {
           
            StringBuilder sb = new StringBuilder();
        
            // 入力文字列の文字１文字づつ 全銀単字から変換
            for( int nPos = 0; nPos < valueString.Length; nPos++ ){
               string comp1 = valueString.Substring(nPos, 1);  
               // IndexOf returns the first match, so where ZENGIN_ORIGINAL repeats a character
               // only its first position counts. The two single-character tables must stay aligned
               // index by index for this lookup to hold.
               if (ZENGIN_ORIGINAL.IndexOf(comp1, StringComparison.Ordinal) != -1)
               {
                    sb.Append(ZENGIN_CONVERTED.Substring(ZENGIN_ORIGINAL.IndexOf(comp1, StringComparison.Ordinal), 1));
               }
               else
               {
                    sb.Append(comp1);
               }
            }
            // 全銀単字から変換した文字列の文字１文字づつ 全銀濁音から変換
            StringBuilder sb2 = new StringBuilder();
            // Runs over the first pass's output. Voiced kana are not in ZENGIN_ORIGINAL, so they
            // reach this pass unchanged.
            for (int nPos = 0; nPos < sb.ToString().Length; nPos++)
            {
                string comp1 = sb.ToString().Substring(nPos, 1);
                if (ZENGIN_ORIGINAL_DAKUTEN.IndexOf(comp1, StringComparison.Ordinal) != -1)
                {
                    // Each voiced entry maps to two characters, so entry i starts at 2*i, e.g.
                    // index 1 reads Substring(2, 2).
                    sb2.Append(ZENGIN_CONVERTED_DAKUTEN.Substring(ZENGIN_ORIGINAL_DAKUTEN.IndexOf(comp1, StringComparison.Ordinal) * 2, 2));
                }
                else
                {
                    sb2.Append(comp1);
                }
            }

            //半角にコンバートした文字列のチェック
            if (ZenginValidation.Validate(sb2.ToString()) == false)
            {
                // When validation fails, no partial result is returned.
                throw new ZenginConversionException();
            }

            //半角文字列を返す
            return sb2.ToString();
        }
           
        public static int GetConvertedSize(string valueString)
        {
            // The length counts characters of the converted text, so each voiced kana adds 2.
            return Convert(valueString).Length;

        }
    }
}
