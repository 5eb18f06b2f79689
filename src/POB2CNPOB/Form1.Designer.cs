namespace POB2CNPOB
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.pobGroupBox = new System.Windows.Forms.GroupBox();
            this.goButton2 = new System.Windows.Forms.Button();
            this.pobLinkTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pobCodeTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.accountGroupBox = new System.Windows.Forms.GroupBox();
            this.goButton = new System.Windows.Forms.Button();
            this.characterComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.leagueComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.getAccountButton = new System.Windows.Forms.Button();
            this.accountNameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.backGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.CopyUrlBtn1 = new System.Windows.Forms.Button();
            this.UrlText1 = new System.Windows.Forms.TextBox();
            this.CopyCodeBtn1 = new System.Windows.Forms.Button();
            this.CodeText1 = new System.Windows.Forms.TextBox();
            this.tabBtn1 = new System.Windows.Forms.Label();
            this.tabBtn2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.logTextBox1 = new System.Windows.Forms.TextBox();
            this.updateBtn = new System.Windows.Forms.Button();
            this.pobBtn = new System.Windows.Forms.Button();
            this.ninjaBtn = new System.Windows.Forms.Button();
            this.pobGroupBox.SuspendLayout();
            this.accountGroupBox.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pobGroupBox
            // 
            this.pobGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.pobGroupBox.Controls.Add(this.goButton2);
            this.pobGroupBox.Controls.Add(this.pobLinkTextBox);
            this.pobGroupBox.Controls.Add(this.label5);
            this.pobGroupBox.Controls.Add(this.pobCodeTextBox);
            this.pobGroupBox.Controls.Add(this.label4);
            this.pobGroupBox.ForeColor = System.Drawing.Color.White;
            this.pobGroupBox.Location = new System.Drawing.Point(1273, 43);
            this.pobGroupBox.Name = "pobGroupBox";
            this.pobGroupBox.Size = new System.Drawing.Size(750, 360);
            this.pobGroupBox.TabIndex = 1;
            this.pobGroupBox.TabStop = false;
            // 
            // goButton2
            // 
            this.goButton2.BackColor = System.Drawing.Color.Black;
            this.goButton2.Location = new System.Drawing.Point(567, 292);
            this.goButton2.Name = "goButton2";
            this.goButton2.Size = new System.Drawing.Size(163, 50);
            this.goButton2.TabIndex = 8;
            this.goButton2.Text = "导入并转换";
            this.goButton2.UseVisualStyleBackColor = false;
            this.goButton2.Click += new System.EventHandler(this.goButton2_Click);
            // 
            // pobLinkTextBox
            // 
            this.pobLinkTextBox.BackColor = System.Drawing.Color.Black;
            this.pobLinkTextBox.Font = new System.Drawing.Font("宋体", 12F);
            this.pobLinkTextBox.ForeColor = System.Drawing.Color.White;
            this.pobLinkTextBox.Location = new System.Drawing.Point(15, 186);
            this.pobLinkTextBox.Name = "pobLinkTextBox";
            this.pobLinkTextBox.Size = new System.Drawing.Size(715, 35);
            this.pobLinkTextBox.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 142);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(260, 18);
            this.label5.TabIndex = 3;
            this.label5.Text = "粘贴国际服pob Pastebin连接：";
            // 
            // pobCodeTextBox
            // 
            this.pobCodeTextBox.BackColor = System.Drawing.Color.Black;
            this.pobCodeTextBox.Font = new System.Drawing.Font("宋体", 12F);
            this.pobCodeTextBox.ForeColor = System.Drawing.Color.White;
            this.pobCodeTextBox.Location = new System.Drawing.Point(15, 78);
            this.pobCodeTextBox.Name = "pobCodeTextBox";
            this.pobCodeTextBox.Size = new System.Drawing.Size(715, 35);
            this.pobCodeTextBox.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(179, 18);
            this.label4.TabIndex = 1;
            this.label4.Text = "粘贴国际服pob代码：";
            // 
            // accountGroupBox
            // 
            this.accountGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.accountGroupBox.Controls.Add(this.goButton);
            this.accountGroupBox.Controls.Add(this.characterComboBox);
            this.accountGroupBox.Controls.Add(this.label3);
            this.accountGroupBox.Controls.Add(this.leagueComboBox);
            this.accountGroupBox.Controls.Add(this.label2);
            this.accountGroupBox.Controls.Add(this.getAccountButton);
            this.accountGroupBox.Controls.Add(this.accountNameTextBox);
            this.accountGroupBox.Controls.Add(this.label1);
            this.accountGroupBox.ForeColor = System.Drawing.Color.White;
            this.accountGroupBox.Location = new System.Drawing.Point(1273, 409);
            this.accountGroupBox.Name = "accountGroupBox";
            this.accountGroupBox.Size = new System.Drawing.Size(750, 360);
            this.accountGroupBox.TabIndex = 0;
            this.accountGroupBox.TabStop = false;
            // 
            // goButton
            // 
            this.goButton.BackColor = System.Drawing.Color.Black;
            this.goButton.Location = new System.Drawing.Point(563, 292);
            this.goButton.Name = "goButton";
            this.goButton.Size = new System.Drawing.Size(163, 50);
            this.goButton.TabIndex = 7;
            this.goButton.Text = "导入并转换";
            this.goButton.UseVisualStyleBackColor = false;
            this.goButton.Click += new System.EventHandler(this.goButton_Click);
            // 
            // characterComboBox
            // 
            this.characterComboBox.BackColor = System.Drawing.Color.Black;
            this.characterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.characterComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.characterComboBox.Font = new System.Drawing.Font("宋体", 12F);
            this.characterComboBox.ForeColor = System.Drawing.Color.White;
            this.characterComboBox.FormattingEnabled = true;
            this.characterComboBox.Location = new System.Drawing.Point(24, 242);
            this.characterComboBox.Name = "characterComboBox";
            this.characterComboBox.Size = new System.Drawing.Size(702, 32);
            this.characterComboBox.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 194);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "联盟：";
            // 
            // leagueComboBox
            // 
            this.leagueComboBox.BackColor = System.Drawing.Color.Black;
            this.leagueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.leagueComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.leagueComboBox.Font = new System.Drawing.Font("宋体", 12F);
            this.leagueComboBox.ForeColor = System.Drawing.Color.White;
            this.leagueComboBox.FormattingEnabled = true;
            this.leagueComboBox.Location = new System.Drawing.Point(89, 185);
            this.leagueComboBox.Name = "leagueComboBox";
            this.leagueComboBox.Size = new System.Drawing.Size(310, 32);
            this.leagueComboBox.TabIndex = 4;
            this.leagueComboBox.SelectedIndexChanged += new System.EventHandler(this.leagueComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 151);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(170, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "选择要导入的角色：";
            // 
            // getAccountButton
            // 
            this.getAccountButton.BackColor = System.Drawing.Color.Black;
            this.getAccountButton.Location = new System.Drawing.Point(347, 76);
            this.getAccountButton.Name = "getAccountButton";
            this.getAccountButton.Size = new System.Drawing.Size(95, 44);
            this.getAccountButton.TabIndex = 2;
            this.getAccountButton.Text = "拉取角色";
            this.getAccountButton.UseVisualStyleBackColor = false;
            this.getAccountButton.Click += new System.EventHandler(this.getAccountButton_Click);
            // 
            // accountNameTextBox
            // 
            this.accountNameTextBox.BackColor = System.Drawing.Color.Black;
            this.accountNameTextBox.Font = new System.Drawing.Font("宋体", 12F);
            this.accountNameTextBox.ForeColor = System.Drawing.Color.White;
            this.accountNameTextBox.Location = new System.Drawing.Point(24, 80);
            this.accountNameTextBox.Name = "accountNameTextBox";
            this.accountNameTextBox.Size = new System.Drawing.Size(294, 35);
            this.accountNameTextBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(422, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "请输入你的论坛名（登录官网论坛头像下的那个）：";
            // 
            // backGroupBox
            // 
            this.backGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.backGroupBox.ForeColor = System.Drawing.Color.White;
            this.backGroupBox.Location = new System.Drawing.Point(10, 38);
            this.backGroupBox.Name = "backGroupBox";
            this.backGroupBox.Size = new System.Drawing.Size(750, 360);
            this.backGroupBox.TabIndex = 2;
            this.backGroupBox.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.CopyUrlBtn1);
            this.groupBox4.Controls.Add(this.UrlText1);
            this.groupBox4.Controls.Add(this.CopyCodeBtn1);
            this.groupBox4.Controls.Add(this.CodeText1);
            this.groupBox4.ForeColor = System.Drawing.Color.White;
            this.groupBox4.Location = new System.Drawing.Point(10, 440);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(750, 210);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "转换结果";
            // 
            // CopyUrlBtn1
            // 
            this.CopyUrlBtn1.BackColor = System.Drawing.Color.Black;
            this.CopyUrlBtn1.Location = new System.Drawing.Point(634, 126);
            this.CopyUrlBtn1.Name = "CopyUrlBtn1";
            this.CopyUrlBtn1.Size = new System.Drawing.Size(95, 44);
            this.CopyUrlBtn1.TabIndex = 6;
            this.CopyUrlBtn1.Text = "复制地址";
            this.CopyUrlBtn1.UseVisualStyleBackColor = false;
            this.CopyUrlBtn1.Click += new System.EventHandler(this.button7_Click);
            // 
            // UrlText1
            // 
            this.UrlText1.BackColor = System.Drawing.Color.Black;
            this.UrlText1.Font = new System.Drawing.Font("宋体", 12F);
            this.UrlText1.ForeColor = System.Drawing.Color.White;
            this.UrlText1.Location = new System.Drawing.Point(23, 131);
            this.UrlText1.Name = "UrlText1";
            this.UrlText1.ReadOnly = true;
            this.UrlText1.Size = new System.Drawing.Size(583, 35);
            this.UrlText1.TabIndex = 5;
            // 
            // CopyCodeBtn1
            // 
            this.CopyCodeBtn1.BackColor = System.Drawing.Color.Black;
            this.CopyCodeBtn1.Location = new System.Drawing.Point(634, 58);
            this.CopyCodeBtn1.Name = "CopyCodeBtn1";
            this.CopyCodeBtn1.Size = new System.Drawing.Size(95, 44);
            this.CopyCodeBtn1.TabIndex = 4;
            this.CopyCodeBtn1.Text = "复制代码";
            this.CopyCodeBtn1.UseVisualStyleBackColor = false;
            this.CopyCodeBtn1.Click += new System.EventHandler(this.CopyCodeBtn1_Click);
            // 
            // CodeText1
            // 
            this.CodeText1.BackColor = System.Drawing.Color.Black;
            this.CodeText1.Font = new System.Drawing.Font("宋体", 12F);
            this.CodeText1.ForeColor = System.Drawing.Color.White;
            this.CodeText1.Location = new System.Drawing.Point(23, 61);
            this.CodeText1.Name = "CodeText1";
            this.CodeText1.ReadOnly = true;
            this.CodeText1.Size = new System.Drawing.Size(583, 35);
            this.CodeText1.TabIndex = 3;
            // 
            // tabBtn1
            // 
            this.tabBtn1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabBtn1.ForeColor = System.Drawing.Color.White;
            this.tabBtn1.Location = new System.Drawing.Point(10, 3);
            this.tabBtn1.Name = "tabBtn1";
            this.tabBtn1.Size = new System.Drawing.Size(185, 45);
            this.tabBtn1.TabIndex = 5;
            this.tabBtn1.Text = "导入国际服角色";
            this.tabBtn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabBtn1.Click += new System.EventHandler(this.tabBtn1_Click);
            // 
            // tabBtn2
            // 
            this.tabBtn2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabBtn2.ForeColor = System.Drawing.Color.White;
            this.tabBtn2.Location = new System.Drawing.Point(194, 3);
            this.tabBtn2.Name = "tabBtn2";
            this.tabBtn2.Size = new System.Drawing.Size(185, 45);
            this.tabBtn2.TabIndex = 6;
            this.tabBtn2.Text = "从POB代码导入";
            this.tabBtn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabBtn2.Click += new System.EventHandler(this.tabBtn2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.logTextBox1);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(766, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(341, 611);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // logTextBox1
            // 
            this.logTextBox1.BackColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.logTextBox1.ForeColor = System.Drawing.Color.White;
            this.logTextBox1.Location = new System.Drawing.Point(0, 4);
            this.logTextBox1.Multiline = true;
            this.logTextBox1.Name = "logTextBox1";
            this.logTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logTextBox1.Size = new System.Drawing.Size(341, 607);
            this.logTextBox1.TabIndex = 0;
            // 
            // updateBtn
            // 
            this.updateBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.updateBtn.ForeColor = System.Drawing.Color.White;
            this.updateBtn.Location = new System.Drawing.Point(1121, 43);
            this.updateBtn.Name = "updateBtn";
            this.updateBtn.Size = new System.Drawing.Size(136, 58);
            this.updateBtn.TabIndex = 7;
            this.updateBtn.Text = "下载更新";
            this.updateBtn.UseVisualStyleBackColor = true;
            this.updateBtn.Click += new System.EventHandler(this.updateBtn_Click);
            // 
            // pobBtn
            // 
            this.pobBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pobBtn.ForeColor = System.Drawing.Color.White;
            this.pobBtn.Location = new System.Drawing.Point(1121, 149);
            this.pobBtn.Name = "pobBtn";
            this.pobBtn.Size = new System.Drawing.Size(136, 58);
            this.pobBtn.TabIndex = 8;
            this.pobBtn.Text = "国服POB";
            this.pobBtn.UseVisualStyleBackColor = true;
            this.pobBtn.Click += new System.EventHandler(this.pobBtn_Click);
            // 
            // ninjaBtn
            // 
            this.ninjaBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ninjaBtn.ForeColor = System.Drawing.Color.White;
            this.ninjaBtn.Location = new System.Drawing.Point(1121, 252);
            this.ninjaBtn.Name = "ninjaBtn";
            this.ninjaBtn.Size = new System.Drawing.Size(136, 58);
            this.ninjaBtn.TabIndex = 9;
            this.ninjaBtn.Text = "ninja插件";
            this.ninjaBtn.UseVisualStyleBackColor = true;
            this.ninjaBtn.Click += new System.EventHandler(this.ninjaBtn_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.ClientSize = new System.Drawing.Size(1924, 836);
            this.Controls.Add(this.ninjaBtn);
            this.Controls.Add(this.pobBtn);
            this.Controls.Add(this.updateBtn);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabBtn2);
            this.Controls.Add(this.tabBtn1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.backGroupBox);
            this.Controls.Add(this.pobGroupBox);
            this.Controls.Add(this.accountGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "国际服转国服";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.pobGroupBox.ResumeLayout(false);
            this.pobGroupBox.PerformLayout();
            this.accountGroupBox.ResumeLayout(false);
            this.accountGroupBox.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox pobGroupBox;
        private System.Windows.Forms.GroupBox accountGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox accountNameTextBox;
        private System.Windows.Forms.Button getAccountButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox leagueComboBox;
        private System.Windows.Forms.Button goButton;
        private System.Windows.Forms.ComboBox characterComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox pobCodeTextBox;
        private System.Windows.Forms.TextBox pobLinkTextBox;
        private System.Windows.Forms.Button goButton2;
        private System.Windows.Forms.GroupBox backGroupBox;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button CopyUrlBtn1;
        private System.Windows.Forms.TextBox UrlText1;
        private System.Windows.Forms.Button CopyCodeBtn1;
        private System.Windows.Forms.TextBox CodeText1;
        private System.Windows.Forms.Label tabBtn1;
        private System.Windows.Forms.Label tabBtn2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox logTextBox1;
        private System.Windows.Forms.Button updateBtn;
        private System.Windows.Forms.Button pobBtn;
        private System.Windows.Forms.Button ninjaBtn;
    }
}
