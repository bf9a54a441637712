namespace EltaTix.Form
{
    partial class EltaTixFrm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( EltaTixFrm ) );
            this.BtnUpd = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.LblMsg = new System.Windows.Forms.Label();
            this.LblSubMsg = new System.Windows.Forms.Label();
            this.ChkDelete = new System.Windows.Forms.CheckBox();
            this.ChkDelete2 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // BtnUpd
            // 
            this.BtnUpd.Location = new System.Drawing.Point( 320, 340 );
            this.BtnUpd.Name = "BtnUpd";
            this.BtnUpd.Size = new System.Drawing.Size( 111, 29 );
            this.BtnUpd.TabIndex = 2;
            this.BtnUpd.Text = "更新";
            this.BtnUpd.UseVisualStyleBackColor = true;
            this.BtnUpd.Click += new System.EventHandler( this.BtnUpd_Click );
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point( 459, 340 );
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size( 111, 29 );
            this.BtnCancel.TabIndex = 3;
            this.BtnCancel.Text = "キャンセル";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler( this.BtnCancel_Click );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 39, 18 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 497, 13 );
            this.label1.TabIndex = 2;
            this.label1.Text = "このプログラムは、「ＥＢサポートツール」の銀行・支店情報を更新します。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 39, 40 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 329, 13 );
            this.label2.TabIndex = 2;
            this.label2.Text = "以下の金融機関の銀行・支店情報が更新されます。";
            // 
            // LblMsg
            // 
            this.LblMsg.Location = new System.Drawing.Point( 39, 74 );
            this.LblMsg.Name = "LblMsg";
            this.LblMsg.Size = new System.Drawing.Size( 535, 14 );
            this.LblMsg.TabIndex = 2;
            this.LblMsg.Text = "ＸＸＸＸ　　　ＸＸＸ年ＸＸ月ＸＸ日版";
            // 
            // LblSubMsg
            // 
            this.LblSubMsg.Location = new System.Drawing.Point( 39, 98 );
            this.LblSubMsg.Name = "LblSubMsg";
            this.LblSubMsg.Size = new System.Drawing.Size( 535, 14 );
            this.LblSubMsg.TabIndex = 3;
            this.LblSubMsg.Text = "(カッコ内は対象となる銀行コードの範囲です)";
            // 
            // ChkDelete
            // 
            this.ChkDelete.AutoSize = true;
            this.ChkDelete.Location = new System.Drawing.Point( 42, 140 );
            this.ChkDelete.Name = "ChkDelete";
            this.ChkDelete.Size = new System.Drawing.Size( 320, 17 );
            this.ChkDelete.TabIndex = 0;
            this.ChkDelete.Text = "範囲内の銀行・支店を削除した後に更新する。";
            this.ChkDelete.UseVisualStyleBackColor = true;
            this.ChkDelete.CheckedChanged += new System.EventHandler( this.ChkDelete_CheckedChanged );
            // 
            // ChkDelete2
            // 
            this.ChkDelete2.AutoSize = true;
            this.ChkDelete2.Location = new System.Drawing.Point( 42, 163 );
            this.ChkDelete2.Name = "ChkDelete2";
            this.ChkDelete2.Size = new System.Drawing.Size( 208, 17 );
            this.ChkDelete2.TabIndex = 1;
            this.ChkDelete2.Text = "郵便局(9900)を削除しない。";
            this.ChkDelete2.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point( 39, 209 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 442, 17 );
            this.label3.TabIndex = 2;
            this.label3.Text = "続行する場合は「更新」をクリックしてください。";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point( 39, 226 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 442, 17 );
            this.label4.TabIndex = 2;
            this.label4.Text = "中止する場合は「キャンセル」をクリックしてください。";
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point( 60, 258 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 514, 19 );
            this.label5.TabIndex = 5;
            this.label5.Text = "【注意】";
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point( 60, 277 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 514, 19 );
            this.label6.TabIndex = 5;
            this.label6.Text = "　※実行中に、ＥＢサポートサービスを起動しないで下さい。";
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point( 60, 296 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 514, 19 );
            this.label7.TabIndex = 5;
            this.label7.Text = "　※実行前に念のため、ＤＢのバックアップをお取り下さい。";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point( 11, 318 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 559, 10 );
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // EltaTixFrm
            // 
            this.AcceptButton = this.BtnUpd;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size( 587, 384 );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.label7 );
            this.Controls.Add( this.label6 );
            this.Controls.Add( this.label5 );
            this.Controls.Add( this.ChkDelete2 );
            this.Controls.Add( this.ChkDelete );
            this.Controls.Add( this.LblSubMsg );
            this.Controls.Add( this.LblMsg );
            this.Controls.Add( this.label4 );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.BtnCancel );
            this.Controls.Add( this.BtnUpd );
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font( "ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.Name = "EltaTixFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "銀行・支店情報の更新（ＥＢサポートツール用)";
            this.Load += new System.EventHandler( this.EltaTixFrm_Load );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion


        private System.Windows.Forms.Button BtnUpd;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label LblMsg;
        private System.Windows.Forms.Label LblSubMsg;
        private System.Windows.Forms.CheckBox ChkDelete;
        private System.Windows.Forms.CheckBox ChkDelete2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox1;


    }
}
