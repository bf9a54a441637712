/*
 * Hands raw SQL strings to the SQL DAO, which is requested from mFac on each call. SelectSql
 * returns a table, and EditSql returns nothing.
 */
using System;
using System.Data;
using Core.Dao;
using Core.Common;
using Core.Dto;

namespace Core.Service
{
    /// <summary>SQLのサービスクラスです。</summary>
    public class SqlService : ServiceBase
    {
        public DataTable SelectSql(String sql)
        {
            return mFac.CreateSqlDao().SelectSql(sql);
        }
        public void EditSql(String sql)
        {
            mFac.CreateSqlDao().EditSql(sql);
        }
    }
}
