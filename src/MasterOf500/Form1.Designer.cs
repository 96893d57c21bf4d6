namespace MasterOf500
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.listaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nowaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otworzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zapiszToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktualizujCenyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.koniecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelAktualizacja = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelKlawisze = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageTowary = new System.Windows.Forms.TabPage();
            this.labelNazwa = new System.Windows.Forms.Label();
            this.textBoxNazwa = new System.Windows.Forms.TextBox();
            this.labelSymbol = new System.Windows.Forms.Label();
            this.textBoxSymbol = new System.Windows.Forms.TextBox();
            this.labelNazwaTowaru = new System.Windows.Forms.Label();
            this.textBoxNazwaTowaru = new System.Windows.Forms.TextBox();
            this.labelPLU = new System.Windows.Forms.Label();
            this.textBoxPLU = new System.Windows.Forms.TextBox();
            this.labelDirectKey = new System.Windows.Forms.Label();
            this.numericUpDownDirectKey = new System.Windows.Forms.NumericUpDown();
            this.buttonDodaj = new System.Windows.Forms.Button();
            this.buttonUsun = new System.Windows.Forms.Button();
            this.dataGridViewTowary = new System.Windows.Forms.DataGridView();
            this.tabPageWagi = new System.Windows.Forms.TabPage();
            this.labelIP = new System.Windows.Forms.Label();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.buttonDodajWage = new System.Windows.Forms.Button();
            this.buttonUsunWage = new System.Windows.Forms.Button();
            this.dataGridViewWagi = new System.Windows.Forms.DataGridView();
            this.tabPagePolaczenie = new System.Windows.Forms.TabPage();
            this.labelSerwer = new System.Windows.Forms.Label();
            this.textBoxSerwer = new System.Windows.Forms.TextBox();
            this.labelBaza = new System.Windows.Forms.Label();
            this.textBoxBaza = new System.Windows.Forms.TextBox();
            this.labelUzytkownik = new System.Windows.Forms.Label();
            this.textBoxUzytkownik = new System.Windows.Forms.TextBox();
            this.labelHaslo = new System.Windows.Forms.Label();
            this.textBoxHaslo = new System.Windows.Forms.TextBox();
            this.checkBoxNTAuthority = new System.Windows.Forms.CheckBox();
            this.buttonTestuj = new System.Windows.Forms.Button();
            this.buttonZapiszPolaczenie = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageTowary.SuspendLayout();
            this.tabPageWagi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWagi)).BeginInit();
            this.tabPagePolaczenie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDirectKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTowary)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listaToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // listaToolStripMenuItem
            // 
            this.listaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nowaToolStripMenuItem,
            this.otworzToolStripMenuItem,
            this.zapiszToolStripMenuItem,
            this.aktualizujCenyToolStripMenuItem,
            this.toolStripSeparator1,
            this.koniecToolStripMenuItem});
            this.listaToolStripMenuItem.Name = "listaToolStripMenuItem";
            this.listaToolStripMenuItem.Text = "Lista";
            // 
            // nowaToolStripMenuItem
            // 
            this.nowaToolStripMenuItem.Name = "nowaToolStripMenuItem";
            this.nowaToolStripMenuItem.Text = "Nowa";
            this.nowaToolStripMenuItem.Click += new System.EventHandler(this.nowaToolStripMenuItem_Click);
            // 
            // otworzToolStripMenuItem
            // 
            this.otworzToolStripMenuItem.Name = "otworzToolStripMenuItem";
            this.otworzToolStripMenuItem.Text = "Otwórz...";
            this.otworzToolStripMenuItem.Click += new System.EventHandler(this.otworzToolStripMenuItem_Click);
            // 
            // zapiszToolStripMenuItem
            // 
            this.zapiszToolStripMenuItem.Name = "zapiszToolStripMenuItem";
            this.zapiszToolStripMenuItem.Text = "Zapisz";
            this.zapiszToolStripMenuItem.Click += new System.EventHandler(this.zapiszToolStripMenuItem_Click);
            // 
            // aktualizujCenyToolStripMenuItem
            // 
            this.aktualizujCenyToolStripMenuItem.Name = "aktualizujCenyToolStripMenuItem";
            this.aktualizujCenyToolStripMenuItem.Text = "Aktualizuj ceny";
            this.aktualizujCenyToolStripMenuItem.Click += new System.EventHandler(this.aktualizujCenyToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // koniecToolStripMenuItem
            // 
            this.koniecToolStripMenuItem.Name = "koniecToolStripMenuItem";
            this.koniecToolStripMenuItem.Text = "Koniec";
            this.koniecToolStripMenuItem.Click += new System.EventHandler(this.koniecToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelInfo,
            this.toolStripStatusLabelAktualizacja,
            this.toolStripStatusLabelKlawisze});
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // toolStripStatusLabelInfo
            // 
            this.toolStripStatusLabelInfo.Name = "toolStripStatusLabelInfo";
            // 
            // toolStripStatusLabelAktualizacja
            // 
            this.toolStripStatusLabelAktualizacja.Name = "toolStripStatusLabelAktualizacja";
            // 
            // toolStripStatusLabelKlawisze
            // 
            this.toolStripStatusLabelKlawisze.Name = "toolStripStatusLabelKlawisze";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageTowary);
            this.tabControl1.Controls.Add(this.tabPageWagi);
            this.tabControl1.Controls.Add(this.tabPagePolaczenie);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(784, 516);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPageTowary
            // 
            this.tabPageTowary.Controls.Add(this.labelNazwa);
            this.tabPageTowary.Controls.Add(this.textBoxNazwa);
            this.tabPageTowary.Controls.Add(this.labelSymbol);
            this.tabPageTowary.Controls.Add(this.textBoxSymbol);
            this.tabPageTowary.Controls.Add(this.labelNazwaTowaru);
            this.tabPageTowary.Controls.Add(this.textBoxNazwaTowaru);
            this.tabPageTowary.Controls.Add(this.labelPLU);
            this.tabPageTowary.Controls.Add(this.textBoxPLU);
            this.tabPageTowary.Controls.Add(this.labelDirectKey);
            this.tabPageTowary.Controls.Add(this.numericUpDownDirectKey);
            this.tabPageTowary.Controls.Add(this.buttonDodaj);
            this.tabPageTowary.Controls.Add(this.buttonUsun);
            this.tabPageTowary.Controls.Add(this.dataGridViewTowary);
            this.tabPageTowary.Location = new System.Drawing.Point(4, 22);
            this.tabPageTowary.Name = "tabPageTowary";
            this.tabPageTowary.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTowary.Size = new System.Drawing.Size(776, 490);
            this.tabPageTowary.TabIndex = 0;
            this.tabPageTowary.Text = "Towary";
            // 
            // labelNazwa
            // 
            this.labelNazwa.AutoSize = true;
            this.labelNazwa.Location = new System.Drawing.Point(6, 9);
            this.labelNazwa.Name = "labelNazwa";
            this.labelNazwa.Text = "Nazwa listy:";
            // 
            // textBoxNazwa
            // 
            this.textBoxNazwa.Location = new System.Drawing.Point(90, 6);
            this.textBoxNazwa.Name = "textBoxNazwa";
            this.textBoxNazwa.Size = new System.Drawing.Size(300, 20);
            this.textBoxNazwa.TabIndex = 0;
            this.textBoxNazwa.TextChanged += new System.EventHandler(this.textBoxNazwa_TextChanged);
            // 
            // labelSymbol
            // 
            this.labelSymbol.AutoSize = true;
            this.labelSymbol.Location = new System.Drawing.Point(6, 35);
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Text = "Symbol";
            // 
            // textBoxSymbol
            // 
            this.textBoxSymbol.Location = new System.Drawing.Point(6, 51);
            this.textBoxSymbol.Name = "textBoxSymbol";
            this.textBoxSymbol.Size = new System.Drawing.Size(120, 20);
            this.textBoxSymbol.TabIndex = 1;
            // 
            // labelNazwaTowaru
            // 
            this.labelNazwaTowaru.AutoSize = true;
            this.labelNazwaTowaru.Location = new System.Drawing.Point(132, 35);
            this.labelNazwaTowaru.Name = "labelNazwaTowaru";
            this.labelNazwaTowaru.Text = "Nazwa";
            // 
            // textBoxNazwaTowaru
            // 
            this.textBoxNazwaTowaru.Location = new System.Drawing.Point(132, 51);
            this.textBoxNazwaTowaru.Name = "textBoxNazwaTowaru";
            this.textBoxNazwaTowaru.Size = new System.Drawing.Size(258, 20);
            this.textBoxNazwaTowaru.TabIndex = 2;
            // 
            // labelPLU
            // 
            this.labelPLU.AutoSize = true;
            this.labelPLU.Location = new System.Drawing.Point(396, 35);
            this.labelPLU.Name = "labelPLU";
            this.labelPLU.Text = "PLU";
            // 
            // textBoxPLU
            // 
            this.textBoxPLU.Location = new System.Drawing.Point(396, 51);
            this.textBoxPLU.Name = "textBoxPLU";
            this.textBoxPLU.Size = new System.Drawing.Size(80, 20);
            this.textBoxPLU.TabIndex = 3;
            // 
            // labelDirectKey
            // 
            this.labelDirectKey.AutoSize = true;
            this.labelDirectKey.Location = new System.Drawing.Point(482, 35);
            this.labelDirectKey.Name = "labelDirectKey";
            this.labelDirectKey.Text = "Klawisz";
            // 
            // numericUpDownDirectKey
            // 
            this.numericUpDownDirectKey.Location = new System.Drawing.Point(482, 51);
            this.numericUpDownDirectKey.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownDirectKey.Name = "numericUpDownDirectKey";
            this.numericUpDownDirectKey.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownDirectKey.TabIndex = 4;
            // 
            // buttonDodaj
            // 
            this.buttonDodaj.Location = new System.Drawing.Point(548, 49);
            this.buttonDodaj.Name = "buttonDodaj";
            this.buttonDodaj.Size = new System.Drawing.Size(75, 23);
            this.buttonDodaj.TabIndex = 5;
            this.buttonDodaj.Text = "Dodaj";
            this.buttonDodaj.UseVisualStyleBackColor = true;
            this.buttonDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);
            // 
            // buttonUsun
            // 
            this.buttonUsun.Location = new System.Drawing.Point(629, 49);
            this.buttonUsun.Name = "buttonUsun";
            this.buttonUsun.Size = new System.Drawing.Size(75, 23);
            this.buttonUsun.TabIndex = 6;
            this.buttonUsun.Text = "Usuń";
            this.buttonUsun.UseVisualStyleBackColor = true;
            this.buttonUsun.Click += new System.EventHandler(this.buttonUsun_Click);
            // 
            // dataGridViewTowary
            // 
            this.dataGridViewTowary.AllowUserToAddRows = false;
            this.dataGridViewTowary.AllowUserToDeleteRows = false;
            this.dataGridViewTowary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewTowary.Location = new System.Drawing.Point(6, 78);
            this.dataGridViewTowary.MultiSelect = false;
            this.dataGridViewTowary.Name = "dataGridViewTowary";
            this.dataGridViewTowary.ReadOnly = true;
            this.dataGridViewTowary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTowary.Size = new System.Drawing.Size(764, 406);
            this.dataGridViewTowary.TabIndex = 7;
            // 
            // tabPageWagi
            // 
            this.tabPageWagi.Controls.Add(this.labelIP);
            this.tabPageWagi.Controls.Add(this.textBoxIP);
            this.tabPageWagi.Controls.Add(this.buttonDodajWage);
            this.tabPageWagi.Controls.Add(this.buttonUsunWage);
            this.tabPageWagi.Controls.Add(this.dataGridViewWagi);
            this.tabPageWagi.Location = new System.Drawing.Point(4, 22);
            this.tabPageWagi.Name = "tabPageWagi";
            this.tabPageWagi.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWagi.Size = new System.Drawing.Size(776, 490);
            this.tabPageWagi.TabIndex = 1;
            this.tabPageWagi.Text = "Wagi";
            // 
            // labelIP
            // 
            this.labelIP.AutoSize = true;
            this.labelIP.Location = new System.Drawing.Point(6, 11);
            this.labelIP.Name = "labelIP";
            this.labelIP.Text = "Adres IP:";
            // 
            // textBoxIP
            // 
            this.textBoxIP.Location = new System.Drawing.Point(70, 8);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.Size = new System.Drawing.Size(120, 20);
            this.textBoxIP.TabIndex = 0;
            // 
            // buttonDodajWage
            // 
            this.buttonDodajWage.Location = new System.Drawing.Point(196, 6);
            this.buttonDodajWage.Name = "buttonDodajWage";
            this.buttonDodajWage.Size = new System.Drawing.Size(90, 23);
            this.buttonDodajWage.TabIndex = 1;
            this.buttonDodajWage.Text = "Dodaj wagę";
            this.buttonDodajWage.UseVisualStyleBackColor = true;
            this.buttonDodajWage.Click += new System.EventHandler(this.buttonDodajWage_Click);
            // 
            // buttonUsunWage
            // 
            this.buttonUsunWage.Location = new System.Drawing.Point(292, 6);
            this.buttonUsunWage.Name = "buttonUsunWage";
            this.buttonUsunWage.Size = new System.Drawing.Size(90, 23);
            this.buttonUsunWage.TabIndex = 2;
            this.buttonUsunWage.Text = "Usuń wagę";
            this.buttonUsunWage.UseVisualStyleBackColor = true;
            this.buttonUsunWage.Click += new System.EventHandler(this.buttonUsunWage_Click);
            // 
            // dataGridViewWagi
            // 
            this.dataGridViewWagi.AllowUserToAddRows = false;
            this.dataGridViewWagi.AllowUserToDeleteRows = false;
            this.dataGridViewWagi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewWagi.Location = new System.Drawing.Point(6, 35);
            this.dataGridViewWagi.MultiSelect = false;
            this.dataGridViewWagi.Name = "dataGridViewWagi";
            this.dataGridViewWagi.ReadOnly = true;
            this.dataGridViewWagi.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewWagi.Size = new System.Drawing.Size(764, 449);
            this.dataGridViewWagi.TabIndex = 3;
            // 
            // tabPagePolaczenie
            // 
            this.tabPagePolaczenie.Controls.Add(this.labelSerwer);
            this.tabPagePolaczenie.Controls.Add(this.textBoxSerwer);
            this.tabPagePolaczenie.Controls.Add(this.labelBaza);
            this.tabPagePolaczenie.Controls.Add(this.textBoxBaza);
            this.tabPagePolaczenie.Controls.Add(this.labelUzytkownik);
            this.tabPagePolaczenie.Controls.Add(this.textBoxUzytkownik);
            this.tabPagePolaczenie.Controls.Add(this.labelHaslo);
            this.tabPagePolaczenie.Controls.Add(this.textBoxHaslo);
            this.tabPagePolaczenie.Controls.Add(this.checkBoxNTAuthority);
            this.tabPagePolaczenie.Controls.Add(this.buttonTestuj);
            this.tabPagePolaczenie.Controls.Add(this.buttonZapiszPolaczenie);
            this.tabPagePolaczenie.Location = new System.Drawing.Point(4, 22);
            this.tabPagePolaczenie.Name = "tabPagePolaczenie";
            this.tabPagePolaczenie.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePolaczenie.Size = new System.Drawing.Size(776, 490);
            this.tabPagePolaczenie.TabIndex = 2;
            this.tabPagePolaczenie.Text = "Połączenie";
            // 
            // labelSerwer
            // 
            this.labelSerwer.AutoSize = true;
            this.labelSerwer.Location = new System.Drawing.Point(6, 15);
            this.labelSerwer.Name = "labelSerwer";
            this.labelSerwer.Text = "Serwer:";
            // 
            // textBoxSerwer
            // 
            this.textBoxSerwer.Location = new System.Drawing.Point(110, 12);
            this.textBoxSerwer.Name = "textBoxSerwer";
            this.textBoxSerwer.Size = new System.Drawing.Size(250, 20);
            this.textBoxSerwer.TabIndex = 0;
            // 
            // labelBaza
            // 
            this.labelBaza.AutoSize = true;
            this.labelBaza.Location = new System.Drawing.Point(6, 41);
            this.labelBaza.Name = "labelBaza";
            this.labelBaza.Text = "Baza danych:";
            // 
            // textBoxBaza
            // 
            this.textBoxBaza.Location = new System.Drawing.Point(110, 38);
            this.textBoxBaza.Name = "textBoxBaza";
            this.textBoxBaza.Size = new System.Drawing.Size(250, 20);
            this.textBoxBaza.TabIndex = 1;
            // 
            // labelUzytkownik
            // 
            this.labelUzytkownik.AutoSize = true;
            this.labelUzytkownik.Location = new System.Drawing.Point(6, 93);
            this.labelUzytkownik.Name = "labelUzytkownik";
            this.labelUzytkownik.Text = "Użytkownik:";
            // 
            // textBoxUzytkownik
            // 
            this.textBoxUzytkownik.Location = new System.Drawing.Point(110, 90);
            this.textBoxUzytkownik.Name = "textBoxUzytkownik";
            this.textBoxUzytkownik.Size = new System.Drawing.Size(250, 20);
            this.textBoxUzytkownik.TabIndex = 3;
            // 
            // labelHaslo
            // 
            this.labelHaslo.AutoSize = true;
            this.labelHaslo.Location = new System.Drawing.Point(6, 119);
            this.labelHaslo.Name = "labelHaslo";
            this.labelHaslo.Text = "Hasło:";
            // 
            // textBoxHaslo
            // 
            this.textBoxHaslo.Location = new System.Drawing.Point(110, 116);
            this.textBoxHaslo.Name = "textBoxHaslo";
            this.textBoxHaslo.Size = new System.Drawing.Size(250, 20);
            this.textBoxHaslo.TabIndex = 4;
            this.textBoxHaslo.UseSystemPasswordChar = true;
            // 
            // checkBoxNTAuthority
            // 
            this.checkBoxNTAuthority.AutoSize = true;
            this.checkBoxNTAuthority.Location = new System.Drawing.Point(110, 66);
            this.checkBoxNTAuthority.Name = "checkBoxNTAuthority";
            this.checkBoxNTAuthority.TabIndex = 2;
            this.checkBoxNTAuthority.Text = "Uwierzytelnianie Windows";
            this.checkBoxNTAuthority.UseVisualStyleBackColor = true;
            // 
            // buttonTestuj
            // 
            this.buttonTestuj.Location = new System.Drawing.Point(110, 146);
            this.buttonTestuj.Name = "buttonTestuj";
            this.buttonTestuj.Size = new System.Drawing.Size(75, 23);
            this.buttonTestuj.TabIndex = 5;
            this.buttonTestuj.Text = "Testuj";
            this.buttonTestuj.UseVisualStyleBackColor = true;
            this.buttonTestuj.Click += new System.EventHandler(this.buttonTestuj_Click);
            // 
            // buttonZapiszPolaczenie
            // 
            this.buttonZapiszPolaczenie.Location = new System.Drawing.Point(191, 146);
            this.buttonZapiszPolaczenie.Name = "buttonZapiszPolaczenie";
            this.buttonZapiszPolaczenie.Size = new System.Drawing.Size(75, 23);
            this.buttonZapiszPolaczenie.TabIndex = 6;
            this.buttonZapiszPolaczenie.Text = "Zapisz";
            this.buttonZapiszPolaczenie.UseVisualStyleBackColor = true;
            this.buttonZapiszPolaczenie.Click += new System.EventHandler(this.buttonZapiszPolaczenie_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "MasterOf500";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageTowary.ResumeLayout(false);
            this.tabPageTowary.PerformLayout();
            this.tabPageWagi.ResumeLayout(false);
            this.tabPageWagi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWagi)).EndInit();
            this.tabPagePolaczenie.ResumeLayout(false);
            this.tabPagePolaczenie.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDirectKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTowary)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem listaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nowaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otworzToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zapiszToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aktualizujCenyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem koniecToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelInfo;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelAktualizacja;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelKlawisze;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageTowary;
        private System.Windows.Forms.Label labelNazwa;
        private System.Windows.Forms.TextBox textBoxNazwa;
        private System.Windows.Forms.Label labelSymbol;
        private System.Windows.Forms.TextBox textBoxSymbol;
        private System.Windows.Forms.Label labelNazwaTowaru;
        private System.Windows.Forms.TextBox textBoxNazwaTowaru;
        private System.Windows.Forms.Label labelPLU;
        private System.Windows.Forms.TextBox textBoxPLU;
        private System.Windows.Forms.Label labelDirectKey;
        private System.Windows.Forms.NumericUpDown numericUpDownDirectKey;
        private System.Windows.Forms.Button buttonDodaj;
        private System.Windows.Forms.Button buttonUsun;
        private System.Windows.Forms.DataGridView dataGridViewTowary;
        private System.Windows.Forms.TabPage tabPageWagi;
        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.Button buttonDodajWage;
        private System.Windows.Forms.Button buttonUsunWage;
        private System.Windows.Forms.DataGridView dataGridViewWagi;
        private System.Windows.Forms.TabPage tabPagePolaczenie;
        private System.Windows.Forms.Label labelSerwer;
        private System.Windows.Forms.TextBox textBoxSerwer;
        private System.Windows.Forms.Label labelBaza;
        private System.Windows.Forms.TextBox textBoxBaza;
        private System.Windows.Forms.Label labelUzytkownik;
        private System.Windows.Forms.TextBox textBoxUzytkownik;
        private System.Windows.Forms.Label labelHaslo;
        private System.Windows.Forms.TextBox textBoxHaslo;
        private System.Windows.Forms.CheckBox checkBoxNTAuthority;
        private System.Windows.Forms.Button buttonTestuj;
        private System.Windows.Forms.Button buttonZapiszPolaczenie;
    }
}
