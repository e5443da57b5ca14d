namespace CalmeTec
{
    partial class HTML_Controls_Win
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.HTMLControl_info = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // HTMLControl_info
            // 
            this.HTMLControl_info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HTMLControl_info.Location = new System.Drawing.Point(0, 0);
            this.HTMLControl_info.MinimumSize = new System.Drawing.Size(20, 20);
            this.HTMLControl_info.Name = "HTMLControl_info";
            this.HTMLControl_info.Size = new System.Drawing.Size(491, 258);
            this.HTMLControl_info.TabIndex = 0;
            this.HTMLControl_info.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.HTMLControl_info_DocumentCompleted);
            // 
            // HTML_Controls_Win
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.HTMLControl_info);
            this.Name = "HTML_Controls_Win";
            this.Size = new System.Drawing.Size(491, 258);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.WebBrowser HTMLControl_info;
    }
}
