namespace CifApiClient.Forms;

partial class WelcomeForm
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
        label1 = new Label();
        label2 = new Label();
        cifFolderPathTextBox = new TextBox();
        browseButton = new Button();
        label3 = new Label();
        minimumCollectionCodeTextBox = new TextBox();
        label4 = new Label();
        maximumCollectionCodeTextBox = new TextBox();
        label5 = new Label();
        cellTypeComboBox = new ComboBox();
        label6 = new Label();
        contentTypeComboBox = new ComboBox();
        messageLabel = new Label();
        startButton = new Button();
        SuspendLayout();
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Font = new Font("Times New Roman", 31.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
        label1.Location = new Point(136, 8);
        label1.Name = "label1";
        label1.Size = new Size(642, 49);
        label1.TabIndex = 0;
        label1.Text = "Download cif files from ICSD API";
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Font = new Font("Times New Roman", 16.2F, FontStyle.Italic, GraphicsUnit.Point, 0);
        label2.Location = new Point(88, 88);
        label2.Name = "label2";
        label2.Size = new Size(205, 25);
        label2.TabIndex = 1;
        label2.Text = "Folder for cif files";
        // 
        // cifFolderPathTextBox
        // 
        cifFolderPathTextBox.Location = new Point(88, 120);
        cifFolderPathTextBox.Name = "cifFolderPathTextBox";
        cifFolderPathTextBox.Size = new Size(600, 31);
        cifFolderPathTextBox.TabIndex = 2;
        // 
        // browseButton
        // 
        browseButton.Location = new Point(704, 116);
        browseButton.Name = "browseButton";
        browseButton.Size = new Size(120, 40);
        browseButton.TabIndex = 3;
        browseButton.Text = "Browse";
        browseButton.UseVisualStyleBackColor = true;
        browseButton.Click += browseButton_Click;
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Font = new Font("Times New Roman", 16.2F, FontStyle.Italic, GraphicsUnit.Point, 0);
        label3.Location = new Point(88, 176);
        label3.Name = "label3";
        label3.Size = new Size(300, 25);
        label3.TabIndex = 4;
        label3.Text = "Collection codes (first - last)";
        // 
        // minimumCollectionCodeTextBox
        // 
        minimumCollectionCodeTextBox.Location = new Point(88, 208);
        minimumCollectionCodeTextBox.Name = "minimumCollectionCodeTextBox";
        minimumCollectionCodeTextBox.Size = new Size(200, 31);
        minimumCollectionCodeTextBox.TabIndex = 5;
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new Point(304, 211);
        label4.Name = "label4";
        label4.Size = new Size(16, 23);
        label4.TabIndex = 6;
        label4.Text = "-";
        // 
        // maximumCollectionCodeTextBox
        // 
        maximumCollectionCodeTextBox.Location = new Point(336, 208);
        maximumCollectionCodeTextBox.Name = "maximumCollectionCodeTextBox";
        maximumCollectionCodeTextBox.Size = new Size(200, 31);
        maximumCollectionCodeTextBox.TabIndex = 7;
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Font = new Font("Times New Roman", 16.2F, FontStyle.Italic, GraphicsUnit.Point, 0);
        label5.Location = new Point(88, 264);
        label5.Name = "label5";
        label5.Size = new Size(100, 25);
        label5.TabIndex = 8;
        label5.Text = "Cell type";
        // 
        // cellTypeComboBox
        // 
        cellTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        cellTypeComboBox.Location = new Point(88, 296);
        cellTypeComboBox.Name = "cellTypeComboBox";
        cellTypeComboBox.Size = new Size(300, 31);
        cellTypeComboBox.TabIndex = 9;
        // 
        // label6
        // 
        label6.AutoSize = true;
        label6.Font = new Font("Times New Roman", 16.2F, FontStyle.Italic, GraphicsUnit.Point, 0);
        label6.Location = new Point(424, 264);
        label6.Name = "label6";
        label6.Size = new Size(140, 25);
        label6.TabIndex = 10;
        label6.Text = "Content type";
        // 
        // contentTypeComboBox
        // 
        contentTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        contentTypeComboBox.Location = new Point(424, 296);
        contentTypeComboBox.Name = "contentTypeComboBox";
        contentTypeComboBox.Size = new Size(400, 31);
        contentTypeComboBox.TabIndex = 11;
        // 
        // messageLabel
        // 
        messageLabel.AutoSize = true;
        messageLabel.ForeColor = Color.Red;
        messageLabel.Location = new Point(88, 352);
        messageLabel.Name = "messageLabel";
        messageLabel.Size = new Size(0, 23);
        messageLabel.TabIndex = 12;
        // 
        // startButton
        // 
        startButton.Location = new Point(408, 392);
        startButton.Name = "startButton";
        startButton.Size = new Size(96, 40);
        startButton.TabIndex = 13;
        startButton.Text = "Start";
        startButton.UseVisualStyleBackColor = true;
        startButton.Click += startButton_Click;
        // 
        // WelcomeForm
        // 
        AutoScaleDimensions = new SizeF(12F, 23F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(913, 451);
        Controls.Add(startButton);
        Controls.Add(messageLabel);
        Controls.Add(contentTypeComboBox);
        Controls.Add(label6);
        Controls.Add(cellTypeComboBox);
        Controls.Add(label5);
        Controls.Add(maximumCollectionCodeTextBox);
        Controls.Add(label4);
        Controls.Add(minimumCollectionCodeTextBox);
        Controls.Add(label3);
        Controls.Add(browseButton);
        Controls.Add(cifFolderPathTextBox);
        Controls.Add(label2);
        Controls.Add(label1);
        Font = new Font("Times New Roman", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Margin = new Padding(5);
        Name = "WelcomeForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "WelcomeForm";
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox cifFolderPathTextBox;
    private System.Windows.Forms.Button browseButton;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox minimumCollectionCodeTextBox;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox maximumCollectionCodeTextBox;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.ComboBox cellTypeComboBox;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.ComboBox contentTypeComboBox;
    private System.Windows.Forms.Label messageLabel;
    private System.Windows.Forms.Button startButton;
}
