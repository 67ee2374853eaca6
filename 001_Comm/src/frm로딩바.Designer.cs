namespace Comm
{
	partial class frm로딩바
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm로딩바));
			this.pb_진행바 = new Bunifu.Framework.UI.BunifuProgressBar();
			this.bunifuElipse1 = new Bunifu.Framework.UI.BunifuElipse(this.components);
			this.lbl_내용 = new Bunifu.Framework.UI.BunifuCustomLabel();
			this.btn_Close = new Bunifu.Framework.UI.BunifuThinButton2();
			this.SuspendLayout();
			// 
			// pb_진행바
			// 
			this.pb_진행바.BackColor = System.Drawing.Color.Silver;
			this.pb_진행바.BorderRadius = 5;
			this.pb_진행바.Location = new System.Drawing.Point(12, 96);
			this.pb_진행바.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.pb_진행바.MaximumValue = 100;
			this.pb_진행바.Name = "pb_진행바";
			this.pb_진행바.ProgressColor = System.Drawing.Color.Teal;
			this.pb_진행바.Size = new System.Drawing.Size(327, 33);
			this.pb_진행바.TabIndex = 0;
			this.pb_진행바.Value = 0;
			// 
			// bunifuElipse1
			// 
			this.bunifuElipse1.ElipseRadius = 10;
			this.bunifuElipse1.TargetControl = this;
			// 
			// lbl_내용
			// 
			this.lbl_내용.AutoSize = true;
			this.lbl_내용.Font = new System.Drawing.Font("맑은 고딕", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.lbl_내용.ForeColor = System.Drawing.Color.Red;
			this.lbl_내용.Location = new System.Drawing.Point(12, 25);
			this.lbl_내용.Name = "lbl_내용";
			this.lbl_내용.Size = new System.Drawing.Size(131, 25);
			this.lbl_내용.TabIndex = 1;
			this.lbl_내용.Text = "로딩중입니다.";
			// 
			// btn_Close
			// 
			this.btn_Close.ActiveBorderThickness = 1;
			this.btn_Close.ActiveCornerRadius = 20;
			this.btn_Close.ActiveFillColor = System.Drawing.Color.SeaGreen;
			this.btn_Close.ActiveForecolor = System.Drawing.Color.White;
			this.btn_Close.ActiveLineColor = System.Drawing.Color.SeaGreen;
			this.btn_Close.BackColor = System.Drawing.SystemColors.Control;
			this.btn_Close.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Close.BackgroundImage")));
			this.btn_Close.ButtonText = "취소";
			this.btn_Close.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_Close.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn_Close.ForeColor = System.Drawing.Color.SeaGreen;
			this.btn_Close.IdleBorderThickness = 1;
			this.btn_Close.IdleCornerRadius = 20;
			this.btn_Close.IdleFillColor = System.Drawing.Color.White;
			this.btn_Close.IdleForecolor = System.Drawing.Color.SeaGreen;
			this.btn_Close.IdleLineColor = System.Drawing.Color.SeaGreen;
			this.btn_Close.Location = new System.Drawing.Point(230, 55);
			this.btn_Close.Margin = new System.Windows.Forms.Padding(5);
			this.btn_Close.Name = "btn_Close";
			this.btn_Close.Size = new System.Drawing.Size(108, 41);
			this.btn_Close.TabIndex = 2;
			this.btn_Close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click_1);
			// 
			// frm로딩바
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(352, 140);
			this.Controls.Add(this.btn_Close);
			this.Controls.Add(this.lbl_내용);
			this.Controls.Add(this.pb_진행바);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("맑은 고딕", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm로딩바";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frm로딩바";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm로딩바_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frm로딩바_FormClosed);
			this.Load += new System.EventHandler(this.frm로딩바_Load);
			this.Shown += new System.EventHandler(this.frm로딩바_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Bunifu.Framework.UI.BunifuProgressBar pb_진행바;
		private Bunifu.Framework.UI.BunifuElipse bunifuElipse1;
		private Bunifu.Framework.UI.BunifuCustomLabel lbl_내용;
		private Bunifu.Framework.UI.BunifuThinButton2 btn_Close;
	}
}
