namespace DBConfig
{
    partial class fmDBdefine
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tblConfig = new System.Windows.Forms.TableLayoutPanel();
            this.labTitulo = new System.Windows.Forms.Label();
            this.labServidorBD = new System.Windows.Forms.Label();
            this.labStringConexao = new System.Windows.Forms.Label();
            this.labLogin = new System.Windows.Forms.Label();
            this.labLoginFennotra = new System.Windows.Forms.Label();
            this.labLogInstalacao = new System.Windows.Forms.Label();
            this.btnManual = new System.Windows.Forms.Button();
            this.btnGerarString = new System.Windows.Forms.Button();
            this.btnConexao = new System.Windows.Forms.Button();
            this.btnGerarBD = new System.Windows.Forms.Button();
            this.btnRetornar = new System.Windows.Forms.Button();
            this.txtServidor = new System.Windows.Forms.TextBox();
            this.cboProduto = new System.Windows.Forms.ComboBox();
            this.rdbFennotra = new System.Windows.Forms.RadioButton();
            this.rdbInstancia = new System.Windows.Forms.RadioButton();
            this.labIdioma = new System.Windows.Forms.Label();
            this.cboIdioma = new System.Windows.Forms.ComboBox();
            this.txtStringConexao = new System.Windows.Forms.TextBox();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.labSenha = new System.Windows.Forms.Label();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.labPorta = new System.Windows.Forms.Label();
            this.txtPorta = new System.Windows.Forms.TextBox();
            this.txtLoginFennotra = new System.Windows.Forms.TextBox();
            this.labSenhaFennotra = new System.Windows.Forms.Label();
            this.txtSenhaFennotra = new System.Windows.Forms.TextBox();
            this.labServico = new System.Windows.Forms.Label();
            this.txtServico = new System.Windows.Forms.TextBox();
            this.lstLog = new System.Windows.Forms.ListBox();
            this.labVersao = new System.Windows.Forms.Label();
            this.btnEULA = new System.Windows.Forms.Button();
            this.tblConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblConfig
            // 
            this.tblConfig.ColumnCount = 7;
            this.tblConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblConfig.Controls.Add(this.labTitulo, 0, 0);
            this.tblConfig.Controls.Add(this.labServidorBD, 0, 2);
            this.tblConfig.Controls.Add(this.labStringConexao, 0, 3);
            this.tblConfig.Controls.Add(this.labLogin, 0, 4);
            this.tblConfig.Controls.Add(this.labLoginFennotra, 0, 5);
            this.tblConfig.Controls.Add(this.labLogInstalacao, 0, 6);
            this.tblConfig.Controls.Add(this.btnManual, 2, 13);
            this.tblConfig.Controls.Add(this.btnGerarString, 3, 13);
            this.tblConfig.Controls.Add(this.btnConexao, 4, 13);
            this.tblConfig.Controls.Add(this.btnGerarBD, 5, 13);
            this.tblConfig.Controls.Add(this.btnRetornar, 6, 13);
            this.tblConfig.Controls.Add(this.txtServidor, 1, 2);
            this.tblConfig.Controls.Add(this.cboProduto, 2, 2);
            this.tblConfig.Controls.Add(this.rdbFennotra, 3, 2);
            this.tblConfig.Controls.Add(this.rdbInstancia, 4, 2);
            this.tblConfig.Controls.Add(this.labIdioma, 5, 2);
            this.tblConfig.Controls.Add(this.cboIdioma, 6, 2);
            this.tblConfig.Controls.Add(this.txtStringConexao, 1, 3);
            this.tblConfig.Controls.Add(this.txtLogin, 1, 4);
            this.tblConfig.Controls.Add(this.labSenha, 2, 4);
            this.tblConfig.Controls.Add(this.txtSenha, 3, 4);
            this.tblConfig.Controls.Add(this.labPorta, 4, 4);
            this.tblConfig.Controls.Add(this.txtPorta, 5, 4);
            this.tblConfig.Controls.Add(this.txtLoginFennotra, 1, 5);
            this.tblConfig.Controls.Add(this.labSenhaFennotra, 2, 5);
            this.tblConfig.Controls.Add(this.txtSenhaFennotra, 3, 5);
            this.tblConfig.Controls.Add(this.labServico, 4, 5);
            this.tblConfig.Controls.Add(this.txtServico, 5, 5);
            this.tblConfig.Controls.Add(this.lstLog, 1, 6);
            this.tblConfig.Controls.Add(this.labVersao, 0, 13);
            this.tblConfig.Controls.Add(this.btnEULA, 1, 13);
            this.tblConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblConfig.Location = new System.Drawing.Point(0, 0);
            this.tblConfig.Name = "tblConfig";
            this.tblConfig.RowCount = 14;
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tblConfig.Size = new System.Drawing.Size(1251, 447);
            this.tblConfig.TabIndex = 0;
            // 
            // labTitulo
            // 
            this.labTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labTitulo.AutoSize = true;
            this.tblConfig.SetColumnSpan(this.labTitulo, 7);
            this.labTitulo.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTitulo.Location = new System.Drawing.Point(3, 21);
            this.labTitulo.Name = "labTitulo";
            this.tblConfig.SetRowSpan(this.labTitulo, 2);
            this.labTitulo.Size = new System.Drawing.Size(1245, 19);
            this.labTitulo.TabIndex = 0;
            this.labTitulo.Text = "INSTALAÇÃO DO BANCO DE DADOS DO FENNOTRA";
            this.labTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labServidorBD
            // 
            this.labServidorBD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labServidorBD.AutoSize = true;
            this.labServidorBD.Location = new System.Drawing.Point(2, 69);
            this.labServidorBD.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labServidorBD.Name = "labServidorBD";
            this.labServidorBD.Size = new System.Drawing.Size(174, 17);
            this.labServidorBD.TabIndex = 1;
            this.labServidorBD.Text = "Servidor Gerenciador BD:";
            this.labServidorBD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labStringConexao
            // 
            this.labStringConexao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labStringConexao.AutoSize = true;
            this.labStringConexao.Location = new System.Drawing.Point(3, 100);
            this.labStringConexao.Name = "labStringConexao";
            this.labStringConexao.Size = new System.Drawing.Size(172, 17);
            this.labStringConexao.TabIndex = 2;
            this.labStringConexao.Text = "String de Conexão:";
            this.labStringConexao.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labLogin
            // 
            this.labLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labLogin.AutoSize = true;
            this.labLogin.Location = new System.Drawing.Point(3, 131);
            this.labLogin.Name = "labLogin";
            this.labLogin.Size = new System.Drawing.Size(172, 17);
            this.labLogin.TabIndex = 3;
            this.labLogin.Text = "Login Gerenciador BD:";
            this.labLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labLoginFennotra
            // 
            this.labLoginFennotra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labLoginFennotra.AutoSize = true;
            this.labLoginFennotra.Location = new System.Drawing.Point(3, 162);
            this.labLoginFennotra.Name = "labLoginFennotra";
            this.labLoginFennotra.Size = new System.Drawing.Size(172, 17);
            this.labLoginFennotra.TabIndex = 4;
            this.labLoginFennotra.Text = "Login FENNOTRA:";
            this.labLoginFennotra.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labLogInstalacao
            // 
            this.labLogInstalacao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labLogInstalacao.AutoSize = true;
            this.labLogInstalacao.Location = new System.Drawing.Point(3, 193);
            this.labLogInstalacao.Name = "labLogInstalacao";
            this.labLogInstalacao.Size = new System.Drawing.Size(172, 17);
            this.labLogInstalacao.TabIndex = 5;
            this.labLogInstalacao.Text = "Log da Instalação:";
            this.labLogInstalacao.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnManual
            // 
            this.btnManual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnManual.Location = new System.Drawing.Point(359, 406);
            this.btnManual.Name = "btnManual";
            this.btnManual.Size = new System.Drawing.Size(172, 38);
            this.btnManual.TabIndex = 6;
            this.btnManual.Text = "Manual de Instalação";
            this.btnManual.UseVisualStyleBackColor = true;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // btnGerarString
            // 
            this.btnGerarString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnGerarString.Location = new System.Drawing.Point(537, 406);
            this.btnGerarString.Name = "btnGerarString";
            this.btnGerarString.Size = new System.Drawing.Size(172, 38);
            this.btnGerarString.TabIndex = 7;
            this.btnGerarString.Text = "Gerar String Conexão";
            this.btnGerarString.UseVisualStyleBackColor = true;
            this.btnGerarString.Click += new System.EventHandler(this.btnGerarString_Click);
            // 
            // btnConexao
            // 
            this.btnConexao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConexao.Location = new System.Drawing.Point(715, 406);
            this.btnConexao.Name = "btnConexao";
            this.btnConexao.Size = new System.Drawing.Size(172, 38);
            this.btnConexao.TabIndex = 8;
            this.btnConexao.Text = "Testar Conexão";
            this.btnConexao.UseVisualStyleBackColor = true;
            this.btnConexao.Click += new System.EventHandler(this.btnConexao_Click);
            // 
            // btnGerarBD
            // 
            this.btnGerarBD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnGerarBD.Location = new System.Drawing.Point(893, 406);
            this.btnGerarBD.Name = "btnGerarBD";
            this.btnGerarBD.Size = new System.Drawing.Size(172, 38);
            this.btnGerarBD.TabIndex = 9;
            this.btnGerarBD.Text = "Instalar BD";
            this.btnGerarBD.UseVisualStyleBackColor = true;
            this.btnGerarBD.Click += new System.EventHandler(this.btnGerarBD_Click);
            // 
            // btnRetornar
            // 
            this.btnRetornar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRetornar.Location = new System.Drawing.Point(1071, 406);
            this.btnRetornar.Name = "btnRetornar";
            this.btnRetornar.Size = new System.Drawing.Size(177, 38);
            this.btnRetornar.TabIndex = 10;
            this.btnRetornar.Text = "Sair";
            this.btnRetornar.UseVisualStyleBackColor = true;
            this.btnRetornar.Click += new System.EventHandler(this.btnRetornar_Click);
            // 
            // txtServidor
            // 
            this.txtServidor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServidor.Location = new System.Drawing.Point(181, 66);
            this.txtServidor.Name = "txtServidor";
            this.txtServidor.Size = new System.Drawing.Size(172, 23);
            this.txtServidor.TabIndex = 11;
            this.txtServidor.Text = "server name / localhost";
            // 
            // cboProduto
            // 
            this.cboProduto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboProduto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProduto.FormattingEnabled = true;
            this.cboProduto.Items.AddRange(new object[] {
            "SQLServer",
            "Oracle",
            "MySQL",
            "PostgreSQL"});
            this.cboProduto.Location = new System.Drawing.Point(359, 65);
            this.cboProduto.Name = "cboProduto";
            this.cboProduto.Size = new System.Drawing.Size(172, 25);
            this.cboProduto.TabIndex = 12;
            this.cboProduto.SelectedIndexChanged += new System.EventHandler(this.cboProduto_SelectedIndexChanged);
            // 
            // rdbFennotra
            // 
            this.rdbFennotra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rdbFennotra.AutoSize = true;
            this.rdbFennotra.Checked = true;
            this.rdbFennotra.Location = new System.Drawing.Point(537, 67);
            this.rdbFennotra.Name = "rdbFennotra";
            this.rdbFennotra.Size = new System.Drawing.Size(172, 21);
            this.rdbFennotra.TabIndex = 13;
            this.rdbFennotra.TabStop = true;
            this.rdbFennotra.Text = "Instalação BD";
            this.rdbFennotra.UseVisualStyleBackColor = true;
            // 
            // rdbInstancia
            // 
            this.rdbInstancia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rdbInstancia.AutoSize = true;
            this.rdbInstancia.Location = new System.Drawing.Point(715, 67);
            this.rdbInstancia.Name = "rdbInstancia";
            this.rdbInstancia.Size = new System.Drawing.Size(172, 21);
            this.rdbInstancia.TabIndex = 14;
            this.rdbInstancia.TabStop = true;
            this.rdbInstancia.Text = "Nova Instância";
            this.rdbInstancia.UseVisualStyleBackColor = true;
            // 
            // labIdioma
            // 
            this.labIdioma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labIdioma.AutoSize = true;
            this.labIdioma.Location = new System.Drawing.Point(893, 69);
            this.labIdioma.Name = "labIdioma";
            this.labIdioma.Size = new System.Drawing.Size(172, 17);
            this.labIdioma.TabIndex = 15;
            this.labIdioma.Text = "Idioma:";
            // 
            // cboIdioma
            // 
            this.cboIdioma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboIdioma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIdioma.FormattingEnabled = true;
            this.cboIdioma.Items.AddRange(new object[] {
            "Portuguese",
            "Spanish",
            "English\t"});
            this.cboIdioma.Location = new System.Drawing.Point(1071, 65);
            this.cboIdioma.Name = "cboIdioma";
            this.cboIdioma.Size = new System.Drawing.Size(177, 25);
            this.cboIdioma.TabIndex = 16;
            // 
            // txtStringConexao
            // 
            this.txtStringConexao.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblConfig.SetColumnSpan(this.txtStringConexao, 6);
            this.txtStringConexao.Location = new System.Drawing.Point(181, 96);
            this.txtStringConexao.Multiline = true;
            this.txtStringConexao.Name = "txtStringConexao";
            this.txtStringConexao.Size = new System.Drawing.Size(1067, 25);
            this.txtStringConexao.TabIndex = 17;
            this.txtStringConexao.Text = "Não incluir login e password ";
            // 
            // txtLogin
            // 
            this.txtLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLogin.Location = new System.Drawing.Point(181, 127);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(172, 23);
            this.txtLogin.TabIndex = 18;
            this.txtLogin.Text = "root";
            // 
            // labSenha
            // 
            this.labSenha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labSenha.AutoSize = true;
            this.labSenha.Location = new System.Drawing.Point(359, 131);
            this.labSenha.Name = "labSenha";
            this.labSenha.Size = new System.Drawing.Size(172, 17);
            this.labSenha.TabIndex = 19;
            this.labSenha.Text = "Password:";
            // 
            // txtSenha
            // 
            this.txtSenha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSenha.Location = new System.Drawing.Point(537, 128);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new System.Drawing.Size(172, 23);
            this.txtSenha.TabIndex = 20;
            this.txtSenha.Text = "YOUR_PASSWORD";
            // 
            // labPorta
            // 
            this.labPorta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labPorta.AutoSize = true;
            this.labPorta.Location = new System.Drawing.Point(715, 131);
            this.labPorta.Name = "labPorta";
            this.labPorta.Size = new System.Drawing.Size(172, 17);
            this.labPorta.TabIndex = 21;
            this.labPorta.Text = "Porta:";
            // 
            // txtPorta
            // 
            this.txtPorta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPorta.Location = new System.Drawing.Point(893, 128);
            this.txtPorta.Name = "txtPorta";
            this.txtPorta.Size = new System.Drawing.Size(172, 23);
            this.txtPorta.TabIndex = 22;
            // 
            // txtLoginFennotra
            // 
            this.txtLoginFennotra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLoginFennotra.Location = new System.Drawing.Point(181, 159);
            this.txtLoginFennotra.Name = "txtLoginFennotra";
            this.txtLoginFennotra.ReadOnly = true;
            this.txtLoginFennotra.Size = new System.Drawing.Size(172, 23);
            this.txtLoginFennotra.TabIndex = 23;
            this.txtLoginFennotra.Text = "fennotra";
            // 
            // labSenhaFennotra
            // 
            this.labSenhaFennotra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labSenhaFennotra.AutoSize = true;
            this.labSenhaFennotra.Location = new System.Drawing.Point(359, 162);
            this.labSenhaFennotra.Name = "labSenhaFennotra";
            this.labSenhaFennotra.Size = new System.Drawing.Size(172, 17);
            this.labSenhaFennotra.TabIndex = 24;
            this.labSenhaFennotra.Text = "Password FENNOTRA:";
            // 
            // txtSenhaFennotra
            // 
            this.txtSenhaFennotra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSenhaFennotra.Location = new System.Drawing.Point(537, 159);
            this.txtSenhaFennotra.Name = "txtSenhaFennotra";
            this.txtSenhaFennotra.PasswordChar = '*';
            this.txtSenhaFennotra.Size = new System.Drawing.Size(172, 23);
            this.txtSenhaFennotra.TabIndex = 25;
            // 
            // labServico
            // 
            this.labServico.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labServico.AutoSize = true;
            this.labServico.Location = new System.Drawing.Point(715, 162);
            this.labServico.Name = "labServico";
            this.labServico.Size = new System.Drawing.Size(172, 17);
            this.labServico.TabIndex = 26;
            this.labServico.Text = "Serviço / Banco Dados:";
            // 
            // txtServico
            // 
            this.txtServico.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServico.Location = new System.Drawing.Point(893, 159);
            this.txtServico.Name = "txtServico";
            this.txtServico.Size = new System.Drawing.Size(172, 23);
            this.txtServico.TabIndex = 27;
            // 
            // lstLog
            // 
            this.tblConfig.SetColumnSpan(this.lstLog, 6);
            this.lstLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLog.FormattingEnabled = true;
            this.lstLog.ItemHeight = 17;
            this.lstLog.Location = new System.Drawing.Point(181, 189);
            this.lstLog.Name = "lstLog";
            this.tblConfig.SetRowSpan(this.lstLog, 7);
            this.lstLog.Size = new System.Drawing.Size(1067, 211);
            this.lstLog.TabIndex = 28;
            // 
            // labVersao
            // 
            this.labVersao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labVersao.AutoSize = true;
            this.labVersao.Location = new System.Drawing.Point(3, 416);
            this.labVersao.Name = "labVersao";
            this.labVersao.Size = new System.Drawing.Size(172, 17);
            this.labVersao.TabIndex = 29;
            this.labVersao.Text = "ID: 1.0.01D";
            // 
            // btnEULA
            // 
            this.btnEULA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnEULA.Location = new System.Drawing.Point(181, 406);
            this.btnEULA.Name = "btnEULA";
            this.btnEULA.Size = new System.Drawing.Size(172, 38);
            this.btnEULA.TabIndex = 5;
            this.btnEULA.Text = "Licença de Uso";
            this.btnEULA.UseVisualStyleBackColor = true;
            this.btnEULA.Click += new System.EventHandler(this.btnEULA_Click);
            // 
            // fmDBdefine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1251, 447);
            this.Controls.Add(this.tblConfig);
            this.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Navy;
            this.Name = "fmDBdefine";
            this.Load += new System.EventHandler(this.fmDBdefine_Load);
            this.tblConfig.ResumeLayout(false);
            this.tblConfig.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblConfig;
        private System.Windows.Forms.Label labTitulo;
        private System.Windows.Forms.Label labServidorBD;
        private System.Windows.Forms.Label labStringConexao;
        private System.Windows.Forms.Label labLogin;
        private System.Windows.Forms.Label labLoginFennotra;
        private System.Windows.Forms.Label labLogInstalacao;
        private System.Windows.Forms.Button btnManual;
        private System.Windows.Forms.Button btnGerarString;
        private System.Windows.Forms.Button btnConexao;
        private System.Windows.Forms.Button btnGerarBD;
        private System.Windows.Forms.Button btnRetornar;
        private System.Windows.Forms.TextBox txtServidor;
        private System.Windows.Forms.ComboBox cboProduto;
        private System.Windows.Forms.RadioButton rdbFennotra;
        private System.Windows.Forms.RadioButton rdbInstancia;
        private System.Windows.Forms.Label labIdioma;
        private System.Windows.Forms.ComboBox cboIdioma;
        private System.Windows.Forms.TextBox txtStringConexao;
        private System.Windows.Forms.TextBox txtLogin;
        private System.Windows.Forms.Label labSenha;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.Label labPorta;
        private System.Windows.Forms.TextBox txtPorta;
        private System.Windows.Forms.TextBox txtLoginFennotra;
        private System.Windows.Forms.Label labSenhaFennotra;
        private System.Windows.Forms.TextBox txtSenhaFennotra;
        private System.Windows.Forms.Label labServico;
        private System.Windows.Forms.TextBox txtServico;
        private System.Windows.Forms.ListBox lstLog;
        private System.Windows.Forms.Label labVersao;
        private System.Windows.Forms.Button btnEULA;
    }
}
