/*
 * An ApplicationException whose Message always returns the fixed text Alert!.
 */
using System;

namespace Core.Common {
	
    /// <summary>
    /// 「AlertException」例外クラス。
    /// </summary>
    public class AlertException : ApplicationException {
        public override string Message {
         get {
             return ("Alert!");
         }
        }
    }
}
