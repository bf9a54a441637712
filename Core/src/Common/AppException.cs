/*
 * Defines an application exception that only carries a message, which it passes to
 * ApplicationException.
 */
using System;

namespace Core.Common
{
    /// <summary>
    /// アプリケーション定義の例外クラス。
    /// </summary>
    public class AppException : ApplicationException
    {
        public AppException(string message) : base(message)
        {
        }
    }
}
