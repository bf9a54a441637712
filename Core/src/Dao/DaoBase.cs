/*
 * Each DAO gets a shared DataAccess after construction and builds its commands from it; helpers
 * read a database user name from a settings file and give the time as an integer.
 */
using System;
using System.Data.OleDb;
using Core.Common;
using Core.Dto;

namespace Core.Dao {
    /// <summary>
    /// DAO用のフレームワーク標準クラス。
    /// </summary>
    public abstract class DaoBase {
        private DataAccess da = null;

        protected DaoBase() { }
    
        public void SetDataAccess(DataAccess da) {
            this.da = da;
        }

        public DataCommand CreateDataCommand() {
            return da.CreateDataCommand();
        }

        /// <summary>
        /// Throws if UserXmlPath is missing or empty, or for any type besides Certification and
        /// Business.
        /// </summary>
        public string GetDbUser(DbSrcType type) {
            string file = Config.GetAppSetting("UserXmlPath");
    	    if(file == null || file == "") { throw new Exception("《エラー》外部定義ファイルを取得できません。UserXmlPathが存在するか確認してください。"); }
        	if(DbSrcType.Certification == type) { return Config.GetFileSetting(file, "OracleUser0"); }
            if(DbSrcType.Business == type) { return Config.GetFileSetting(file, "OracleUser4"); }
			    throw new Exception("《エラー》ＤＢユーザを取得できません。外部定義ファイルを確認してください。");
        }
    
        public int GetTime() {
	        try {
	            // 13:45:07.3 gives 1345073.
	            return int.Parse(DateTime.Now.ToString("HHmmssf"));
	        }
	        catch {
	            return 0;
	        }
        }
    }
}
