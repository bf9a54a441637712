/*
 * Passes each call straight to a DAO for code, display, message and operation log data. A new DAO
 * is made from mFac on every call, and mFac is set when ServiceFactory initialises the service.
 */
using System.Data;

namespace Core.Service
{
	using Core.Common;
	using Core.Dao;
	using Core.Dto;

	public class MasterCommonService : ServiceBase
	{
		public DataTable GetCode(Core.Dto.CodeDto.SelectCode coDto)
		{
			return mFac.CreateCodeDao().SelectCode(coDto);
		}
		public DataTable GetLockCode(Core.Dto.CodeDto.SelectLockCode coDto)
		{
			// データロック
			DataTable dt = mFac.CreateCodeDao().SelectLockCode(coDto);
			// Zero rows and several rows both count as failure, so a missing record gets the same
			// "another user is updating the data" error as one that is locked.
			if	(dt.Rows.Count != 1)
			{
				throw new AppException("他の利用者がデータを更新中です。");
			}
			return dt;
		}
		public void AddCode(Core.Dto.CodeDto.InsertCode coDto)
		{
			mFac.CreateCodeDao().InsertCode(coDto);
		}
		public void ChangeCode(Core.Dto.CodeDto.UpdateCode coDto)
		{
			mFac.CreateCodeDao().UpdateCode(coDto);
		}
		/// <summary>
		/// Deletion takes the UpdateCode DTO, not a separate delete type.
		/// </summary>
		public void DelCode(Core.Dto.CodeDto.UpdateCode coDto)
		{
			mFac.CreateCodeDao().DeleteCode(coDto);
		}
		public DataTable GetDisplay(Core.Dto.DisplayDto diDto)
		{
			return mFac.CreateDisplayDao().SelectDisplay(diDto);
		}
		public void AddDisplay(Core.Dto.DisplayDto diDto)
		{
			mFac.CreateDisplayDao().InsertDisplay(diDto);
		}
		public void ChangeDisplay(Core.Dto.DisplayDto diDto)
		{
			mFac.CreateDisplayDao().UpdateDisplay(diDto);
		}
		public void DelDisplay(Core.Dto.DisplayDto diDto)
		{
			mFac.CreateDisplayDao().DeleteDisplay(diDto);
		}
		public DataTable GetMsg(Core.Dto.MsgDto msDto)
		{
			return mFac.CreateMsgDao().SelectMsg(msDto);
		}
		public DataTable GetOpelog(Core.Dto.OpelogDto opDto)
		{
			return mFac.CreateOpelogDao().SelectOpelog(opDto);
		}
		public void AddOpelog(Core.Dto.OpelogDto opDto)
		{
			mFac.CreateOpelogDao().InsertOpelog(opDto);
		}
		public void DelOpelog(Core.Dto.OpelogDto opDto)
		{
			mFac.CreateOpelogDao().DeleteOpelog(opDto);
		}
	}
}
