/*
 * An ApplicationException whose Message ignores any base message and always returns the fixed text
 * below.
 */
using System;

namespace Core.Common
{
    /// <summary>
    /// XMLでのエラーチェック時に使用いたします。
    /// </summary>
    public class NodeNotFoundException : ApplicationException
    {
        public override string Message
        {
            get { return "XMLデータ中から該当ノードを発見できませんでした。"; }
        } 
    }
}
