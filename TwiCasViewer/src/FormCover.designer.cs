namespace TwiCasViewer
{
    partial class FormCover
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCover));
            this.labelDrop = new System.Windows.Forms.Label();
            this.pictureBoxKururu = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKururu)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDrop
            // 
            this.labelDrop.AutoSize = true;
            this.labelDrop.Font = new System.Drawing.Font("MS UI Gothic", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelDrop.ForeColor = System.Drawing.Color.Black;
            this.labelDrop.Location = new System.Drawing.Point(53, 22);
            this.labelDrop.Name = "labelDrop";
            this.labelDrop.Size = new System.Drawing.Size(149, 28);
            this.labelDrop.TabIndex = 0;
            this.labelDrop.Text = "ここにドロップ";
            // 
            // pictureBoxKururu
            // 
            this.pictureBoxKururu.Image = global::TwiCasViewer.Properties.Resources.spinner2_greenie;
            this.pictureBoxKururu.Location = new System.Drawing.Point(104, 70);
            this.pictureBoxKururu.Name = "pictureBoxKururu";
            this.pictureBoxKururu.Size = new System.Drawing.Size(43, 43);
            this.pictureBoxKururu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxKururu.TabIndex = 1;
            this.pictureBoxKururu.TabStop = false;
            // 
            // FormCover
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(259, 182);
            this.Controls.Add(this.pictureBoxKururu);
            this.Controls.Add(this.labelDrop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCover";
            this.Opacity = 0.5D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.VisibleChanged += new System.EventHandler(this.FormCover_VisibleChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormCover_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormCover_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKururu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelDrop;
        private System.Windows.Forms.PictureBox pictureBoxKururu;
    }
}
