namespace Model.BaseInfo.ZYQ {
    partial class FrmSet_ZYQ {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Model.BaseInfo.WH.ctWH_Main ctMain;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.ctMain = new Model.BaseInfo.WH.ctWH_Main();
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
            this.ctMain.Size = new System.Drawing.Size(281, 255);
            this.ctMain.TabIndex = 2;
            this.ctMain.UStyleVersion = CommonAll.CommonFun.StyleVersion.V3_常规风格;
            // 
            // FrmSet_ZYQ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 280);
            this.Controls.Add(this.ctMain);
            this.DoubleBuffered = true;
            this.Name = "FrmSet_ZYQ";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "左右裙档案";
            this.Controls.SetChildIndex(this.barMain, 0);
            this.Controls.SetChildIndex(this.ctMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
