/*
 * Drives the login screen and the main menu through the Ui helpers against the server fixture. The
 * LoginTests cover listing the organisations, refusing empty or wrong credentials, the menu's
 * per-user button layout, remembering a user in config.xml, and confirming before exit. LogIn
 * types the credentials and presses Enter inside Ui.OnDialog, so the menu that the login opens
 * modally is caught and its buttons read before it closes. UpdateTests instead starts the built
 * program as a separate mono process against its own Server over a temporary folder, and checks
 * that the files listed for a forced newer version end up in the program's folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WelriBex.Tests
{
    /// <summary>
    /// xUnit builds one Server for the whole class and disposes it after the last test, so data
    /// changed by one test stays for the next.
    /// </summary>
    public class LoginTests : IClassFixture<Server>
    {
        private static readonly string ConfigXml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml");

        /// <summary>
        /// Returns each menu button as "text@left,top width", so one array comparison checks both
        /// the buttons and the layout; if the login opens no modal window, OnDialog throws with the
        /// recorded messages instead of returning.
        /// </summary>
        private static string[] LogIn(login form, string user, string password)
        {
            string[] buttons = null;
            Ui.Type(form, "userNo", user);
            Ui.Type(form, "password", password);
            Ui.OnDialog(() => Ui.Enter(form, "password"), menu =>
            {
                Assert.IsType<mainForm>(menu);
                buttons = Ui.Get<Panel>(menu, "panel1").Controls.OfType<Button>()
                    .Select(b => b.Text + "@" + b.Left + "," + b.Top + " " + b.Width).ToArray();
            });
            return buttons;
        }

        [Fact]
        public void TheOrganisationsAreListedFromTheServer()
        {
            Ui.Run(() =>
            {
                using (login form = new login())
                {
                    // The organisations come from the server, and the first one is preselected.
                    Assert.Equal(new object[] { "HC01", "HC02" }, Ui.Get<ComboBox>(form, "wareHouse").Items.Cast<object>());
                    Assert.Equal("HC01", Ui.Text(form, "wareHouse"));
                    Assert.Equal("用户登录--程序版本:V21", form.Text);
                    Assert.Empty(Ui.Messages);
                }
            });
        }

        [Fact]
        public void AnEmptyOrganisationAccountOrPasswordIsRefused()
        {
            Ui.Run(() =>
            {
                using (login form = new login())
                {
                    form.Show();
                    // Clearing the selection makes the first click fail on the organisation; each
                    // later step fills one more field, so the three messages arrive in the order
                    // organisation, account, password.
                    Ui.Get<ComboBox>(form, "wareHouse").SelectedIndex = -1;
                    Ui.Click(form, "login_confirm");
                    Ui.Type(form, "wareHouse", "HC01");
                    Ui.Type(form, "userNo", "");
                    Ui.Click(form, "login_confirm");
                    Ui.Type(form, "userNo", "admin");
                    Ui.Click(form, "login_confirm");
                    Assert.Equal(new[] { "请先选择库存组织！", "请先录入员工账号！", "请先录入员工密码！" }, Ui.Messages);
                    Assert.True(form.Visible);
                }
            });
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            Ui.Run(() =>
            {
                using (login form = new login())
                {
                    form.Show();
                    Ui.Type(form, "userNo", "admin");
                    Ui.Type(form, "password", "pack456");
                    Ui.Enter(form, "password");
                    Assert.Equal(new[] { "账号密码错误！" }, Ui.Messages);
                    Assert.True(form.Visible);
                }
            });
        }

        [Fact]
        public void AGoodLoginOpensTheMenuWithTheUsersButtonsLaidOutByTheirRights()
        {
            Ui.Run(() =>
            {
                using (login form = new login())
                {
                    form.Show();
                    // The padded lower-case account is accepted. The buttons are listed in the
                    // panel's control order, not their visual order: x = 3, 109, 215 is a
                    // 106-pixel step, and the fourth button wraps to the next row at y = 65, 50
                    // pixels below y = 15.
                    string[] buttons = LogIn(form, " packer ", "pack456");
                    Assert.Equal(new[] { "二次包装@3,15 100", "产品信息查询@215,15 100", "拆包@109,15 100", "包装箱查询@3,65 100" }, buttons);
                    Assert.True(form.IsDisposed);
                }
            });
        }

        [Fact]
        public void TheMenuOfAllEighteenButtonsUsesSmallerButtonsAndEscClosesIt()
        {
            Ui.Run(() =>
            {
                using (mainForm menu = new mainForm("ADMIN", "HC01"))
                {
                    menu.Show();
                    Button[] buttons = Ui.Get<Panel>(menu, "panel1").Controls.OfType<Button>().ToArray();
                    // With 18 buttons, the menu uses 90×35 buttons instead of width 100, and the
                    // last one ends up at (203, 265).
                    Assert.Equal(18, buttons.Length);
                    Button last = buttons.Single(b => b.Text == "外购机拼箱");
                    Assert.Equal(new System.Drawing.Rectangle(203, 265, 90, 35), last.Bounds);
                    Assert.Equal("当前用户：ADMIN|库存组织：HC01", Ui.Text(menu, "statusBar"));
                    Assert.True(menu.KeyPreview);
                    Ui.Esc(menu);
                    Assert.False(menu.Visible);
                }
            });
        }

        [Fact]
        public void ARememberedUserIsFilledInAtTheNextStart()
        {
            Ui.Run(() =>
            {
                // File.Delete does not throw for a missing file, so this always starts without a
                // remembered user.
                File.Delete(ConfigXml);
                using (login form = new login())
                {
                    form.Show();
                    Ui.Get<CheckBox>(form, "remeber").Checked = true;
                    LogIn(form, " packer ", "pack456");
                }
                // This form is never shown, so its constructor alone fills in the account saved by
                // the first login, upper-cased and trimmed.
                using (login form = new login())
                    Assert.Equal("PACKER", Ui.Text(form, "userNo"));
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void TheKeyboardBoxShowsAndHidesTheDeviceKeyboard()
        {
            Ui.Run(() =>
            {
                using (login form = new login())
                {
                    CheckBox keyboard = Ui.Get<CheckBox>(form, "iskeybordon");
                    // Record.Exception returns null when nothing is thrown, so this only checks
                    // that toggling the box both ways raises no error.
                    Assert.Null(Record.Exception(() => { keyboard.Checked = true; keyboard.Checked = false; }));
                }
            });
        }

        [Fact]
        public void ExitAndEscAskBeforeClosing()
        {
            Ui.Run(() =>
            {
                using (login form = new login())
                {
                    form.Show();
                    Assert.True(form.KeyPreview);
                    // The UI timer answers each message box with Answer, so Cancel keeps the form
                    // open, and OK then lets Esc close and dispose it; both prompts are recorded.
                    Ui.Answer = DialogResult.Cancel;
                    Ui.Click(form, "login_exit");
                    Assert.True(form.Visible);
                    Ui.Answer = DialogResult.OK;
                    Ui.Esc(form);
                    Assert.Equal(new[] { "请确认是否退出系统？", "请确认是否退出系统？" }, Ui.Messages);
                    Assert.True(form.IsDisposed);
                }
            });
        }
    }

    /// <summary>
    /// No fixture is used here; this test starts its own Server on the same prefix, over a
    /// temporary folder.
    /// </summary>
    public class UpdateTests
    {
        [Fact]
        public void AForcedNewerVersionStartsTheUpdaterWithTheFilesAndExits()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string folder = Path.Combine(Path.GetTempPath(), "welribex-update-" + Guid.NewGuid().ToString("N"));
            string update = Path.Combine(folder, "static", "unit", "pdaUpdate");
            Directory.CreateDirectory(update);
            File.Copy(Path.Combine(bin, "data.json"), Path.Combine(folder, "data.json"));
            File.WriteAllText(Path.Combine(update, "notes-v22.txt"), "V22");
            // Version 22 is newer than the V21 shown in the login title, and the update is forced.
            // The list ends with updateInfo.json itself, under paths that match the folder layout
            // created above.
            File.WriteAllText(Path.Combine(update, "updateInfo.json"), "{\"version\":\"22\",\"forceUpdate\":\"Y\",\"fileUrlList\":[{\"url\":\"" +
                Server.Prefix + "static/unit/pdaUpdate/notes-v22.txt\"},{\"url\":\"" + Server.Prefix + "static/unit/pdaUpdate/updateInfo.json\"}]}");
            string fetched = Path.Combine(bin, "notes-v22.txt");
            // Deleting the file first keeps a leftover from an earlier run from passing the test.
            File.Delete(fetched);
            using (new Server(folder))
            using (Process program = Process.Start(new ProcessStartInfo("mono", "WelriBex.exe") { WorkingDirectory = bin, UseShellExecute = false }))
            {
                Assert.True(program.WaitForExit(60000), "the program did not exit");
                // The updater keeps running after the program exits. It downloads the URLs in list
                // order, so updateInfo.json, which is listed last, appears last. This polls for up
                // to 100 × 200 ms = 20 s, then waits another 500 ms for the file to be completed.
                for (int i = 0; i < 100 && !File.Exists(Path.Combine(bin, "updateInfo.json")); i++)
                    Thread.Sleep(200);
                Thread.Sleep(500);
            }
            Assert.Equal("V22", File.ReadAllText(fetched));
            Assert.Contains("\"forceUpdate\":\"Y\"", File.ReadAllText(Path.Combine(bin, "updateInfo.json")));
            // The fetched files are removed from the build folder so that later program starts do
            // not find them.
            File.Delete(fetched);
            File.Delete(Path.Combine(bin, "updateInfo.json"));
            Directory.Delete(folder, true);
        }
    }
}
