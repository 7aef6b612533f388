namespace CifApiClient.Forms;

partial class IcsdDownloadForm
{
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
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(CifApiClient.Forms.IcsdDownloadForm));
        cifDownloadProgressBar = new ProgressBar();
        downloadLogTextBox = new TextBox();
        label1 = new Label();
        closeButton = new Button();
        label2 = new Label();
        finishPercentLabel = new Label();
        beginPercentLabel = new Label();
        SuspendLayout();
        // 
        // cifDownloadProgressBar
        // 
        cifDownloadProgressBar.Location = new Point(88, 120);
        cifDownloadProgressBar.Name = "cifDownloadProgressBar";
        cifDownloadProgressBar.Size = new Size(736, 32);
        cifDownloadProgressBar.TabIndex = 0;
        // 
        // downloadLogTextBox
        // 
        downloadLogTextBox.AcceptsReturn = true;
        downloadLogTextBox.AcceptsTab = true;
        downloadLogTextBox.Font = new Font("Times New Roman", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
        downloadLogTextBox.Location = new Point(88, 200);
        downloadLogTextBox.Multiline = true;
        downloadLogTextBox.Name = "downloadLogTextBox";
        downloadLogTextBox.ReadOnly = true;
        downloadLogTextBox.ScrollBars = ScrollBars.Vertical;
        downloadLogTextBox.Size = new Size(736, 336);
        downloadLogTextBox.TabIndex = 1;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Font = new Font("Times New Roman", 16.2F, FontStyle.Italic, GraphicsUnit.Point, 0);
        label1.Location = new Point(88, 88);
        label1.Name = "label1";
        label1.Size = new Size(91, 25);
        label1.TabIndex = 2;
        label1.Text = "Progress";
        // 
        // closeButton
        // 
        closeButton.Location = new Point(408, 552);
        closeButton.Name = "closeButton";
        closeButton.Size = new Size(96, 40);
        closeButton.TabIndex = 4;
        closeButton.Text = "Close";
        closeButton.UseVisualStyleBackColor = true;
        closeButton.Visible = false;
        closeButton.Click += closeButton_Click;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Font = new Font("Times New Roman", 31.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
        label2.Location = new Point(136, 8);
        label2.Name = "label2";
        label2.Size = new Size(642, 49);
        label2.TabIndex = 5;
        label2.Text = "Download cif files from ICSD API";
        // 
        // finishPercentLabel
        // 
        finishPercentLabel.AutoSize = true;
        finishPercentLabel.Font = new Font("Times New Roman", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
        finishPercentLabel.Location = new Point(800, 152);
        finishPercentLabel.Name = "finishPercentLabel";
        finishPercentLabel.Size = new Size(53, 21);
        finishPercentLabel.TabIndex = 6;
        finishPercentLabel.Text = "100%";
        // 
        // beginPercentLabel
        // 
        beginPercentLabel.AutoSize = true;
        beginPercentLabel.Font = new Font("Times New Roman", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
        beginPercentLabel.Location = new Point(72, 152);
        beginPercentLabel.Name = "beginPercentLabel";
        beginPercentLabel.Size = new Size(35, 21);
        beginPercentLabel.TabIndex = 7;
        beginPercentLabel.Text = "0%";
        // 
        // IcsdDownloadForm
        // 
        AutoScaleDimensions = new SizeF(12F, 23F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(913, 611);
        Controls.Add(beginPercentLabel);
        Controls.Add(finishPercentLabel);
        Controls.Add(label2);
        Controls.Add(closeButton);
        Controls.Add(label1);
        Controls.Add(downloadLogTextBox);
        Controls.Add(cifDownloadProgressBar);
        Font = new Font("Times New Roman", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Icon = (Icon)resources.GetObject("$this.Icon");
        Margin = new Padding(5);
        Name = "IcsdDownloadForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "IcsdClientForm";
        Load += IcsdDownloadForm_Load;
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ProgressBar cifDownloadProgressBar;
    private System.Windows.Forms.TextBox downloadLogTextBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button closeButton;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label finishPercentLabel;
    private System.Windows.Forms.Label beginPercentLabel;
}
