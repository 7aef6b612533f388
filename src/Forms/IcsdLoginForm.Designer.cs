namespace CifApiClient.Forms;

partial class IcsdLoginForm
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
        loginIdTextBox = new TextBox();
        label3 = new Label();
        passwordTextBox = new TextBox();
        messageLabel = new Label();
        loginButton = new Button();
        SuspendLayout();
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Font = new Font("Times New Roman", 31.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
        label1.Location = new Point(136, 8);
        label1.Name = "label1";
        label1.Size = new Size(338, 49);
        label1.TabIndex = 0;
        label1.Text = "Login to ICSD API";
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Font = new Font("Times New Roman", 16.2F, FontStyle.Italic, GraphicsUnit.Point, 0);
        label2.Location = new Point(88, 88);
        label2.Name = "label2";
        label2.Size = new Size(90, 25);
        label2.TabIndex = 1;
        label2.Text = "Login id";
        // 
        // loginIdTextBox
        // 
        loginIdTextBox.Location = new Point(88, 120);
        loginIdTextBox.Name = "loginIdTextBox";
        loginIdTextBox.Size = new Size(440, 31);
        loginIdTextBox.TabIndex = 2;
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Font = new Font("Times New Roman", 16.2F, FontStyle.Italic, GraphicsUnit.Point, 0);
        label3.Location = new Point(88, 176);
        label3.Name = "label3";
        label3.Size = new Size(100, 25);
        label3.TabIndex = 3;
        label3.Text = "Password";
        // 
        // passwordTextBox
        // 
        passwordTextBox.Location = new Point(88, 208);
        passwordTextBox.Name = "passwordTextBox";
        passwordTextBox.Size = new Size(440, 31);
        passwordTextBox.TabIndex = 4;
        passwordTextBox.UseSystemPasswordChar = true;
        // 
        // messageLabel
        // 
        messageLabel.AutoSize = true;
        messageLabel.ForeColor = Color.Red;
        messageLabel.Location = new Point(88, 264);
        messageLabel.Name = "messageLabel";
        messageLabel.Size = new Size(0, 23);
        messageLabel.TabIndex = 5;
        // 
        // loginButton
        // 
        loginButton.Location = new Point(260, 304);
        loginButton.Name = "loginButton";
        loginButton.Size = new Size(96, 40);
        loginButton.TabIndex = 6;
        loginButton.Text = "Login";
        loginButton.UseVisualStyleBackColor = true;
        loginButton.Click += loginButton_Click;
        // 
        // IcsdLoginForm
        // 
        AcceptButton = loginButton;
        AutoScaleDimensions = new SizeF(12F, 23F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(616, 368);
        Controls.Add(loginButton);
        Controls.Add(messageLabel);
        Controls.Add(passwordTextBox);
        Controls.Add(label3);
        Controls.Add(loginIdTextBox);
        Controls.Add(label2);
        Controls.Add(label1);
        Font = new Font("Times New Roman", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Margin = new Padding(5);
        Name = "IcsdLoginForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "IcsdLoginForm";
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox loginIdTextBox;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox passwordTextBox;
    private System.Windows.Forms.Label messageLabel;
    private System.Windows.Forms.Button loginButton;
}
