/*
 * Exception raised when the Zengin character check fails. Its fixed message is identical to the
 * one in ZenginConversionException, so the two can only be told apart by their type.
 */
using System;
using Core.Delegate;

namespace Core.Common
{
    /// <summary>
    /// 全銀協使用可能文字チェックで例外発生時に投げるクラスです。
    /// </summary>
    public class ZenginValidationException : System.ApplicationException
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
