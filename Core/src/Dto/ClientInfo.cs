/*
 * Carries per-client context as public fields: user, program and logon IDs, an optional business
 * date held as an int, the DBMS kind and the data source kind.
 */
using System;

namespace Core.Dto
{
    public class ClientInfo
    {
        #region フィールド
        // フィールドにしているのは、暗黙パラメータだから
        public String ClientUserId = "";
        public String ClientProgramId = "";
        public String ClientLogonId = "";
        /// <summary>
        /// Null means no business date was given.
        /// </summary>
        public Nullable<Int32> ClientBusinessDate = null;
        /// <summary>
        /// Because the only constructor assigns every field, these initial values are always
        /// overwritten.
        /// </summary>
        public Core.Common.DbmsType ClientDbmsType = Core.Common.DbmsType.Default;
        public Core.Common.DbSrcType ClientDbSrcType = Core.Common.DbSrcType.Default;
        #endregion

        public ClientInfo(String userId, String programId, String logonId, Nullable<Int32> businessDate, Core.Common.DbmsType dbmsType,Core.Common.DbSrcType dbSrcType)
        {
            this.ClientUserId = userId;
            this.ClientProgramId = programId;
            this.ClientLogonId = logonId;

            this.ClientBusinessDate = businessDate;
            this.ClientDbmsType = dbmsType;
            this.ClientDbSrcType = dbSrcType;
        }
    }
}
