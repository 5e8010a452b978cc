using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Complete_New_USB_Blocker;
using Complete_New_USB_Blocker.Helper;
using Microsoft.Data.Sqlite;
using SysStartUpHelper;
using UIGadgets;
using Xunit;

namespace Security.Tests
{
    public class RegistrationTests : Workspace
    {
        private string[] Outbox() => Directory.Exists(Path.Combine(Folder, "outbox")) ? Directory.GetFiles(Path.Combine(Folder, "outbox")).OrderBy(f => f).Select(File.ReadAllText).ToArray() : new string[0];

        private static USBBlocker OpenForm()
        {
            var form = new USBBlocker("", LicenseTypeInfo.FullProduct, LicenseTypeInfo.NormalActivation);
            form.Show();
            Ui.Pump(100);
            return form;
        }

        private static void Type(USBBlocker form, string box, string text) => Ui.Get<TextBox>(form, box).Text = text;

        /// <summary>Registers through the Registration button, as the form does after a validated code.</summary>
        internal static void Register(USBBlocker form, string email, string password)
        {
            Type(form, "txtEmail", email);
            Type(form, "txtPassword", password);
            Type(form, "txtPass_Confirm", password);
            Ui.Click(form, "btnRegistration_Click");
        }

        [Fact]
        public void SendOtpMailsASixDigitCodeAndOpensTheCodeBox()
        {
            Ui.Run(() =>
            {
                USBBlocker form = OpenForm();
                Type(form, "txtEmail", "");
                Ui.Click(form, "btnSend_OTP_Click");
                Assert.Equal(Ui.Text("EMPTY_EMAIL"), Ui.Get<Label>(form, "lbl_ErrorEmail").Text);
                Type(form, "txtEmail", "user@domain");
                Ui.Click(form, "btnSend_OTP_Click");
                Assert.Equal(Ui.Text("INVALID_FORMAT"), Ui.Get<Label>(form, "lbl_ErrorEmail").Text);
                Assert.Empty(Outbox());

                Type(form, "txtEmail", "user@domain.com");
                Ui.Click(form, "btnSend_OTP_Click");
                string mail = Assert.Single(Outbox());
                Assert.Contains("From: " + ProductLabel.EMAIL_REGISTRATION_FOR_REGISTRATION, mail);
                Assert.Contains("To: user@domain.com", mail);
                Assert.Matches(@"\n\d{6}\n", mail);
                Assert.Contains(form.sOTP, mail);
                Assert.Equal(new[] { Ui.Text("VALIDATION_SENT") }, Ui.Alerts);
                Assert.False(Ui.Get<TextBox>(form, "txtEmail").Enabled);
                Assert.True(Ui.Get<TextBox>(form, "txtOTP").Enabled);
                Assert.True(form.btnValidate.Visible);
            });
        }

        [Fact]
        public void ValidateAcceptsTheMailedCodeAndResetsAfterThreeWrongOnes()
        {
            Ui.Run(() =>
            {
                USBBlocker form = OpenForm();
                Type(form, "txtEmail", "user@domain.com");
                Ui.Click(form, "btnSend_OTP_Click");
                string code = Regex.Match(Outbox()[0], @"\n(\d{6})\n").Groups[1].Value;
                Type(form, "txtOTP", "");
                Ui.Click(form, "btnValidate_Click");
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(Ui.Text(i == 0 ? "ENTER_OTP" : "INVALID_OTP"), Ui.Get<Label>(form, "lblOTP_ERROR").Text);
                    Type(form, "txtOTP", code == "000000" ? "111111" : "000000");
                    Ui.Click(form, "btnValidate_Click");
                }
                Assert.Equal(Ui.Text("INVALID_OTP_MSG"), Ui.Alerts.Last());
                Assert.True(Ui.Get<TextBox>(form, "txtEmail").Enabled);
                Assert.True(form.btnSend_OTP.Visible);
                Assert.False(form.btnValidate.Visible);

                Ui.Click(form, "btnSend_OTP_Click");
                code = Regex.Match(Outbox()[1], @"\n(\d{6})\n").Groups[1].Value;
                Type(form, "txtOTP", code);
                Ui.Click(form, "btnValidate_Click");
                Assert.Equal(Ui.Text("OTP_VALIDATED"), Ui.Alerts.Last());
                Assert.True(Ui.Get<TextBox>(form, "txtPass_Confirm").Visible);
                Assert.True(form.btnRegistration.Enabled);
            });
        }

