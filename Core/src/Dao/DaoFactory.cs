/*
 * Creates DAOs that all share the DataAccess given to the factory. Every DAO from one factory
 * therefore runs on the same connection and whatever transaction that DataAccess holds. Each
 * Create method builds a new DAO per call and injects the DataAccess before returning it.
 */
using Core.Common;
using Core.Dto;

namespace Core.Dao {
    /// <summary>
    /// 各DAOを作成するQBフレームワーク標準クラス。
    /// </summary>
    public class DaoFactory {

        protected DataAccess da = null;

        /// <summary>
        /// Hidden so callers must pass a DataAccess.
        /// </summary>
        private DaoFactory() { }

        public DaoFactory(DataAccess da) {
            this.da = da;
        }

        /// <summary>
        /// Returns the same object it was given, so the casts in the Create methods match the type
        /// just constructed.
        /// </summary>
        private DaoBase InitDao(DaoBase dao) {
            dao.SetDataAccess(da);
            return dao;
        }
        
        public CodeDao CreateCodeDao() {
            return (CodeDao)InitDao(new CodeDao());
        }
    
        public DisplayDao CreateDisplayDao() {
            return (DisplayDao)InitDao(new DisplayDao());
        }
    
        public MsgDao CreateMsgDao() {
            return (MsgDao)InitDao(new MsgDao());
        }

        public OpelogDao CreateOpelogDao() {
            return (OpelogDao)InitDao(new OpelogDao());
        }

        public MasterCnvDao CreateCnvDao() {
            return (MasterCnvDao)InitDao(new MasterCnvDao());
        }
        
        public MasterCnvFldDao CreateCnvFldDao() {
            return (MasterCnvFldDao)InitDao(new MasterCnvFldDao());
        }
        
        public MasterTIRAIDao CreateTIRAIDao() {
            return (MasterTIRAIDao)InitDao(new MasterTIRAIDao());
        }
        
        public MasterTBANKDao CreateTBANKDao() {
            return (MasterTBANKDao)InitDao(new MasterTBANKDao());
        }
        
        public MasterTBRANDao CreateTBRANDao() {
            return (MasterTBRANDao)InitDao(new MasterTBRANDao());
        }
        
        public MasterQIRAIDao CreateQIRAIDao() {
            return (MasterQIRAIDao)InitDao(new MasterQIRAIDao());
        }
        
        public MasterQBRANDao CreateQBRANDao() {
            return (MasterQBRANDao)InitDao(new MasterQBRANDao());
        }
        
        public SqlDao CreateSqlDao() {
            return (SqlDao)InitDao(new SqlDao());
        }
    }
}
