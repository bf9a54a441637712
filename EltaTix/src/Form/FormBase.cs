/*
 * Provides a shared base window that gives subclasses client context, control error highlighting,
 * error messages and a progress dialog. The default constructor builds a ClientInfo from the OS
 * user name and today's date, while the other constructor and SetClientInfo accept one from a
 * caller. Long-running work calls PrgBarInit, then PrgBarSetVal repeatedly while checking its
 * return value for cancellation, then PrgBarClose; the dialog lives in the prgDlg field between
 * these calls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Core.Common;
using Core.Dto;

namespace EltaTix.Form
{
	public class FormBase : System.Windows.Forms.Form
	{
		#region tran
		#region データ保持プロパティ
		//検索情報
		protected string		Where = "";
		protected string		Sort = "";
		protected ClientInfo	ci;
		protected bool			CloseFlg;
		protected DataTable		CodeDt;
		protected string		SizeKbn;

		//二重起動防止用
		protected ProgressDlg	prgDlg;

		#endregion


		#region Window 基本処理
		private System.ComponentModel.IContainer components;
		#endregion
		
		#region コンストラクタ

		public FormBase()
		{
			InitializeComponent();

			// The user name is measured in Shift_JIS bytes, so a name of 20 double-byte characters
			// counts as 40 bytes. That exceeds the 32-byte limit and sends the name through
			// CutByteToByte with bounds 1 and 32.
			string	UserId	= Environment.UserName;
			Encoding Enc	= Encoding.GetEncoding("Shift_JIS");

			int ByteCount = Enc.GetByteCount(UserId);
			if(ByteCount > 32)
			{
				UserId = AppUtility.CutByteToByte(UserId, 1, 32);
			}

			// The business date is taken from the local clock as an eight-digit yyyyMMdd integer.
			int? BusinessDate	= int.Parse(DateTime.Now.ToString("yyyyMMdd"));

			ci = new ClientInfo("", "Login", UserId, BusinessDate, DbmsType.Access, DbSrcType.File);
		}

		public FormBase(ClientInfo ci)
		{
			InitializeComponent();

			this.ci = ci;
		}

		#endregion

		#region 業務日状態の確認

		/// <summary>
		/// 業務日を取得。
		/// </summary>
		private int? GetBusinessState()
		{
			int? BusinessDt = null;

			try
			{
				string filename = XConfig.GetAppSetting("BusinessDateFile");
				string tmp		= XFile.ReadFile(filename);
				// ParseExact only checks that the text is a real yyyyMMdd date; its result is
				// discarded and the number comes from int.Parse. Any exception from reading or
				// parsing is caught and leaves the result null.
				DateTime.ParseExact(tmp, "yyyyMMdd", null);
				BusinessDt		= int.Parse(tmp);

			}
			catch
			{
			}
			return BusinessDt;

		}

		#endregion

		#region Window 基本処理


		#region Windowの枠のクリックで閉じるボタンが選択された時

		protected void FormBase_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{

		}

		#endregion

		#region Windowのクローズ
		private void FormBase_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
		}
		#endregion

		#endregion


		#region コントロール基本処理
		/// <summary>
		/// コンボボックスにデータをセットする。
		/// </summary>
		protected static void SetCombo(System.Windows.Forms.ComboBox cmb, DataTable dt)
		{
			// Only the TEXT column is used, trimmed. The table must have at least one row because
			// index 0 is selected afterwards.
			for(int i=0; i<dt.Rows.Count; i++)
			{
				cmb.Items.Add(dt.Rows[i]["TEXT"].ToString().Trim());
			}
			cmb.SelectedIndex = 0;
		}

		/// <summary>
		/// エラーとして表示
		/// </summary>
		/// <param name="ctl">対象オブジェクト</param>
		protected static void SetCtlForError(Control ctl)
		{
			// Focus moves to the offending control before it is colored; SetCtlForNormal restores
			// only the color.
			ctl.Focus();
			ctl.BackColor = ConstClass.Color_Error;
		}

		/// <summary>
		/// エラー解除表示
		/// </summary>
		/// <param name="ctl">対象オブジェクト</param>
		protected static void SetCtlForNormal(Control ctl)
		{
			ctl.BackColor = ConstClass.Color_Nutral;
		}


		#endregion

		#region 画面共通ロジック

		/// <summary>
		/// ClientInfoクラスの設定
		/// </summary>
		/// <param name="ci">対象クラス</param>
		public void SetClientInfo(ClientInfo ci)
		{
			this.ci = ci;
		}

		/// <summary>
		/// ClientInfoクラスの取得
		/// </summary>
		/// <returns>対象クラス</returns>
		public ClientInfo GetClientInfo()
		{
			return ci;
		}

		/// <summary>
		/// 終了フラグの取得
		/// </summary>
		/// <returns>判定フラグ</returns>
		public bool GetCloseFlg()
		{
			return CloseFlg;
		}

		/// <summary>
		/// トランザクション時のエラー論理
		/// </summary>
		/// <param name="syori">処理名</param>
		/// <param name="ex">発生した例外</param>
		protected void ErrTrapTran(string syori, Exception ex)
		{

			string errMsg = "エラーが発生しました。";
			errMsg = errMsg +"\n(" + ex.Message + ")";

			MessageBox.Show(errMsg, syori, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

		}
		#endregion

		#region プログレスバー制御
		/// <summary>
		/// プログレスバーを開く
		/// </summary>
		/// <param name="frm">プログレスバーを開く画面</param>
		/// <param name="Max">最大値</param>
		public void PrgBarInit(FormBase frm, int Max)
		{
			PrgBarInit(frm, Max, true, "", "");

		}

		/// <summary>
		/// プログレスバーを開く
		/// </summary>
		/// <param name="frm">プログレスバーを開く画面</param>
		/// <param name="Max">最大値</param>
		/// <param name="CancelChk">キャンセル可/不可</param>
		/// <param name="Title">プログレスバーのタイトル</param>
		/// <param name="Msg">プログレスバーのメッセージ</param>
		public void PrgBarInit(FormBase frm, int Max, bool CancelChk, string Title, string Msg)
		{
			// The owner stays disabled until PrgBarClose, so its controls ignore input while
			// DoEvents keeps messages flowing.
			frm.Enabled = false;

			prgDlg = new ProgressDlg();
			prgDlg.Owner = frm;

			// Progressの初期設定
			prgDlg.PgrBar.Minimum = 0;
			prgDlg.PgrBar.Maximum = Max;
			prgDlg.PgrBar.Value   = 0;

			// With Max 0, the bar and the val/Max label are hidden, leaving the message and the
			// button.
			if (Max == 0)
			{
				prgDlg.PgrBar.Visible = false;
				prgDlg.LvlVal.Visible = false;
			}
			if (!CancelChk)
			{
				prgDlg.BtnCancel.Visible = false;
			}
			if (Title != "")
			{
				prgDlg.Text = Title;
			}
			if (Msg != "")
			{
				prgDlg.LvlMsg.Text = Msg;
			}

			// 表示
			prgDlg.Show();
			PrgBarSetVal(0);
		}

		/// <summary>
		/// プログレスバーを進める
		/// </summary>
		/// <param name="val">進捗度</param>
		/// <returns>キャンセルフラグ</returns>
		public bool PrgBarSetVal(int val)
		{
			// val must lie between 0 and Max or ProgressBar throws; with Max 10 and val 3, the
			// label reads 3/10.
			prgDlg.PgrBar.Value = val;
			prgDlg.LvlVal.Text = val.ToString() + "/" + prgDlg.PgrBar.Maximum.ToString();
			// DoEvents lets the dialog process a pending Cancel click, so the returned flag
			// reflects it; callers poll this return value to stop.
			Application.DoEvents();

			return prgDlg.Cancel;
		}

		/// <summary>
		/// プログレスバーを閉じる
		/// </summary>
		/// <param name="frm">プログレスバーを閉じる画面</param>
		public void PrgBarClose(FormBase frm)
		{
			if (prgDlg != null)
			{
				prgDlg.Dispose();
			}
			frm.Enabled = true;
			// Toggling TopMost brings the re-enabled form to the front without leaving it always
			// on top.
			frm.TopMost = true;			// en:Window is focused.
			frm.TopMost = false;

		}
		#endregion
		#endregion

		#region FormBase 標準処理

		/// <summary>
		/// リソースを破棄します。
		/// </summary>
		/// <param name="disposing">
		/// 破棄する場合は true、それ以外は false です。
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FormBase
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.Name = "FormBase";
			this.Text = "FormBase";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormBase_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBase_FormClosing);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