        [Fact]
        public void RegistrationStoresTheEncryptedUserOnlyForAGoodPassword()
        {
            Ui.Run(() =>
            {
                USBBlocker form = OpenForm();
                Type(form, "txtEmail", "user@domain.com");
                foreach (var (password, confirm, label, message) in new[] {
                    ("", "", "lbl_PassValidator", "EMPTY_PASSWORD"),
                    ("password1", "password1", "lbl_PassValidator", "INVALID_PASSWORD"),
                    ("Password1", "", "lblConfirmPass_Error", "CONFIRM_PASSWORD_EMPTY_FIELD"),
                    ("Password1", "Password2", "lblConfirmPass_Error", "PASSWORD_MATCHING_ERROR") })
                {
                    Type(form, "txtPassword", password);
                    Type(form, "txtPass_Confirm", confirm);
                    Ui.Click(form, "btnRegistration_Click");
                    Assert.Equal(Ui.Text(message), Ui.Get<Label>(form, label).Text);
                    Assert.False(File.Exists("LicenseKeys.cs"));
                }

                Register(form, "user@domain.com", "Password1");
                Assert.Equal(new[] { Ui.Text("REGISTRATION_SUCESS") }, Ui.Alerts);
                string greeting = Assert.Single(Outbox());
                EmailConfigurationHelper.EmailMessage sent = EmailConfigurationHelper.GetEmailMessage();
                Assert.Contains("From: " + sent.FromAddress + "\n", greeting);
                Assert.Contains("To: user@domain.com\n", greeting);
                Assert.Contains("Cc: " + string.Join(", ", sent.CcAddresses) + "\n", greeting);
                Assert.Equal("Forgot Password", Ui.Get<TabPage>(form, "tab_Registration").Text);
                using (var connection = new SqliteConnection("Data Source=LicenseKeys.cs"))
                {
                    connection.Open();
                    var command = connection.CreateCommand();
                    command.CommandText = "SELECT User_Email, User_Password, Date_Time FROM User";
                    var reader = command.ExecuteReader();
                    Assert.True(reader.Read());
                    Assert.Equal("user@domain.com", form.AES_Decrypt(reader.GetString(0), form.DefaultPass));
                    Assert.Equal("Password1", form.AES_Decrypt(reader.GetString(1), form.DefaultPass));
                    Assert.NotNull(form.AES_Decrypt(reader.GetString(2), form.DefaultPass));
                    Assert.False(reader.Read());
                }
            });
        }

        [Fact]
        public void ForgottenPasswordIsMailedOnlyToTheRegisteredAddress()
        {
            Ui.Run(() =>
            {
                USBBlocker form = OpenForm();
                Register(form, "john.doe@domain.com", "Password1");
                Ui.Get<TabControl>(form, "MainTabs").SelectedTab = Ui.Get<TabPage>(form, "tab_Registration");
                Ui.Pump(100);
                Assert.Equal("We've sent password to : j******e@domain.com", Ui.Get<Label>(form, "lbl_EmailHint").Text);

                foreach (var (address, message) in new[] { ("", "INVALID_EMAIL"), ("other@domain.com", "NOT_MATCHING") })
                {
                    Type(form, "txtEmailForgotten", address);
                    Ui.Click(form, "btnSendPass_Click");
                    Assert.Equal(Ui.Text(message), Ui.Get<Label>(form, "lblError_InvalidEmail").Text);
                }
                Assert.Single(Outbox());
                Type(form, "txtEmailForgotten", "john.doe@domain.com");
                Ui.Click(form, "btnSendPass_Click");
                Assert.Equal(2, Outbox().Length);
                string mail = Outbox().Last();
                Assert.Contains("To: john.doe@domain.com", mail);
                Assert.Contains("Password1", mail);
                Assert.Equal(Ui.Text("SENT_EMAIL"), Ui.Alerts.Last());

                // With the hint left in the box, the tick that then shows sends the mail to the registered address.
                Type(form, "txtEmailForgotten", Ui.Text("HINT"));
                Ui.Click(form, "btnSendPass_Click");
                Assert.Equal(2, Outbox().Length);
                var toRegistered = Ui.Get<CheckBox>(form, "checkBox_ForgotPWD");
                Assert.True(toRegistered.Visible);
                toRegistered.Checked = true;
                Ui.Click(form, "btnSendPass_Click");
                Assert.Contains("To: john.doe@domain.com\n", Outbox().Last());
            });
        }

        [Fact]
        public void RulesOfTheRegistrationFields()
        {
            Ui.Run(() =>
            {
                var form = new USBBlocker("", LicenseTypeInfo.FullProduct, LicenseTypeInfo.NormalActivation);
                Assert.Matches(Ui.Text("PASSWORD_REGEX"), "Abcdefgh");
                Assert.DoesNotMatch(Ui.Text("PASSWORD_REGEX"), "Abcdefg");
                Assert.DoesNotMatch(Ui.Text("PASSWORD_REGEX"), "abcdefgh");
                Assert.Matches(ProductLabel.EMAIL_VALIDATOR, "first.last@mail.domain.com");
                Assert.DoesNotMatch(ProductLabel.EMAIL_VALIDATOR, "first.last@domain");
                Assert.Matches(@"^\d{6}$", form.OTPFunction());
                Assert.Equal("a***z@domain.com", form.EmailHint("abcdz@domain.com"));
            });
        }
    }
}
