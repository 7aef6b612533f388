using CifApiClient.Icsd;

namespace CifApiClient.Forms;

/// <summary>
/// Takes the ICSD login id and password and tries them once against the ICSD API.
/// </summary>
public partial class IcsdLoginForm : Form
{
    public IcsdLoginForm()
    {
        InitializeComponent();
        // Closing this window without a login ends the program.
        IcsdClient.IsActivated = false;
    }

    /// <summary>
    /// Logs in and out at once, since the download window logs in afresh for every batch; a refused
    /// login leaves its message and keeps the window open.
    /// </summary>
    private async void loginButton_Click(object sender, EventArgs e)
    {
        IcsdClient.IcsdAuthenticator.LoginId = loginIdTextBox.Text;
        IcsdClient.IcsdAuthenticator.Password = passwordTextBox.Text;
        try
        {
            await IcsdClient.IcsdAuthenticator.Login();
            await IcsdClient.IcsdAuthenticator.Logout();
        }
        catch (HttpRequestException httpRequestException)
        {
            messageLabel.Text = httpRequestException.Message;
            return;
        }
        IcsdClient.IsActivated = true;
        this.Close();
    }
}
