namespace Rebut_MK2018_v1
{
    partial class About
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.button_about = new System.Windows.Forms.Button();
            this.label_about_ver = new System.Windows.Forms.Label();
            this.labelPelnoRenText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_about
            // 
            this.button_about.Location = new System.Drawing.Point(114, 111);
            this.button_about.Name = "button_about";
            this.button_about.Size = new System.Drawing.Size(75, 23);
            this.button_about.TabIndex = 0;
            this.button_about.Text = "ОК";
            this.button_about.UseVisualStyleBackColor = true;
            this.button_about.Click += new System.EventHandler(this.button_about_Click);
            // 
            // label_about_ver
            // 
            this.label_about_ver.AutoSize = true;
            this.label_about_ver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_about_ver.Location = new System.Drawing.Point(12, 39);
            this.label_about_ver.Name = "label_about_ver";
            this.label_about_ver.Size = new System.Drawing.Size(82, 13);
            this.label_about_ver.TabIndex = 1;
            this.label_about_ver.Text = "Version 0.0.1";
            // 
            // labelPelnoRenText
            // 
            this.labelPelnoRenText.AutoSize = true;
            this.labelPelnoRenText.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPelnoRenText.Location = new System.Drawing.Point(12, 73);
            this.labelPelnoRenText.Name = "labelPelnoRenText";
            this.labelPelnoRenText.Size = new System.Drawing.Size(263, 18);
            this.labelPelnoRenText.TabIndex = 2;
            this.labelPelnoRenText.Text = "© 2021 ООО \"OBLEFEN\"";
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 146);
            this.Controls.Add(this.labelPelnoRenText);
            this.Controls.Add(this.label_about_ver);
            this.Controls.Add(this.button_about);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "О программе";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_about;
        private System.Windows.Forms.Label label_about_ver;
        private System.Windows.Forms.Label labelPelnoRenText;
    }
}
