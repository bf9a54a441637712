/*
 * Exception raised when text cannot be converted to the characters allowed by the Zengin standard.
 * Its Message is always the same fixed Japanese text.
 */
using System;
using Core.Delegate;

namespace Core.Common
{
    /// <summary>全銀協使用可能文字に変換できない場合に投げるクラスです。</summary>
    public class ZenginConversionException : System.ApplicationException
    {
        public override string Message
        {
            get
            {
                return "全銀協使用可能文字に変換できない文字が含まれています。";
            }
        }
    }
}
