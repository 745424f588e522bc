namespace Model.BaseInfo.Goods
{
    partial class FrmSet_Goods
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ctMain = new ctGoods_Main();
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).BeginInit();
            this.SuspendLayout();
            // 
            // barMain
            // 
            this.barMain.Size = new System.Drawing.Size(281, 25);
            // 
            // ctMain
            // 
            this.ctMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.ctMain.DataSource = null;
            this.ctMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctMain.Location = new System.Drawing.Point(0, 25);
            this.ctMain.Name = "ctMain";
            this.ctMain.Size = new System.Drawing.Size(281, 288);
            this.ctMain.TabIndex = 2;
            this.ctMain.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            // 
            // FrmSet_Goods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 313);
            this.Controls.Add(this.ctMain);
            this.DoubleBuffered = true;
            this.Name = "FrmSet_Goods";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "存货档案";
            this.Controls.SetChildIndex(this.barMain, 0);
            this.Controls.SetChildIndex(this.ctMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private ctGoods_Main ctMain;
    }
}
