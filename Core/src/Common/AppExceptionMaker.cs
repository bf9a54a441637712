using System;

namespace Core.Common
{
    /// <summary>
    /// アプリケーション定義の例外クラスを作るファクトリです。
    /// </summary>
    /// <remarks>
    /// <para>使用例</para>
    /// <code>
    /// throw Core.Common.AppExceptionMaker.RaiseException("エラー内容");
    /// </code>
    /// </remarks>
    public class AppExceptionMaker
    {

        /// <summary>
        /// AppExceptionクラスのインスタンスを作ります
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <remarks>アプリケーション定義のクラスであるAppExceptionクラスを生成して返します</remarks>
        /// <returns>アプリケーション定義のApplicationExceptionクラス</returns>
        public static AppException RaiseException(string message)
        {
            // This returns the exception without throwing it. The caller has to write the throw.
            return new AppException(message);
        }
        
        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <param name="ex">エラーオブジェクト</param>
        /// <remarks>AppException以外の例外の場合は、そのまま再スローします</remarks>
        /// <returns>エラーメッセージ</returns>
        public static string GetExceptionMsg(ApplicationException ex)
        {

            // アプリケーション特定の例外の場合は、メッセージを返します
            if (ex.GetType() == typeof(AppException))
            {
                // アプリケーションの例外時は、メッセージを返します
                return ex.Message;
            }
            else
            {
                // アベンドの場合は、スローしてください
                throw ex;
            }
        }
    }
}
