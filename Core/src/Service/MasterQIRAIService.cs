/*
 * Returns the TIRAI list through the QIRAI DAO; mFac must be set first.
 */
using System.Data;

namespace Core.Service {
    /// <summary>
    /// Service クラス
    /// </summary>
    public class MasterQIRAIService : ServiceBase {
    
        // 依頼人一覧を取得
        public DataTable GetQIRAI() {
            return mFac.CreateQIRAIDao().SelectQIRAI();
        }
    }
}
