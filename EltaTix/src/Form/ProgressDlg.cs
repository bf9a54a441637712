/*
 * Shows a progress window with a message, a bar, a count label and a cancel button, driven by
 * FormBase's PrgBarInit, PrgBarSetVal and PrgBarClose. Clicking cancel only raises a flag that the
 * caller reads through Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EltaTix.Form
{
	/// <summary>
	/// Progress の概要の説明です。
	/// </summary>
	public class ProgressDlg : FormBase
	{
		#region プロパティ
		private bool pCancel = false;
		#endregion


		#region プロパティ
		public bool Cancel
		{
			get {return pCancel;}
		}
		#endregion

		private System.ComponentModel.IContainer components;

		public System.Windows.Forms.ProgressBar PgrBar;
		public System.Windows.Forms.Label LvlMsg;
		public System.Windows.Forms.Label LvlVal;
		public System.Windows.Forms.Button BtnCancel;


		public ProgressDlg()
		{
			// この呼び出しは Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}




		#region Windows フォーム デザイナで生成されたコード 


		private void ProgressDlg_Load(object sender, System.EventArgs e)
		{
			// Centers the dialog over Owner, so Owner must be set before Show. For example, with
			// owner Left 100, owner Width 800 and this Width 500, Left becomes 250.
			this.Left = Owner.Left + (Owner.Width - this.Width)/2;
			this.Top  = Owner.Top + (Owner.Height - this.Height)/2;
		}

		private void BtnCancel_Click(object sender, System.EventArgs e)
		{
			pCancel = true;
		}

		private void ProgressDlg_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// User close attempts such as Alt+F4 are refused, leaving closing to code.
			if(e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// リソースを破棄します。
		/// </summary>
		/// <param name="disposing">
		/// 破棄する場合は true、それ以外は false です。
		/// </param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.LvlMsg = new System.Windows.Forms.Label();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.LvlVal = new System.Windows.Forms.Label();
			this.PgrBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// LvlMsg
			// 
			this.LvlMsg.Location = new System.Drawing.Point(12, 27);
			this.LvlMsg.Name = "LvlMsg";
			this.LvlMsg.Size = new System.Drawing.Size(460, 16);
			this.LvlMsg.TabIndex = 1;
			this.LvlMsg.Text = "処理中です。";
			this.LvlMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// BtnCancel
			// 
			this.BtnCancel.Location = new System.Drawing.Point(189, 114);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(113, 23);
			this.BtnCancel.TabIndex = 4;
			this.BtnCancel.Text = "キャンセル";
			this.BtnCancel.UseVisualStyleBackColor = true;
			this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
			// 
			// LvlVal
			// 
			this.LvlVal.Location = new System.Drawing.Point(12, 82);
			this.LvlVal.Name = "LvlVal";
			this.LvlVal.Size = new System.Drawing.Size(460, 16);
			this.LvlVal.TabIndex = 5;
			this.LvlVal.Text = "1/100";
			this.LvlVal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// PgrBar
			// 
			this.PgrBar.Location = new System.Drawing.Point(12, 51);
			this.PgrBar.MarqueeAnimationSpeed = 1;
			this.PgrBar.Name = "PgrBar";
			this.PgrBar.Size = new System.Drawing.Size(460, 22);
			this.PgrBar.Step = 1;
			this.PgrBar.TabIndex = 6;
			// 
			// ProgressDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(484, 149);
			this.ControlBox = false;
			this.Controls.Add(this.PgrBar);
			this.Controls.Add(this.LvlVal);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.LvlMsg);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressDlg";
			this.Text = "処理中・・・";
			this.Load += new System.EventHandler(this.ProgressDlg_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressDlg_FormClosing);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
