namespace Rebut_MK2018_v1
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMK = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonUpdateFirmware = new System.Windows.Forms.Button();
            this.progressBarUpdateFirmware = new System.Windows.Forms.ProgressBar();
            this.butLoadData = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.NameFile = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.settingMenuToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(410, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectDeviceToolStripMenuItem});
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(97, 20);
            this.connectToolStripMenuItem.Text = "Подключение";
            // 
            // connectDeviceToolStripMenuItem
            // 
            this.connectDeviceToolStripMenuItem.Name = "connectDeviceToolStripMenuItem";
            this.connectDeviceToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.connectDeviceToolStripMenuItem.Text = "Установить соединение";
            this.connectDeviceToolStripMenuItem.Click += new System.EventHandler(this.connectDeviceToolStripMenuItem_Click);
            // 
            // settingMenuToolStripMenuItem
            // 
            this.settingMenuToolStripMenuItem.Name = "settingMenuToolStripMenuItem";
            this.settingMenuToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
            this.settingMenuToolStripMenuItem.Text = "Настройки";
            this.settingMenuToolStripMenuItem.Click += new System.EventHandler(this.settingMenuToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem1});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.aboutToolStripMenuItem.Text = "Справка";
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(149, 22);
            this.aboutToolStripMenuItem1.Text = "О программе";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMK});
            this.statusStripMain.Location = new System.Drawing.Point(0, 235);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(410, 22);
            this.statusStripMain.TabIndex = 6;
            // 
            // toolStripStatusLabelMK
            // 
            this.toolStripStatusLabelMK.Name = "toolStripStatusLabelMK";
            this.toolStripStatusLabelMK.Size = new System.Drawing.Size(0, 17);
            // 
            // buttonUpdateFirmware
            // 
            this.buttonUpdateFirmware.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonUpdateFirmware.Location = new System.Drawing.Point(102, 154);
            this.buttonUpdateFirmware.Name = "buttonUpdateFirmware";
            this.buttonUpdateFirmware.Size = new System.Drawing.Size(196, 23);
            this.buttonUpdateFirmware.TabIndex = 3;
            this.buttonUpdateFirmware.Text = "Старт обновления!";
            this.buttonUpdateFirmware.UseVisualStyleBackColor = true;
            this.buttonUpdateFirmware.Click += new System.EventHandler(this.buttonUpdateFirmware_Click);
            // 
            // progressBarUpdateFirmware
            // 
            this.progressBarUpdateFirmware.Location = new System.Drawing.Point(102, 195);
            this.progressBarUpdateFirmware.Name = "progressBarUpdateFirmware";
            this.progressBarUpdateFirmware.Size = new System.Drawing.Size(196, 23);
            this.progressBarUpdateFirmware.TabIndex = 4;
            this.progressBarUpdateFirmware.Visible = false;
            // 
            // butLoadData
            // 
            this.butLoadData.Location = new System.Drawing.Point(102, 47);
            this.butLoadData.Name = "butLoadData";
            this.butLoadData.Size = new System.Drawing.Size(196, 23);
            this.butLoadData.TabIndex = 5;
            this.butLoadData.Text = "Загрузка данных из файла";
            this.butLoadData.UseVisualStyleBackColor = true;
            this.butLoadData.Click += new System.EventHandler(this.butLoadData_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "ffd";
            this.openFileDialog1.Filter = "Файл памяти (*.ffd)|*.ffd";
            // 
            // NameFile
            // 
            this.NameFile.AutoSize = true;
            this.NameFile.Location = new System.Drawing.Point(100, 83);
            this.NameFile.Name = "NameFile";
            this.NameFile.Size = new System.Drawing.Size(0, 13);
            this.NameFile.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Загружен файл:";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Версия ПО:";
            this.label2.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(322, 195);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(66, 23);
            this.button1.TabIndex = 10;
            this.button1.Text = "Отмена";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(410, 257);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NameFile);
            this.Controls.Add(this.butLoadData);
            this.Controls.Add(this.progressBarUpdateFirmware);
            this.Controls.Add(this.buttonUpdateFirmware);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Обновление ПО МК2018";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingMenuToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMK;
        private System.Windows.Forms.Button buttonUpdateFirmware;
        private System.Windows.Forms.ProgressBar progressBarUpdateFirmware;
        private System.Windows.Forms.Button butLoadData;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label NameFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
    }
}
