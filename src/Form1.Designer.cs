namespace WindowsFormsApplication1
{
    partial class Form1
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioDel = new System.Windows.Forms.RadioButton();
            this.radioAdd = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioRSCCW = new System.Windows.Forms.RadioButton();
            this.radioRSCW = new System.Windows.Forms.RadioButton();
            this.radioBS = new System.Windows.Forms.RadioButton();
            this.buttonPocitaj = new System.Windows.Forms.Button();
            this.numericUhol = new System.Windows.Forms.NumericUpDown();
            this.buttonZobraz = new System.Windows.Forms.Button();
            this.checkHideSN = new System.Windows.Forms.CheckBox();
            this.checkWriteGraph = new System.Windows.Forms.CheckBox();
            this.checkPosunGrafu = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.suborToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otvoritToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ulozitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ulozitAkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.novaSietToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testEventsSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testAngleToReachPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endMeetTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overTest2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overTest3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUhol)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1000, 730);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(1010, 330);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(370, 427);
            this.richTextBox1.TabIndex = 3;
            this.richTextBox1.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioDel);
            this.groupBox1.Controls.Add(this.radioAdd);
            this.groupBox1.Location = new System.Drawing.Point(1010, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(180, 70);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Akcia";
            // 
            // radioDel
            // 
            this.radioDel.AutoSize = true;
            this.radioDel.Location = new System.Drawing.Point(6, 42);
            this.radioDel.Name = "radioDel";
            this.radioDel.Size = new System.Drawing.Size(104, 17);
            this.radioDel.TabIndex = 1;
            this.radioDel.Text = "Vymazať senzor";
            this.radioDel.UseVisualStyleBackColor = true;
            // 
            // radioAdd
            // 
            this.radioAdd.AutoSize = true;
            this.radioAdd.Checked = true;
            this.radioAdd.Location = new System.Drawing.Point(6, 19);
            this.radioAdd.Name = "radioAdd";
            this.radioAdd.Size = new System.Drawing.Size(96, 17);
            this.radioAdd.TabIndex = 0;
            this.radioAdd.TabStop = true;
            this.radioAdd.Text = "Pridať senzor";
            this.radioAdd.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioRSCCW);
            this.groupBox2.Controls.Add(this.radioRSCW);
            this.groupBox2.Controls.Add(this.radioBS);
            this.groupBox2.Location = new System.Drawing.Point(1200, 27);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(180, 93);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Typ senzora";
            // 
            // radioRSCCW
            // 
            this.radioRSCCW.AutoSize = true;
            this.radioRSCCW.Location = new System.Drawing.Point(6, 65);
            this.radioRSCCW.Name = "radioRSCCW";
            this.radioRSCCW.Size = new System.Drawing.Size(160, 17);
            this.radioRSCCW.TabIndex = 2;
            this.radioRSCCW.Text = "Rotujúci proti smeru hodín";
            this.radioRSCCW.UseVisualStyleBackColor = true;
            // 
            // radioRSCW
            // 
            this.radioRSCW.AutoSize = true;
            this.radioRSCW.Location = new System.Drawing.Point(6, 42);
            this.radioRSCW.Name = "radioRSCW";
            this.radioRSCW.Size = new System.Drawing.Size(140, 17);
            this.radioRSCW.TabIndex = 1;
            this.radioRSCW.Text = "Rotujúci v smere hodín";
            this.radioRSCW.UseVisualStyleBackColor = true;
            // 
            // radioBS
            // 
            this.radioBS.AutoSize = true;
            this.radioBS.Checked = true;
            this.radioBS.Location = new System.Drawing.Point(6, 19);
            this.radioBS.Name = "radioBS";
            this.radioBS.Size = new System.Drawing.Size(100, 17);
            this.radioBS.TabIndex = 0;
            this.radioBS.TabStop = true;
            this.radioBS.Text = "Pevný senzor";
            this.radioBS.UseVisualStyleBackColor = true;
            // 
            // buttonPocitaj
            // 
            this.buttonPocitaj.Location = new System.Drawing.Point(1010, 130);
            this.buttonPocitaj.Name = "buttonPocitaj";
            this.buttonPocitaj.Size = new System.Drawing.Size(120, 23);
            this.buttonPocitaj.TabIndex = 5;
            this.buttonPocitaj.Text = "Počítaj";
            this.buttonPocitaj.UseVisualStyleBackColor = true;
            this.buttonPocitaj.Click += new System.EventHandler(this.buttonPocitaj_Click);
            // 
            // numericUhol
            // 
            this.numericUhol.DecimalPlaces = 3;
            this.numericUhol.Location = new System.Drawing.Point(1010, 167);
            this.numericUhol.Maximum = new decimal(new int[] {
            720,
            0,
            0,
            0});
            this.numericUhol.Name = "numericUhol";
            this.numericUhol.Size = new System.Drawing.Size(120, 20);
            this.numericUhol.TabIndex = 6;
            // 
            // buttonZobraz
            // 
            this.buttonZobraz.Location = new System.Drawing.Point(1140, 165);
            this.buttonZobraz.Name = "buttonZobraz";
            this.buttonZobraz.Size = new System.Drawing.Size(75, 23);
            this.buttonZobraz.TabIndex = 7;
            this.buttonZobraz.Text = "Zobraz";
            this.buttonZobraz.UseVisualStyleBackColor = true;
            this.buttonZobraz.Click += new System.EventHandler(this.buttonZobraz_Click);
            // 
            // checkHideSN
            // 
            this.checkHideSN.AutoSize = true;
            this.checkHideSN.Location = new System.Drawing.Point(1010, 205);
            this.checkHideSN.Name = "checkHideSN";
            this.checkHideSN.Size = new System.Drawing.Size(73, 17);
            this.checkHideSN.TabIndex = 8;
            this.checkHideSN.Text = "Skryť sieť";
            this.checkHideSN.UseVisualStyleBackColor = true;
            this.checkHideSN.CheckedChanged += new System.EventHandler(this.checkHideSN_CheckedChanged);
            // 
            // checkWriteGraph
            // 
            this.checkWriteGraph.AutoSize = true;
            this.checkWriteGraph.Checked = true;
            this.checkWriteGraph.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkWriteGraph.Location = new System.Drawing.Point(1010, 228);
            this.checkWriteGraph.Name = "checkWriteGraph";
            this.checkWriteGraph.Size = new System.Drawing.Size(97, 17);
            this.checkWriteGraph.TabIndex = 9;
            this.checkWriteGraph.Text = "Vypisovať graf";
            this.checkWriteGraph.UseVisualStyleBackColor = true;
            this.checkWriteGraph.CheckedChanged += new System.EventHandler(this.checkWriteGraph_CheckedChanged);
            // 
            // checkPosunGrafu
            // 
            this.checkPosunGrafu.AutoSize = true;
            this.checkPosunGrafu.Location = new System.Drawing.Point(1010, 251);
            this.checkPosunGrafu.Name = "checkPosunGrafu";
            this.checkPosunGrafu.Size = new System.Drawing.Size(92, 17);
            this.checkPosunGrafu.TabIndex = 10;
            this.checkPosunGrafu.Text = "Posúvať graf";
            this.checkPosunGrafu.UseVisualStyleBackColor = true;
            this.checkPosunGrafu.CheckedChanged += new System.EventHandler(this.checkPosunGrafu_CheckedChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.suborToolStripMenuItem,
            this.testyToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1390, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // suborToolStripMenuItem
            // 
            this.suborToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otvoritToolStripMenuItem,
            this.ulozitToolStripMenuItem,
            this.ulozitAkoToolStripMenuItem,
            this.novaSietToolStripMenuItem});
            this.suborToolStripMenuItem.Name = "suborToolStripMenuItem";
            this.suborToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.suborToolStripMenuItem.Text = "Súbor";
            // 
            // otvoritToolStripMenuItem
            // 
            this.otvoritToolStripMenuItem.Name = "otvoritToolStripMenuItem";
            this.otvoritToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.otvoritToolStripMenuItem.Text = "Otvoriť";
            this.otvoritToolStripMenuItem.Click += new System.EventHandler(this.otvoritToolStripMenuItem_Click);
            // 
            // ulozitToolStripMenuItem
            // 
            this.ulozitToolStripMenuItem.Name = "ulozitToolStripMenuItem";
            this.ulozitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ulozitToolStripMenuItem.Text = "Uložiť";
            this.ulozitToolStripMenuItem.Visible = false;
            this.ulozitToolStripMenuItem.Click += new System.EventHandler(this.ulozitToolStripMenuItem_Click);
            // 
            // ulozitAkoToolStripMenuItem
            // 
            this.ulozitAkoToolStripMenuItem.Name = "ulozitAkoToolStripMenuItem";
            this.ulozitAkoToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ulozitAkoToolStripMenuItem.Text = "Uložiť ako";
            this.ulozitAkoToolStripMenuItem.Click += new System.EventHandler(this.ulozitAkoToolStripMenuItem_Click);
            // 
            // novaSietToolStripMenuItem
            // 
            this.novaSietToolStripMenuItem.Name = "novaSietToolStripMenuItem";
            this.novaSietToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.novaSietToolStripMenuItem.Text = "Nová sieť";
            this.novaSietToolStripMenuItem.Click += new System.EventHandler(this.novaSietToolStripMenuItem_Click);
            // 
            // testyToolStripMenuItem
            // 
            this.testyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.testEventsSearchToolStripMenuItem,
            this.testAngleToReachPointToolStripMenuItem,
            this.endMeetTestToolStripMenuItem,
            this.testToolStripMenuItem,
            this.testEventToolStripMenuItem,
            this.overTestToolStripMenuItem,
            this.overTest2ToolStripMenuItem,
            this.overTest3ToolStripMenuItem});
            this.testyToolStripMenuItem.Name = "testyToolStripMenuItem";
            this.testyToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.testyToolStripMenuItem.Text = "Testy";
            // 
            // testEventsSearchToolStripMenuItem
            // 
            this.testEventsSearchToolStripMenuItem.Name = "testEventsSearchToolStripMenuItem";
            this.testEventsSearchToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.testEventsSearchToolStripMenuItem.Text = "Hľadanie udalostí";
            this.testEventsSearchToolStripMenuItem.Click += new System.EventHandler(this.testEventsSearchToolStripMenuItem_Click);
            // 
            // testAngleToReachPointToolStripMenuItem
            // 
            this.testAngleToReachPointToolStripMenuItem.Name = "testAngleToReachPointToolStripMenuItem";
            this.testAngleToReachPointToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.testAngleToReachPointToolStripMenuItem.Text = "Uhol k bodu";
            this.testAngleToReachPointToolStripMenuItem.Click += new System.EventHandler(this.testAngleToReachPointToolStripMenuItem_Click);
            // 
            // endMeetTestToolStripMenuItem
            // 
            this.endMeetTestToolStripMenuItem.Name = "endMeetTestToolStripMenuItem";
            this.endMeetTestToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.endMeetTestToolStripMenuItem.Text = "Stretnutie koncov";
            this.endMeetTestToolStripMenuItem.Click += new System.EventHandler(this.endMeetTestToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.testToolStripMenuItem.Text = "Prekrytie rotujúcich";
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // testEventToolStripMenuItem
            // 
            this.testEventToolStripMenuItem.Name = "testEventToolStripMenuItem";
            this.testEventToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.testEventToolStripMenuItem.Text = "Udalosti medzi krokmi";
            this.testEventToolStripMenuItem.Click += new System.EventHandler(this.testEventToolStripMenuItem_Click);
            // 
            // overTestToolStripMenuItem
            // 
            this.overTestToolStripMenuItem.Name = "overTestToolStripMenuItem";
            this.overTestToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.overTestToolStripMenuItem.Text = "Prekrytie 1";
            this.overTestToolStripMenuItem.Click += new System.EventHandler(this.overTestToolStripMenuItem_Click);
            // 
            // overTest2ToolStripMenuItem
            // 
            this.overTest2ToolStripMenuItem.Name = "overTest2ToolStripMenuItem";
            this.overTest2ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.overTest2ToolStripMenuItem.Text = "Prekrytie 2";
            this.overTest2ToolStripMenuItem.Click += new System.EventHandler(this.overTest2ToolStripMenuItem_Click);
            // 
            // overTest3ToolStripMenuItem
            // 
            this.overTest3ToolStripMenuItem.Name = "overTest3ToolStripMenuItem";
            this.overTest3ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.overTest3ToolStripMenuItem.Text = "Prekrytie 3";
            this.overTest3ToolStripMenuItem.Click += new System.EventHandler(this.overTest3ToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1390, 762);
            this.Controls.Add(this.checkPosunGrafu);
            this.Controls.Add(this.checkWriteGraph);
            this.Controls.Add(this.checkHideSN);
            this.Controls.Add(this.buttonZobraz);
            this.Controls.Add(this.numericUhol);
            this.Controls.Add(this.buttonPocitaj);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Senzorová sieť";
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUhol)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioDel;
        public System.Windows.Forms.RadioButton radioAdd;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.RadioButton radioRSCCW;
        public System.Windows.Forms.RadioButton radioRSCW;
        public System.Windows.Forms.RadioButton radioBS;
        private System.Windows.Forms.Button buttonPocitaj;
        private System.Windows.Forms.NumericUpDown numericUhol;
        private System.Windows.Forms.Button buttonZobraz;
        private System.Windows.Forms.CheckBox checkHideSN;
        private System.Windows.Forms.CheckBox checkWriteGraph;
        private System.Windows.Forms.CheckBox checkPosunGrafu;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem suborToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otvoritToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ulozitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ulozitAkoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem novaSietToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testEventsSearchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testAngleToReachPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem endMeetTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem overTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem overTest2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem overTest3ToolStripMenuItem;
    }
}
