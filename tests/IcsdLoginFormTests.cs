/*
 * Types a login pair into IcsdLoginForm and clicks Login, once with the right password and once
 * with a wrong one. It then checks IsActivated, whether the window closed, the message shown and
 * that no token is left.
 */
using CifApiClient.Forms;
using CifApiClient.Icsd;
using static CifApiClient.Tests.IcsdApiStandIn;

namespace CifApiClient.Tests;

[Collection("Icsd")]
public class IcsdLoginFormTests
{
    [Theory]
    [InlineData(Password, true, "")]
    [InlineData("wrong", false, "Not authorized! Invalid login.")]
    public void LoginActivatesOnlyWithTheRightPair(string password, bool activated, string message)
    {
        OnUiThread(() =>
        {
            // IsActivated starts true so the test can see the constructor reset it, leaving only a
            // good login to set it back.
            IcsdClient.IsActivated = true;
            using IcsdLoginForm form = new IcsdLoginForm();
            form.Show();
            Find<TextBox>(form, "loginIdTextBox").Text = LoginId;
            Find<TextBox>(form, "passwordTextBox").Text = password;
            Label messageLabel = Find<Label>(form, "messageLabel");

            Find<Button>(form, "loginButton").PerformClick();
            PumpUntil(() => form.IsDisposed || messageLabel.Text != "");

            Assert.Equal(activated, IcsdClient.IsActivated);
            Assert.Equal(activated, form.IsDisposed);
            Assert.Equal(message, messageLabel.Text);
            // The token is released again, so that the download window can log in.
            Assert.Equal("", IcsdClient.IcsdAuthenticator.AuthenticationToken);
        });
    }
}
