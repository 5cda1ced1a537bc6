/*
 * Runs the login screen. It remembers the last user number in a config.xml file beside the
 * program, fills the warehouse list from the remote service, and checks for a forced update. The
 * constructor first creates the config file if it is missing, so that reading it afterwards has
 * something to load. checkUpdate runs last because it may start the updater and end this process.
 * A successful login hides this form, shows the main form modally with the uppercased user number
 * and the chosen warehouse, and closes this form when the main form returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using WelriBex.Model;
using System.Net;
using System.Diagnostics;

namespace WelriBex
{
    public class login : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox userNo;
        private System.Windows.Forms.TextBox password;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox iskeybordon;
        private System.Windows.Forms.Button login_confirm;
        private System.Windows.Forms.Button login_exit;
        private System.Windows.Forms.CheckBox remeber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox wareHouse;
        private System.Windows.Forms.PictureBox pictureBox1;

        private WelriBex.RalvodorWS.PDAServiceImplService myservice = new RalvodorWS.PDAServiceImplService();
        /// <summary>
        /// Every read and write of the saved user number uses this path in the program folder.
        /// </summary>
        private string xmlpath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "config.xml");

        public login()
        {
            InitializeComponent();
            //判断本地配置文件是否存在,不存在则创建配置文件
            if (!File.Exists(xmlpath))
            {
                CreateXmlFile();
            }
            //记忆登陆人员信息
            getUserInfo();
            getFactoryList();
            checkUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(login));
            this.label1 = new System.Windows.Forms.Label();
            this.userNo = new System.Windows.Forms.TextBox();
            this.password = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.iskeybordon = new System.Windows.Forms.CheckBox();
            this.login_confirm = new System.Windows.Forms.Button();
            this.login_exit = new System.Windows.Forms.Button();
            this.remeber = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.wareHouse = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(28, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.Text = "员工账号：";
            // 
            // userNo
            // 
            this.userNo.Location = new System.Drawing.Point(124, 84);
            this.userNo.Name = "userNo";
            this.userNo.Size = new System.Drawing.Size(146, 23);
            this.userNo.TabIndex = 1;
            this.userNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.userNo_KeyDown);
            // 
            // password
            // 
            this.password.Location = new System.Drawing.Point(124, 126);
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(146, 23);
            this.password.TabIndex = 3;
            this.password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.password_KeyDown);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(28, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 20);
            this.label2.Text = "员工密码：";
            // 
            // iskeybordon
            // 
            this.iskeybordon.BackColor = System.Drawing.Color.Transparent;
            this.iskeybordon.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.iskeybordon.Location = new System.Drawing.Point(180, 171);
            this.iskeybordon.Name = "iskeybordon";
            this.iskeybordon.Size = new System.Drawing.Size(84, 17);
            this.iskeybordon.TabIndex = 51;
            this.iskeybordon.Text = "键盘";
            this.iskeybordon.CheckStateChanged += new System.EventHandler(this.iskeybordon_CheckStateChanged_1);
            // 
            // login_confirm
            // 
            this.login_confirm.BackColor = System.Drawing.Color.LightCyan;
            this.login_confirm.Location = new System.Drawing.Point(169, 205);
            this.login_confirm.Name = "login_confirm";
            this.login_confirm.Size = new System.Drawing.Size(95, 38);
            this.login_confirm.TabIndex = 50;
            this.login_confirm.Text = "确定";
            this.login_confirm.Click += new System.EventHandler(this.login_confirm_Click);
            // 
            // login_exit
            // 
            this.login_exit.BackColor = System.Drawing.Color.LightCyan;
            this.login_exit.Location = new System.Drawing.Point(38, 205);
            this.login_exit.Name = "login_exit";
            this.login_exit.Size = new System.Drawing.Size(90, 38);
            this.login_exit.TabIndex = 49;
            this.login_exit.Text = "退出";
            this.login_exit.Click += new System.EventHandler(this.login_exit_Click);
            // 
            // remeber
            // 
            this.remeber.BackColor = System.Drawing.Color.Transparent;
            this.remeber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.remeber.Location = new System.Drawing.Point(51, 171);
            this.remeber.Name = "remeber";
            this.remeber.Size = new System.Drawing.Size(84, 17);
            this.remeber.TabIndex = 48;
            this.remeber.Text = "记住用户";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(28, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 20);
            this.label3.Text = "库存组织：";
            // 
            // wareHouse
            // 
            this.wareHouse.Location = new System.Drawing.Point(124, 40);
            this.wareHouse.Name = "wareHouse";
            this.wareHouse.Size = new System.Drawing.Size(146, 23);
            this.wareHouse.TabIndex = 56;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(318, 270);
            // 
            // login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 270);
            this.Controls.Add(this.wareHouse);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.iskeybordon);
            this.Controls.Add(this.login_confirm);
            this.Controls.Add(this.login_exit);
            this.Controls.Add(this.remeber);
            this.Controls.Add(this.password);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.userNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "login";
            this.Text = "用户登录";
            this.Load += new System.EventHandler(this.login_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.login_KeyPress);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Local build number. checkUpdate compares it with the remote version and shows it in the
        /// title bar.
        /// </summary>
        int version = 21;

        /// <summary>
        /// Every exception in this method is swallowed, including a missing updateInfoUrl setting,
        /// a network error or a non-numeric version, and the login form then opens normally.
        /// </summary>
        public void checkUpdate()
        {
            try
            {
            string url = System.Configuration.ConfigurationManager.AppSettings["updateInfoUrl"];
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            WebResponse web = request.GetResponse();
            byte[] b = new byte[2560000];
            System.IO.Stream stream = web.GetResponseStream();
            int c = 0;
            int n;
            // Reads until the stream ends or the buffer is full; Read with a count of zero returns
            // 0, which ends the loop. c ends as the number of bytes received.
            while ((n = stream.Read(b, c, b.Length - c)) > 0)
                c += n;
            web.Close();
            String result = System.Text.Encoding.UTF8.GetString(b, 0, c);
            UpdateInfo info = (UpdateInfo)JsonConvert.DeserializeObject(result, typeof(UpdateInfo));
            int newversion = int.Parse(info.version);
            String forceUpdate = info.forceUpdate;
            // An update starts only for a newer version marked Y. A newer version with any other
            // flag is ignored.
            if (version < newversion && forceUpdate == "Y")
            {
                 List< UpdateUrl> urlList = info.fileUrlList;
                 String updateString = "";
                 // Joins the file URLs with single spaces and no trailing space, so a and b give
                 // "a b", which becomes the updater's command line.
                 for (int i = 0; i < urlList.Count; i++) {
                     if (i == urlList.Count - 1)
                         updateString += urlList[i].url;
                     else
                         updateString = updateString + urlList[i].url+" ";
                 }

                 Process process = new Process();
                 process.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Update.exe");
                 process.StartInfo.Arguments = updateString;
                 // Starts Update.exe from the program folder, then closes and kills this process.
                 // The title line below is never reached on this path.
                 process.Start();
                 this.Close();
                 Process.GetCurrentProcess().Kill();
            }
            }
            catch (Exception) {
            }
            // Reached when no forced update applies and also after a swallowed error. For example,
            // version 21 gives a title ending in V21.
            this.Text = "用户登录--程序版本:V"+version.ToString();
        }

        /// <summary>
        /// 加载工厂列表信息
        /// </summary>
        private void getFactoryList()
        {
            try
            {
                // Element 0 is a status. For anything but E, the remaining elements are warehouse
                // names, so a status plus two names adds two items and selects the first.
                string[] result = myservice.init();
                if (result[0] == "E")
                {
                    MessageBox.Show(result[1].ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    for (int i = 1; i < result.Length; i++)
                    {
                        wareHouse.Items.Add(result[i]);
                    }
                    wareHouse.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
                // Any exception from the service call is reported as a network connection problem.
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }
        
        /// <summary>
        /// 创建配置文件
        /// </summary>
        public void CreateXmlFile()
        {
            // Builds dataconfig/login/userno with an empty user number, which is the path
            // getUserInfo and editUserInfo look up later.
            XmlDocument xmlDoc = new XmlDocument();
            //写入标头
            XmlNode xmlNode = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "");
            xmlDoc.AppendChild(xmlNode);
            //创建节点
            XmlNode element = xmlDoc.CreateElement("dataconfig");
            xmlDoc.AppendChild(element);
            XmlNode loginNode = xmlDoc.CreateNode(XmlNodeType.Element, "login", null);
            CreateNode(xmlDoc, loginNode, "userno", "");
            element.AppendChild(loginNode);
            //保存创建好的XML文档
            try
            {
                xmlDoc.Save(xmlpath);
            }
            catch (Exception)
            {
                // If the save fails, getUserInfo cannot load the file and shows its own failure
                // message afterwards.
                MessageBox.Show("创建配置文件失败！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 获取登陆人员账号信息
        /// </summary>
        private void getUserInfo()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlpath);
                // The //login path finds the login element anywhere in the file. A missing userno
                // child throws and lands in the catch below.
                XmlNode node = xmlDoc.SelectSingleNode("//login");
                if (node != null)
                {
                    userNo.Text = node.SelectSingleNode("userno").InnerText;
                    // When a remembered user number is filled in, focus skips ahead to the
                    // password box.
                    if (userNo.Text != "")
                    {
                        password.Focus();
                    }
                }
                else
                {
                    MessageBox.Show("获取用户信息失败！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("获取用户信息失败！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Appends an element called name, holding value as its text, under parentNode. The
        /// document is not saved here.
        /// </summary>
        public void CreateNode(XmlDocument xmlDoc, XmlNode parentNode, string name, string value)
        {
            XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, name, null);
            node.InnerText = value;
            parentNode.AppendChild(node);
        }

        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        public static extern void SipShowIM(uint isFlag);

        private void iskeybordon_CheckStateChanged_1(object sender, EventArgs e)
        {
            // SipShowIM is the Windows CE call that shows (1) or hides (0) the on-screen keyboard,
            // following the checkbox.
            if (iskeybordon.Checked)
            {
                SipShowIM(1);
            }
            else
            {
                SipShowIM(0);
            }
        }

        private void login_exit_Click(object sender, EventArgs e)
        {
            DialogResult comfirm = MessageBox.Show("请确认是否退出系统？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            if (comfirm == DialogResult.OK)
            {
                this.Close();
            }
        }

        private void login_confirm_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in order (warehouse, user number, password), and the first empty
                // field stops the login with its own message.
                if (wareHouse.Text.Trim() == "")
                {
                    MessageBox.Show("请先选择库存组织！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (userNo.Text.Trim() == "")
                {
                    MessageBox.Show("请先录入员工账号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (password.Text.Trim() == "")
                {
                    MessageBox.Show("请先录入员工密码！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    return;
                }
                // The user number is trimmed and uppercased the same way here, for mainForm and in
                // editUserInfo, so " ab12 " becomes AB12 in all three places.
                string[] login = new string[] { userNo.Text.Trim().ToUpper(), password.Text.Trim() };
                var result = myservice.login(login);  //登陆验证
                // Any status other than S, including an error reply, is reported as a wrong
                // account or password.
                if (result[0] == "S")            //验证成功
                {
                    if (remeber.Checked)
                    {
                        // editUserInfo catches its own errors, so a failed save does not stop the
                        // login.
                        editUserInfo();              //记住用户名，编辑XML
                    }
                    // The using block disposes mainForm once its modal dialog closes. This form
                    // stays hidden meanwhile and then closes.
                    using (mainForm pform = new mainForm(userNo.Text.Trim().ToUpper(), wareHouse.Text))
                    {
                        this.Hide();
                        pform.ShowDialog();
                    }
                    this.Close();
                }
                else
                {
                    MessageBox.Show("账号密码错误！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("设备网络连接异常！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Writes only the user number, never the password. The file is saved even when the login
        /// node is missing, in which case it is saved unchanged.
        /// </summary>
        private void editUserInfo()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlpath);
                XmlNode node = xmlDoc.SelectSingleNode("//login");
                if (node != null)
                {
                    node.SelectSingleNode("userno").InnerText = userNo.Text.Trim().ToUpper();
                }
                else
                {
                    MessageBox.Show("编辑用户信息失败！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                xmlDoc.Save(xmlpath);
            }
            catch (Exception)
            {
                MessageBox.Show("编辑用户信息失败！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }

        private void login_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                // Escape asks for the same confirmation as the exit button.
                DialogResult data = MessageBox.Show("请确认是否退出系统？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                if (data == DialogResult.OK)
                {
                    this.Close();
                }
            }
        }

        private void login_Load(object sender, EventArgs e)
        {
            // KeyPreview lets login_KeyPress see Escape whichever field has focus.
            this.KeyPreview = true;
        }

        private void password_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Enter in the password box runs the same checks and login as the confirm
                    // button.
                    login_confirm_Click(sender, e);
                }
            }
            catch (Exception)
            {

            }
        }

        private void userNo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter moves focus to the password only when a user number is present. In an
                // empty box it does nothing.
                if (userNo.Text.Trim() != "" && e.KeyCode == Keys.Enter)
                {
                    password.Focus();
                }
            }
            catch (Exception)
            {

            }
        }


    }
}
