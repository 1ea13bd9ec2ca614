namespace Namr.Win
{
    partial class frmNamr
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
            // Disposes designer-created components only when called from Dispose, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNamr));
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.lbFolder = new Common.Controls.ThreadSafeLabel();
            this.btFolder = new Common.Controls.ThreadSafeButton();
            this.listBox = new Common.Controls.ThreadSafeListBox();
            this.btNamr = new Common.Controls.ThreadSafeButton();
            this.lbFiles = new Common.Controls.ThreadSafeLabel();
            this.chbListResult = new Common.Controls.ThreadSafeCheckedListBox();
            this.lbResult = new Common.Controls.ThreadSafeLabel();
            this.lbPattern = new Common.Controls.ThreadSafeLabel();
            this.txtPattern = new Common.Controls.ThreadSafeTextBox();
            this.cbAction = new Common.Controls.ThreadSafeComboBox();
            this.progressBar = new Common.Controls.ThreadSafeProgressBar();
            this.label1 = new Common.Controls.ThreadSafeLabel();
            this.lbOutput = new Common.Controls.ThreadSafeLabel();
            this.txtOutputFolder = new Common.Controls.ThreadSafeTextBox();
            this.lbOutputFolder = new Common.Controls.ThreadSafeLabel();
            this.chbChangeDirectory = new Common.Controls.ThreadSafeCheckBox();
            this.lbPercent = new Common.Controls.ThreadSafeLabel();
            this.SuspendLayout();
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(59, 27);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.ReadOnly = true;
            this.txtFolder.Size = new System.Drawing.Size(548, 20);
            this.txtFolder.TabIndex = 0;
            // 
            // lbFolder
            // 
            this.lbFolder.AutoSize = true;
            this.lbFolder.Location = new System.Drawing.Point(12, 30);
            this.lbFolder.Name = "lbFolder";
            this.lbFolder.Size = new System.Drawing.Size(42, 13);
            this.lbFolder.TabIndex = 1;
            this.lbFolder.Text = "Cartella";
            // 
            // btFolder
            // 
            this.btFolder.Location = new System.Drawing.Point(613, 25);
            this.btFolder.Name = "btFolder";
            this.btFolder.Size = new System.Drawing.Size(75, 23);
            this.btFolder.TabIndex = 1;
            this.btFolder.Text = "Sfoglia";
            this.btFolder.UseVisualStyleBackColor = true;
            // 
            // listBox
            // 
            this.listBox.Enabled = false;
            this.listBox.FormattingEnabled = true;
            this.listBox.Location = new System.Drawing.Point(15, 67);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(673, 121);
            this.listBox.TabIndex = 8;
            // 
            // btNamr
            // 
            this.btNamr.Enabled = false;
            this.btNamr.Location = new System.Drawing.Point(15, 500);
            this.btNamr.Name = "btNamr";
            this.btNamr.Size = new System.Drawing.Size(673, 45);
            this.btNamr.TabIndex = 7;
            this.btNamr.Text = "Nam\'r!";
            this.btNamr.UseVisualStyleBackColor = true;
            // 
            // lbFiles
            // 
            this.lbFiles.AutoSize = true;
            this.lbFiles.Enabled = false;
            this.lbFiles.Location = new System.Drawing.Point(12, 51);
            this.lbFiles.Name = "lbFiles";
            this.lbFiles.Size = new System.Drawing.Size(28, 13);
            this.lbFiles.TabIndex = 5;
            this.lbFiles.Text = "Files";
            // 
            // chbListResult
            // 
            this.chbListResult.Enabled = false;
            this.chbListResult.FormattingEnabled = true;
            this.chbListResult.Location = new System.Drawing.Point(15, 285);
            this.chbListResult.Name = "chbListResult";
            this.chbListResult.Size = new System.Drawing.Size(673, 124);
            this.chbListResult.TabIndex = 4;
            // 
            // lbResult
            // 
            this.lbResult.AutoSize = true;
            this.lbResult.Enabled = false;
            this.lbResult.Location = new System.Drawing.Point(12, 269);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(28, 13);
            this.lbResult.TabIndex = 7;
            this.lbResult.Text = "Files";
            // 
            // lbPattern
            // 
            this.lbPattern.AutoSize = true;
            this.lbPattern.Enabled = false;
            this.lbPattern.Location = new System.Drawing.Point(12, 197);
            this.lbPattern.Name = "lbPattern";
            this.lbPattern.Size = new System.Drawing.Size(41, 13);
            this.lbPattern.TabIndex = 8;
            this.lbPattern.Text = "Pattern";
            // 
            // txtPattern
            // 
            this.txtPattern.Enabled = false;
            this.txtPattern.Location = new System.Drawing.Point(59, 194);
            this.txtPattern.Name = "txtPattern";
            this.txtPattern.Size = new System.Drawing.Size(629, 20);
            this.txtPattern.TabIndex = 2;
            // 
            // cbAction
            // 
            this.cbAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAction.Enabled = false;
            this.cbAction.FormattingEnabled = true;
            this.cbAction.Location = new System.Drawing.Point(15, 415);
            this.cbAction.Name = "cbAction";
            this.cbAction.Size = new System.Drawing.Size(673, 21);
            this.cbAction.TabIndex = 5;
            // 
            // progressBar
            // 
            this.progressBar.Enabled = false;
            this.progressBar.Location = new System.Drawing.Point(15, 463);
            this.progressBar.Maximum = 0;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(673, 31);
            this.progressBar.Step = 0;
            this.progressBar.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Sorgente";
            // 
            // lbOutput
            // 
            this.lbOutput.AutoSize = true;
            this.lbOutput.Enabled = false;
            this.lbOutput.Location = new System.Drawing.Point(12, 222);
            this.lbOutput.Name = "lbOutput";
            this.lbOutput.Size = new System.Drawing.Size(68, 13);
            this.lbOutput.TabIndex = 14;
            this.lbOutput.Text = "Destinazione";
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Enabled = false;
            this.txtOutputFolder.Location = new System.Drawing.Point(59, 242);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(629, 20);
            this.txtOutputFolder.TabIndex = 3;
            // 
            // lbOutputFolder
            // 
            this.lbOutputFolder.AutoSize = true;
            this.lbOutputFolder.Enabled = false;
            this.lbOutputFolder.Location = new System.Drawing.Point(12, 245);
            this.lbOutputFolder.Name = "lbOutputFolder";
            this.lbOutputFolder.Size = new System.Drawing.Size(42, 13);
            this.lbOutputFolder.TabIndex = 16;
            this.lbOutputFolder.Text = "Cartella";
            // 
            // chbChangeDirectory
            // 
            this.chbChangeDirectory.AutoSize = true;
            this.chbChangeDirectory.Enabled = false;
            this.chbChangeDirectory.Location = new System.Drawing.Point(15, 440);
            this.chbChangeDirectory.Name = "chbChangeDirectory";
            this.chbChangeDirectory.Size = new System.Drawing.Size(104, 17);
            this.chbChangeDirectory.TabIndex = 6;
            this.chbChangeDirectory.Text = "Cambia directory";
            this.chbChangeDirectory.UseVisualStyleBackColor = true;
            // 
            // lbPercent
            // 
            this.lbPercent.AutoSize = true;
            this.lbPercent.BackColor = System.Drawing.Color.White;
            this.lbPercent.Enabled = false;
            this.lbPercent.Location = new System.Drawing.Point(325, 472);
            this.lbPercent.Name = "lbPercent";
            this.lbPercent.Size = new System.Drawing.Size(24, 13);
            this.lbPercent.TabIndex = 17;
            this.lbPercent.Text = "0 %";
            // 
            // frmNamr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 557);
            this.Controls.Add(this.lbPercent);
            this.Controls.Add(this.chbChangeDirectory);
            this.Controls.Add(this.lbOutputFolder);
            this.Controls.Add(this.txtOutputFolder);
            this.Controls.Add(this.lbOutput);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cbAction);
            this.Controls.Add(this.txtPattern);
            this.Controls.Add(this.lbPattern);
            this.Controls.Add(this.lbResult);
            this.Controls.Add(this.chbListResult);
            this.Controls.Add(this.lbFiles);
            this.Controls.Add(this.btNamr);
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.btFolder);
            this.Controls.Add(this.lbFolder);
            this.Controls.Add(this.txtFolder);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmNamr";
            this.Text = "Nam\'r";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Most fields use the thread-safe control types because the copy/move loop updates them
        /// from a worker thread; txtFolder is only changed on the UI thread.
        /// </summary>
        private System.Windows.Forms.TextBox txtFolder;
        private Common.Controls.ThreadSafeLabel lbFolder;
        private Common.Controls.ThreadSafeButton btFolder;
        private Common.Controls.ThreadSafeListBox listBox;
        private Common.Controls.ThreadSafeButton btNamr;
        private Common.Controls.ThreadSafeLabel lbFiles;
        private Common.Controls.ThreadSafeCheckedListBox chbListResult;
        private Common.Controls.ThreadSafeLabel lbResult;
        private Common.Controls.ThreadSafeLabel lbPattern;
        private Common.Controls.ThreadSafeTextBox txtPattern;
        private Common.Controls.ThreadSafeComboBox cbAction;
        private Common.Controls.ThreadSafeProgressBar progressBar;
        private Common.Controls.ThreadSafeLabel label1;
        private Common.Controls.ThreadSafeLabel lbOutput;
        private Common.Controls.ThreadSafeTextBox txtOutputFolder;
        private Common.Controls.ThreadSafeLabel lbOutputFolder;
        private Common.Controls.ThreadSafeCheckBox chbChangeDirectory;
        private Common.Controls.ThreadSafeLabel lbPercent;
    }
}
