namespace Namr.Win
{
    partial class Form1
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.lbFolder = new System.Windows.Forms.Label();
            this.btFolder = new System.Windows.Forms.Button();
            this.listBox = new System.Windows.Forms.ListBox();
            this.btNamr = new System.Windows.Forms.Button();
            this.lbFiles = new System.Windows.Forms.Label();
            this.chbListResult = new System.Windows.Forms.CheckedListBox();
            this.lbResult = new System.Windows.Forms.Label();
            this.lbPattern = new System.Windows.Forms.Label();
            this.txtPattern = new System.Windows.Forms.TextBox();
            this.cbAction = new System.Windows.Forms.ComboBox();
            this.lbAction = new System.Windows.Forms.Label();
            this.progressBar = new Namr.Common.Controls.ThreadSafeProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.lbOutput = new System.Windows.Forms.Label();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.lbOutputFolder = new System.Windows.Forms.Label();
            this.chbChangeDirectory = new System.Windows.Forms.CheckBox();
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
            this.lbFolder.Size = new System.Drawing.Size(36, 13);
            this.lbFolder.TabIndex = 1;
            this.lbFolder.Text = "Folder";
            // 
            // btFolder
            // 
            this.btFolder.Location = new System.Drawing.Point(613, 25);
            this.btFolder.Name = "btFolder";
            this.btFolder.Size = new System.Drawing.Size(75, 23);
            this.btFolder.TabIndex = 2;
            this.btFolder.Text = "Browse";
            this.btFolder.UseVisualStyleBackColor = true;
            // 
            // listBox
            // 
            this.listBox.FormattingEnabled = true;
            this.listBox.Location = new System.Drawing.Point(15, 67);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(673, 121);
            this.listBox.TabIndex = 3;
            // 
            // btNamr
            // 
            this.btNamr.Location = new System.Drawing.Point(15, 500);
            this.btNamr.Name = "btNamr";
            this.btNamr.Size = new System.Drawing.Size(673, 45);
            this.btNamr.TabIndex = 4;
            this.btNamr.Text = "Nam\'r All!";
            this.btNamr.UseVisualStyleBackColor = true;
            // 
            // lbFiles
            // 
            this.lbFiles.AutoSize = true;
            this.lbFiles.Location = new System.Drawing.Point(12, 51);
            this.lbFiles.Name = "lbFiles";
            this.lbFiles.Size = new System.Drawing.Size(28, 13);
            this.lbFiles.TabIndex = 5;
            this.lbFiles.Text = "Files";
            // 
            // chbListResult
            // 
            this.chbListResult.FormattingEnabled = true;
            this.chbListResult.Location = new System.Drawing.Point(15, 285);
            this.chbListResult.Name = "chbListResult";
            this.chbListResult.Size = new System.Drawing.Size(673, 124);
            this.chbListResult.TabIndex = 6;
            // 
            // lbResult
            // 
            this.lbResult.AutoSize = true;
            this.lbResult.Location = new System.Drawing.Point(12, 269);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(28, 13);
            this.lbResult.TabIndex = 7;
            this.lbResult.Text = "Files";
            // 
            // lbPattern
            // 
            this.lbPattern.AutoSize = true;
            this.lbPattern.Location = new System.Drawing.Point(12, 197);
            this.lbPattern.Name = "lbPattern";
            this.lbPattern.Size = new System.Drawing.Size(41, 13);
            this.lbPattern.TabIndex = 8;
            this.lbPattern.Text = "Pattern";
            // 
            // txtPattern
            // 
            this.txtPattern.Location = new System.Drawing.Point(59, 194);
            this.txtPattern.Name = "txtPattern";
            this.txtPattern.Size = new System.Drawing.Size(629, 20);
            this.txtPattern.TabIndex = 9;
            // 
            // cbAction
            // 
            this.cbAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAction.FormattingEnabled = true;
            this.cbAction.Location = new System.Drawing.Point(59, 415);
            this.cbAction.Name = "cbAction";
            this.cbAction.Size = new System.Drawing.Size(629, 21);
            this.cbAction.TabIndex = 10;
            // 
            // lbAction
            // 
            this.lbAction.AutoSize = true;
            this.lbAction.Location = new System.Drawing.Point(12, 418);
            this.lbAction.Name = "lbAction";
            this.lbAction.Size = new System.Drawing.Size(37, 13);
            this.lbAction.TabIndex = 11;
            this.lbAction.Text = "Action";
            // 
            // progressBar
            // 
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
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Input";
            // 
            // lbOutput
            // 
            this.lbOutput.AutoSize = true;
            this.lbOutput.Location = new System.Drawing.Point(12, 222);
            this.lbOutput.Name = "lbOutput";
            this.lbOutput.Size = new System.Drawing.Size(39, 13);
            this.lbOutput.TabIndex = 14;
            this.lbOutput.Text = "Output";
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Location = new System.Drawing.Point(59, 242);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(629, 20);
            this.txtOutputFolder.TabIndex = 15;
            // 
            // lbOutputFolder
            // 
            this.lbOutputFolder.AutoSize = true;
            this.lbOutputFolder.Location = new System.Drawing.Point(12, 245);
            this.lbOutputFolder.Name = "lbOutputFolder";
            this.lbOutputFolder.Size = new System.Drawing.Size(36, 13);
            this.lbOutputFolder.TabIndex = 16;
            this.lbOutputFolder.Text = "Folder";
            // 
            // chbChangeDirectory
            // 
            this.chbChangeDirectory.AutoSize = true;
            this.chbChangeDirectory.Location = new System.Drawing.Point(15, 440);
            this.chbChangeDirectory.Name = "chbChangeDirectory";
            this.chbChangeDirectory.Size = new System.Drawing.Size(106, 17);
            this.chbChangeDirectory.TabIndex = 17;
            this.chbChangeDirectory.Text = "Change directory";
            this.chbChangeDirectory.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 557);
            this.Controls.Add(this.chbChangeDirectory);
            this.Controls.Add(this.lbOutputFolder);
            this.Controls.Add(this.txtOutputFolder);
            this.Controls.Add(this.lbOutput);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lbAction);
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
            this.Name = "Form1";
            this.Text = "Nam\'r";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Label lbFolder;
        private System.Windows.Forms.Button btFolder;
        private System.Windows.Forms.ListBox listBox;
        private System.Windows.Forms.Button btNamr;
        private System.Windows.Forms.Label lbFiles;
        private System.Windows.Forms.CheckedListBox chbListResult;
        private System.Windows.Forms.Label lbResult;
        private System.Windows.Forms.Label lbPattern;
        private System.Windows.Forms.TextBox txtPattern;
        private System.Windows.Forms.ComboBox cbAction;
        private System.Windows.Forms.Label lbAction;
        private Common.Controls.ThreadSafeProgressBar progressBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbOutput;
        private System.Windows.Forms.TextBox txtOutputFolder;
        private System.Windows.Forms.Label lbOutputFolder;
        private System.Windows.Forms.CheckBox chbChangeDirectory;
    }
}
