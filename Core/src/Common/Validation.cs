/*
 * Checks a string against a ValidateKind, using Shift_JIS byte counts to tell single-byte
 * characters from double-byte ones. TwoBytesOnly requires every character to take more than one
 * byte. The one-byte kinds first require the byte count to equal the character count, then apply
 * their own rule. ValidateCurrency reuses StrictOneByteNumericOnly for each digit group. Any kind
 * outside these branches returns false.
 */
using System;
using System.Text;

namespace Core.Common {

    /// <summary>
    /// 入力チェック
    /// </summary>
    public class Validation {
        /// <summary>
        /// 文字値をチェックする。
        /// </summary>
        /// <param name="str"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static bool Validate(string str, ValidateKind kind) {
		    char[] chrs1 = str.ToCharArray();
            // An empty string passes, since no character is checked.
            if(kind == ValidateKind.TwoBytesOnly) {
			    for(int i = 0; i < chrs1.Length; i ++) {
                    // Any character that fits in one byte, such as ASCII or half-width katakana,
                    // fails.
                    if( System.Text.Encoding.GetEncoding("Shift_JIS").GetBytes(chrs1[i].ToString()).Length == 1) {
                        return false;
                    }
                }
                return true;
            }
            else if(kind == ValidateKind.OneByteOnly || kind == ValidateKind.OneByteWithoutKana || kind == ValidateKind.StrictOneByteNumericOnly ||
				        kind == ValidateKind.OneByteNumericOnly || kind == ValidateKind.OneByteAlphabetNumericOnly ||
				        kind == ValidateKind.OneByteCurrencyOnly) {
                // Equal counts mean every character is one byte: ab1 gives 3 characters and 3
                // bytes, while a full-width digit adds a byte and fails.
                if (str.Length == System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(str)) {
                    if(kind == ValidateKind.OneByteOnly) {
                        return true;
                    }
                    else if(kind == ValidateKind.OneByteAlphabetNumericOnly) {
                        // 英数字
                        for(int i = 0; i < chrs1.Length; i ++) {
                            if( !(chrs1[i] >= '0' && chrs1[i] <= '9' || chrs1[i] >= 'A' && chrs1[i] <= 'Z' || chrs1[i] >= 'a' && chrs1[i] <= 'z') ) {
                                return false;
                            }
                        }
                        return true;
                    }
                    else if(kind == ValidateKind.OneByteWithoutKana) {
                        // カナ文字以外
                        for(int i = 0; i < chrs1.Length; i ++) {
                            // Printable ASCII only; half-width katakana passes the byte check
                            // above but fails here.
                            if( !(chrs1[i] >= ' ' && chrs1[i] <= '~') ) {
                                return false;
                            }
                        }
                        return true;
                    } else if(kind == ValidateKind.StrictOneByteNumericOnly) {
                        try {
                                for (int i = 0; i < chrs1.Length; i++) {
                                    // Int32.Parse of one character succeeds only for 0 to 9, so
                                    // signs, dots and spaces fail; an empty string passes.
                                    Int32.Parse(chrs1[i].ToString());
                                }
                       } catch {
                            return false;
                       }
                       return true;
                    } else if(kind == ValidateKind.OneByteNumericOnly) {
                        if(str.Equals("")) {
                            // 空白
                            return true;
                        }
                        // Commas are rejected first because double.Parse would accept them as
                        // group separators.
                        if(str.IndexOf(",") != -1) {
					        return false;
                        }
                        try {
                            double.Parse(str);
                        }
                        catch {
                            return false;
                        }
                        return true;
                    } else if(kind == ValidateKind.OneByteCurrencyOnly) {
                        return ValidateCurrency(str);
                    }
                } else {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts an optional leading minus and an integer part. The integer part has either no
        /// commas, or a first group of 1 to 3 digits followed by groups of exactly 3. After the
        /// first dot, every fraction character must be a digit. For -1,234.50, the fraction is 50
        /// and the integer part becomes 1,234 once the minus is dropped; the groups are 1 and 234,
        /// so it passes. 1,23 fails because its last group has 2 digits.
        /// </summary>
        private static bool ValidateCurrency(string str) {
            if(str.Equals("")) {
                //空白
                return true;
            }

            // 桁チェック
            string str2 = "";
            string str3 = "";
            if(str.IndexOf(".") != -1) {
                str2 = str.Substring(str.IndexOf(".") + 1);
                str3 = str.Substring(0, str.IndexOf("."));
            } else {
                // Without a dot, the fraction is treated as 0 so the digit check below passes.
                str2 = "0";
                str3 = str;
            }
            if(str3.Length > 0 && str3.Substring(0, 1).Equals("-")) {
                str3 = str3.Substring(1);
            }
            if(!Validate(str2, ValidateKind.StrictOneByteNumericOnly)) {
                return false;
            }

            string str4 = str3;
            string str5 = "";
            int i;
            for(i = 0; str4.IndexOf(",") != -1; i ++) {
                str5 = str4.Substring(0, str4.IndexOf(","));
                str4 = str4.Substring(str4.IndexOf(",") + 1);

                if(i == 0) {
                    if(!(str5.Length <= 3 && 
                        Validate(str5, ValidateKind.StrictOneByteNumericOnly) && !str5.Equals(""))) {
                        return false;
                    }
                } else {
                    if(!(3 == str5.Length && 
                        Validate(str5, ValidateKind.StrictOneByteNumericOnly))) {
                        return false;
                    }
                }
            }
            // The last group must have 3 digits when a comma came before it; with no comma (i is
            // 0), an integer part of any length such as 12345 only has to be digits.
            if(!((3 == str4.Length || 0 == i) && 
                Validate(str4, ValidateKind.StrictOneByteNumericOnly))) {
                return false;
            }
            return true;
        }
    }
}
