/*
 * Returns the bank and branch list through the QBRAN DAO; mFac must be set first.
 */
using System.Data;

namespace Core.Service {
    /// <summary>
    /// Service クラス
    /// </summary>
    public class MasterQBRANService : ServiceBase {
    
        // 銀行支店一覧を取得
        public DataTable GetQBRAN() {
            return mFac.CreateQBRANDao().SelectQBRAN();
        }
    }
}
