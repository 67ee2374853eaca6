namespace Comm.로딩바
{
	partial class frm검색창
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm검색창));
			this.pan_Top = new System.Windows.Forms.Panel();
			this.lbl_Title = new System.Windows.Forms.Label();
			this.pb_Close = new System.Windows.Forms.PictureBox();
			this.pan_Center = new System.Windows.Forms.Panel();
			this.tb_진행상황 = new System.Windows.Forms.TextBox();
			this.pb_Image = new System.Windows.Forms.PictureBox();
			this.tb_Contents = new System.Windows.Forms.TextBox();
			this.bunifuDragControl1 = new Bunifu.Framework.UI.BunifuDragControl(this.components);
			this.pan_Main = new System.Windows.Forms.Panel();
			this.btn_Close = new Bunifu.Framework.UI.BunifuThinButton2();
			this.pan_Top.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_Close)).BeginInit();
			this.pan_Center.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_Image)).BeginInit();
			this.pan_Main.SuspendLayout();
			this.SuspendLayout();
			// 
			// pan_Top
			// 
			this.pan_Top.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pan_Top.Controls.Add(this.lbl_Title);
			this.pan_Top.Controls.Add(this.pb_Close);
			this.pan_Top.Dock = System.Windows.Forms.DockStyle.Top;
			this.pan_Top.Location = new System.Drawing.Point(0, 0);
			this.pan_Top.Name = "pan_Top";
			this.pan_Top.Size = new System.Drawing.Size(404, 30);
			this.pan_Top.TabIndex = 0;
			// 
			// lbl_Title
			// 
			this.lbl_Title.AutoSize = true;
			this.lbl_Title.Location = new System.Drawing.Point(12, 9);
			this.lbl_Title.Name = "lbl_Title";
			this.lbl_Title.Size = new System.Drawing.Size(39, 15);
			this.lbl_Title.TabIndex = 1;
			this.lbl_Title.Text = "label1";
			// 
			// pb_Close
			// 
			this.pb_Close.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pb_Close.BackgroundImage")));
			this.pb_Close.Location = new System.Drawing.Point(379, 4);
			this.pb_Close.Margin = new System.Windows.Forms.Padding(0);
			this.pb_Close.Name = "pb_Close";
			this.pb_Close.Size = new System.Drawing.Size(20, 20);
			this.pb_Close.TabIndex = 0;
			this.pb_Close.TabStop = false;
			this.pb_Close.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pb_Close_MouseDown);
			this.pb_Close.MouseLeave += new System.EventHandler(this.pb_Close_MouseLeave);
			this.pb_Close.MouseHover += new System.EventHandler(this.pb_Close_MouseHover);
			this.pb_Close.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pb_Close_MouseUp);
			// 
			// pan_Center
			// 
			this.pan_Center.BackColor = System.Drawing.SystemColors.Window;
			this.pan_Center.Controls.Add(this.btn_Close);
			this.pan_Center.Controls.Add(this.tb_진행상황);
			this.pan_Center.Controls.Add(this.pb_Image);
			this.pan_Center.Controls.Add(this.tb_Contents);
			this.pan_Center.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pan_Center.Location = new System.Drawing.Point(0, 30);
			this.pan_Center.Name = "pan_Center";
			this.pan_Center.Size = new System.Drawing.Size(404, 248);
			this.pan_Center.TabIndex = 1;
			// 
			// tb_진행상황
			// 
			this.tb_진행상황.BackColor = System.Drawing.SystemColors.Window;
			this.tb_진행상황.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tb_진행상황.Location = new System.Drawing.Point(37, 75);
			this.tb_진행상황.Multiline = true;
			this.tb_진행상황.Name = "tb_진행상황";
			this.tb_진행상황.ReadOnly = true;
			this.tb_진행상황.Size = new System.Drawing.Size(334, 50);
			this.tb_진행상황.TabIndex = 2;
			this.tb_진행상황.TabStop = false;
			this.tb_진행상황.Text = "진행상황";
			this.tb_진행상황.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// pb_Image
			// 
			this.pb_Image.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pb_Image.Image = global::Comm.Properties.Resources.Spinner;
			this.pb_Image.InitialImage = global::Comm.Properties.Resources.Spinner;
			this.pb_Image.Location = new System.Drawing.Point(168, 131);
			this.pb_Image.Name = "pb_Image";
			this.pb_Image.Size = new System.Drawing.Size(72, 60);
			this.pb_Image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pb_Image.TabIndex = 1;
			this.pb_Image.TabStop = false;
			// 
			// tb_Contents
			// 
			this.tb_Contents.BackColor = System.Drawing.SystemColors.Window;
			this.tb_Contents.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tb_Contents.Location = new System.Drawing.Point(37, 22);
			this.tb_Contents.Multiline = true;
			this.tb_Contents.Name = "tb_Contents";
			this.tb_Contents.ReadOnly = true;
			this.tb_Contents.Size = new System.Drawing.Size(334, 47);
			this.tb_Contents.TabIndex = 0;
			this.tb_Contents.TabStop = false;
			this.tb_Contents.Text = "내용";
			this.tb_Contents.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// bunifuDragControl1
			// 
			this.bunifuDragControl1.Fixed = true;
			this.bunifuDragControl1.Horizontal = true;
			this.bunifuDragControl1.TargetControl = this.pan_Top;
			this.bunifuDragControl1.Vertical = true;
			// 
			// pan_Main
			// 
			this.pan_Main.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pan_Main.Controls.Add(this.pan_Center);
			this.pan_Main.Controls.Add(this.pan_Top);
			this.pan_Main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pan_Main.Location = new System.Drawing.Point(0, 0);
			this.pan_Main.Name = "pan_Main";
			this.pan_Main.Size = new System.Drawing.Size(406, 280);
			this.pan_Main.TabIndex = 2;
			// 
			// btn_Close
			// 
			this.btn_Close.ActiveBorderThickness = 1;
			this.btn_Close.ActiveCornerRadius = 20;
			this.btn_Close.ActiveFillColor = System.Drawing.Color.SeaGreen;
			this.btn_Close.ActiveForecolor = System.Drawing.Color.White;
			this.btn_Close.ActiveLineColor = System.Drawing.Color.SeaGreen;
			this.btn_Close.BackColor = System.Drawing.SystemColors.Window;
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
			this.btn_Close.Location = new System.Drawing.Point(150, 200);
			this.btn_Close.Margin = new System.Windows.Forms.Padding(5);
			this.btn_Close.Name = "btn_Close";
			this.btn_Close.Size = new System.Drawing.Size(108, 41);
			this.btn_Close.TabIndex = 3;
			this.btn_Close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
			// 
			// frm검색창
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(406, 280);
			this.Controls.Add(this.pan_Main);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm검색창";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "frm검색창";
			this.Load += new System.EventHandler(this.frm검색창_Load);
			this.pan_Top.ResumeLayout(false);
			this.pan_Top.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_Close)).EndInit();
			this.pan_Center.ResumeLayout(false);
			this.pan_Center.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_Image)).EndInit();
			this.pan_Main.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel pan_Top;
		private System.Windows.Forms.PictureBox pb_Close;
		private System.Windows.Forms.Panel pan_Center;
		private System.Windows.Forms.Label lbl_Title;
		private Bunifu.Framework.UI.BunifuDragControl bunifuDragControl1;
		private System.Windows.Forms.PictureBox pb_Image;
		private System.Windows.Forms.TextBox tb_Contents;
		private System.Windows.Forms.Panel pan_Main;
		private System.Windows.Forms.TextBox tb_진행상황;
		private Bunifu.Framework.UI.BunifuThinButton2 btn_Close;
	}
}
