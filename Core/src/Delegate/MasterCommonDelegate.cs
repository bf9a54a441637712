/*
 * Gives callers one method per operation on the CODE, DISPLAY, MSG and OPELOG data and on free SQL
 * text, and wraps each in its own transaction. Each of these methods follows the same order:
 * create a TransactionProxy in a using block, call BeginTrans, get the service from the proxy's
 * service factory, make one service call, then Commit. Reads go through the same sequence. If the
 * service call throws, Commit is not reached, and the exception leaves the method while the using
 * block still disposes the proxy. GetTransactionProxy alone hands back a proxy without beginning
 * or committing anything.
 */
using System;
using System.Data;
using System.Data.Odbc;
using Core.Dao;
using Core.Dto;
using Core.Common;
using Core.Service;

namespace Core.Delegate
{
    /// <summary>
    /// Commonマスタを管理するDelegateクラスです
    /// </summary>
    public class MasterCommonDelegate : DelegateBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ci"></param>
        public MasterCommonDelegate(ClientInfo ci)
            : base(ci)
        {
        }

        /// <summary>
        /// トランザクションプロキシの取得
        /// </summary>
        /// <returns></returns>
        public TransactionProxy GetTransactionProxy()
        {
            // The caller owns the proxy and closes or disposes it.
            return CreateTransactionProxy();
        }

        /*-------------------------------------------------------------------*/
        #region CODE

        /// <summary>
        /// CODE検索
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public DataTable GetCode(CodeDto.SelectCode dto)
        {
            // The proxy lives only for this call, and the service is taken from this proxy's
            // factory after BeginTrans.
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service =
                    proxy.GetServiceFactory().CreateMasterCommonService();

                DataTable dt = service.GetCode(dto);

                // Commit comes before the return, so the table reaches the caller only after
                // Commit has run without throwing. Disposal of the proxy follows as the using
                // block exits.
                proxy.Commit();

                return dt;
            }
        }

        /// <summary>
        /// CODE検索(ロック取得)
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public DataTable GetLockCode(CodeDto.SelectLockCode dto)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service =
                    proxy.GetServiceFactory().CreateMasterCommonService();

                // Like the other methods, this commits before it returns. A caller that needs this
                // read and later writes in one transaction has to drive a proxy from
                // GetTransactionProxy itself.
                DataTable dt = service.GetLockCode(dto);

                proxy.Commit();

                return dt;
            }
        }

        /// <summary>
        /// CODE登録
        /// </summary>
        /// <param name="dto"></param>
        public void AddCode(CodeDto.InsertCode dto)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service =
                    proxy.GetServiceFactory().CreateMasterCommonService();

                // Inserts, updates and deletes each commit on their own, so two calls in a row run
                // as two separate transactions.
                service.AddCode(dto);

                proxy.Commit();
            }
        }

        /// <summary>
        /// CODE更新
        /// </summary>
        /// <param name="dto"></param>
        public void ChangeCode(CodeDto.UpdateCode dto)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service =
                    proxy.GetServiceFactory().CreateMasterCommonService();

                service.ChangeCode(dto);

                proxy.Commit();
            }
        }

        /// <summary>
        /// CODE削除
        /// </summary>
        /// <param name="dto"></param>
        public void DelCode(CodeDto.UpdateCode dto)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service = proxy.GetServiceFactory().CreateMasterCommonService();

                // DelCode takes the same UpdateCode parameter type as ChangeCode and passes it on
                // unchanged.
                service.DelCode(dto);

                proxy.Commit();
            }
        }

        #endregion CODE
        /*-------------------------------------------------------------------*/
        #region DISPLAY

        /// <summary>
        /// DISPLAY検索
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public DataTable GetDisplay(DisplayDto dto)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service =
                    proxy.GetServiceFactory().CreateMasterCommonService();

                // The DISPLAY methods pass the DisplayDto to MasterCommonService unchanged; this
                // layer adds no checks.
                DataTable dt = service.GetDisplay(dto);

                proxy.Commit();

                return dt;
            }
        }

        /// <summary>
        /// DISPLAY登録
        /// </summary>
        /// <param name="dto"></param>
        public void AddDisplay(DisplayDto dto)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service =
                    proxy.GetServiceFactory().CreateMasterCommonService();

                service.AddDisplay(dto);

                proxy.Commit();
            }
        }

        /// <summary>
        /// DISPLAY更新
        /// </summary>
        /// <param name="dto"></param>
        public void ChangeDisplay(DisplayDto dto)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service =
                    proxy.GetServiceFactory().CreateMasterCommonService();

                service.ChangeDisplay(dto);

                proxy.Commit();
            }
        }

        /// <summary>
        /// DISPLAY削除
        /// </summary>
        /// <param name="dto"></param>
        public void DelDisplay(DisplayDto dto)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service = proxy.GetServiceFactory().CreateMasterCommonService();

                service.DelDisplay(dto);

                proxy.Commit();
            }
        }

        #endregion DISPLAY

        /*-------------------------------------------------------------------*/
        #region MSG

        /// <summary>
        /// MSG検索
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public DataTable GetMsg(MsgDto dto)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service =
                    proxy.GetServiceFactory().CreateMasterCommonService();

                // MSG offers only a read here. It runs under its own transaction, like the other
                // reads.
                DataTable dt = service.GetMsg(dto);

                proxy.Commit();

                return dt;
            }
        }
        #endregion MSG


        /*-------------------------------------------------------------------*/
        #region OPELOG

        /// <summary>
        /// OPELOG検索
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public DataTable GetOpelog(OpelogDto dto)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service =
                    proxy.GetServiceFactory().CreateMasterCommonService();

                DataTable dt = service.GetOpelog(dto);

                proxy.Commit();

                return dt;
            }
        }

        /// <summary>
        /// OPELOG登録
        /// </summary>
        /// <param name="dto"></param>
        public void AddOpelog(OpelogDto dto)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service =
                    proxy.GetServiceFactory().CreateMasterCommonService();

                service.AddOpelog(dto);

                proxy.Commit();
            }
        }

        /// <summary>
        /// OPELOG削除
        /// </summary>
        /// <param name="dto"></param>
        public void DelOpelog(OpelogDto dto)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                MasterCommonService service = proxy.GetServiceFactory().CreateMasterCommonService();

                // DelOpelog passes the whole OpelogDto, and the service decides which of its
                // fields are used.
                service.DelOpelog(dto);

                proxy.Commit();
            }
        }

        #endregion OPELOG

        /*-------------------------------------------------------------------*/
        #region SQL

        /// <summary>
        /// SQL検索
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable SelectSql(string sql)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                // The SQL methods use SqlService from the same factory instead of
                // MasterCommonService.
                SqlService service = proxy.GetServiceFactory().CreateSqlService();

                // The sql string is passed on as given; this layer adds no parameters or checks.
                DataTable dt = service.SelectSql(sql);

                proxy.Commit();

                return dt;
            }
        }

        /// <summary>
        /// SQL実行
        /// </summary>
        /// <param name="sql"></param>
        public void EditSql(string sql)
        {
            using (TransactionProxy proxy = CreateTransactionProxy())
            {
                proxy.BeginTrans();

                SqlService service = proxy.GetServiceFactory().CreateSqlService();

                // The statement's changes are committed once SqlService.EditSql returns without
                // throwing.
                service.EditSql(sql);

                proxy.Commit();
            }
        }

        #endregion SQL

    }
}
