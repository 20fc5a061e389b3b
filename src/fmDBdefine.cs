/*
 * Windows form that installs the application's database on one of four servers picked in
 * cboProduto: SQL Server, Oracle, MySQL or PostgreSQL. btnGerarString builds a server-only
 * connection string from the host, port and database fields, and btnConexao tests it by opening
 * and closing a connection with the admin credentials. btnGerarBD checks the required texts and
 * dispatches by combo index to one install routine. Each routine calls logInstall first, which
 * opens the shared log writer and sets pastaSaida, then lets gerarRegIni write fennotra.ini there.
 * It then creates the application login and schema as the admin and, unless rdbInstancia is
 * checked, reconnects as that login to run the script files from the working folder, one
 * ';'-separated piece at a time.
 */
using MySql.Data.MySqlClient;
using Npgsql;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace DBConfig
{
    public partial class fmDBdefine : Form
    {
        #region "Declaração Variaveis"

        /// <summary>
        /// One connection and one command per provider are kept as fields and reused across clicks.
        /// Every method sets ConnectionString right before Open, so a string from an earlier click
        /// never carries over.
        /// </summary>
        public SqlConnection connPadraoSql = new SqlConnection();
        public SqlCommand sqlCmd = new SqlCommand();
        public OracleConnection connPadraoOra = new OracleConnection();
        public OracleCommand oraCmd = new OracleCommand();
        public NpgsqlConnection connPadraoPg = new NpgsqlConnection();
        public NpgsqlCommand PgCmd = new NpgsqlCommand();
        public MySqlConnection connPadraoMy = new MySqlConnection();
        public MySqlCommand myCmd = new MySqlCommand();
        /// <summary>
        /// Shared log writer. It is null until logInstall opens it and set back to null when an
        /// install ends or fails. While it is null, geraLog writes to lstLog only, as happens for
        /// btnConexao outside an install.
        /// </summary>
        public StreamWriter writer;
        /// <summary>
        /// Read once when the form is built. Script files, manuals and license PDFs are all
        /// resolved against this folder, so later changes to the current directory do not move
        /// them.
        /// </summary>
        public string pastaAtual = Directory.GetCurrentDirectory();
        /// <summary>
        /// Replaced with an English text in fmDBdefine_Load when Tag is not "1".
        /// </summary>
        public string strGerarRegIni = "Arquivo de Inicialização do FENNOTRA";
        /// <summary>
        /// Becomes part of the log file name: "Install" + tipo + "-" + a 14-digit timestamp +
        /// ".log", giving a name that starts with InstallBD-.
        /// </summary>
        public string tipo = "BD";
        /// <summary>
        /// Empty until logInstall points it at the log folder. Both the log file path and the ini
        /// path are built from it.
        /// </summary>
        public string pastaSaida = "";
        /// <summary>
        /// Each format ends in "; " so the credential part can be appended directly. For example,
        /// "Data Source=srv; Initial Catalog=db; " + "user id=fennotra; password=fennotra; ".
        /// </summary>
        private string fmConnStrSql = "Data Source={0}; Initial Catalog={1}; ";
        /// <summary>
        /// Credential suffix with {0} as the login and {1} as the password. Each routine formats it
        /// twice: once with the admin fields to build the structure, and once with the application
        /// fields to run the scripts and fill the ini.
        /// </summary>
        private string fmConnIdSql = "user id={0}; password={1}; ";

        /// <summary>
        /// Oracle connect descriptor. {0} is the host, {1} the port and {2} the service name,
        /// filled from txtServidor, txtPorta and txtServico in btnGerarString_Click.
        /// </summary>
        private string fmConnStrOra = "Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST={0})(PORT={1}))(CONNECT_DATA=(SERVICE_NAME={2}))); ";
        private string fmConnIdOra = "user id={0}; password={1}; ";

        /// <summary>
        /// {2} is the database from txtServico. With Pooling=true, closed connections are kept in
        /// the Npgsql pool, one pool per distinct connection string.
        /// </summary>
        private string fmConnStrPg = "Host={0}; Port={1}; Database={2}; Pooling=true; ";
        private string fmConnIdPg = "user id={0}; password={1}; ";

        /// <summary>
        /// Only the server is placed. The admin and application connections use this string with no
        /// database because the database is created by the admin step; only the ini text gets
        /// Database=fennotra added.
        /// </summary>
        private string fmConnStrMy = "Server={0}; ";
        /// <summary>
        /// MySQL takes Uid and Pwd as keys, unlike the user id/password pair used by the other
        /// three providers.
        /// </summary>
        private string fmConnIdMy = "Uid={0}; Pwd={1}; ";

        #endregion "Declaração Variáveis"

        #region "Inicialização"

        public fmDBdefine()
        {
            InitializeComponent();
        }

        private void fmDBdefine_Load(object sender, EventArgs e)
        {
            // Language combo starts on its first item. Its index is later written, plus one, as
            // the first digit of the ini.
            cboIdioma.Text = cboIdioma.Items[0].ToString();
            // Setting Text on a DropDownList combo selects the matching item, so SelectedIndex
            // becomes 0 and cboProduto_SelectedIndexChanged fills the SQL Server defaults for
            // service and port.
            cboProduto.Text = cboProduto.Items[0].ToString();

            // Tag equal to "1" keeps the Portuguese designer texts; any other value switches
            // captions to English. The same test picks the messages and the PDF files everywhere
            // else on the form.
            if (Tag.ToString() != "1")
            {
                btnConexao.Text = "Connect";
                btnManual.Text = "Installation Manual";
                btnEULA.Text = "Licence Agreement";
                btnGerarString.Text = "Generate Connection String";
                btnConexao.Text = "Test Connection";
                btnGerarBD.Text = "Install BD";
                btnRetornar.Text = "Return";
                labLoginFennotra.Text = "FENNOTRA Login";
                labServidorBD.Text = "SGBD Server";
                labStringConexao.Text = "Connection String";
                labLogin.Text = "DB Admin Login";
                labLogInstalacao.Text = " Log Install";
                rdbFennotra.Text = "DB Install";
                rdbInstancia.Text = "New Instance";
                labIdioma.Text = "Language";
                labPorta.Text = "Port";
                labSenhaFennotra.Text = "FENNOTRA Password";
                labServico.Text = "Data Base / Service";
                txtStringConexao.Text = "Do not include login and password";
                strGerarRegIni = "FENNOTRA initalization file";
            }
        }

        #endregion "Inicialização"

        #region "Método genérico"

        /// <summary>
        /// Define o nome do arquivo de log
        /// </summary>
        /// <returns>Nome do arquivo de log</returns>
        public string logInstall()
        {
            // A fixed subfolder of the machine-wide application data folder, shared by all users,
            // rather than the program folder.
            string pasta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FENNOTRA IS");

            // Verificar se a pasta existe, se não existir criar
            try
            {
                if (!Directory.Exists(pasta)) Directory.CreateDirectory(pasta);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                // An empty return is the signal each install routine tests to stop before touching
                // the database. No writer is opened and pastaSaida keeps its old value.
                return "";
            }

            // The timestamp has one-second resolution. Two runs within the same second get the
            // same name, and the later one truncates the file because the writer opens with append
            // set to false.
            string logName = "Install" + tipo + "-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";
            // gerarRegIni writes fennotra.ini into pastaSaida, so logInstall must run before it.
            // Otherwise the ini lands at the drive root.
            pastaSaida = pasta;

            // The writer stays open in the field for the whole install. btnGerarBD_Click closes
            // it when the install ends.
            writer = new StreamWriter(pastaSaida + @"\" + logName, false, System.Text.Encoding.UTF8);

            // Callers only compare the result with the empty string; the name itself is not used
            // further.
            return logName;
        }

        /// <summary>
        /// Gera log de instalação
        /// </summary>
        /// <param name="cmd">Texto a gravar no log</param>
        /// <returns></returns>
        private string geraLog(string cmd)
        {
            // Every line goes to the on-screen list even when no file is open, so a connection
            // test still shows its result.
            lstLog.Items.Add(cmd);
            if (writer != null)
            {
                writer.WriteLine(cmd);
                // Flushing after each line keeps the file complete up to the last statement if a
                // later ExecuteNonQuery throws.
                writer.Flush();
            }
            // Returning the input lets callers log and assign in one expression, as in CommandText
            // = geraLog(sql).
            return cmd;
        }

        /// <summary>
        /// Ler arquivo com comandos SQL para serem executadoa
        /// </summary>
        /// <param name="arquivo">Caminho completo do arquivo com comandos SQL</param>
        /// <returns>Array de comandos</returns>
        private string[] obterComandoSql(string arquivo)
        {
            // The whole file is read as UTF-8 into one string before splitting. A missing file
            // throws FileNotFoundException to the caller's catch.
            StreamReader bdEntrada = new StreamReader(arquivo, System.Text.Encoding.UTF8);
            string codigo = "";
            string linha = "";
            while (!bdEntrada.EndOfStream)
            {
                linha = bdEntrada.ReadLine();
                // Only lines that are exactly empty are dropped; a line holding only spaces stays
                // in the text.
                if (linha == "")
                {
                    continue;
                }
                codigo += linha + "\n";
            }
            bdEntrada.Close();

            // Splits on every ';', so the scripts must not use ';' inside literals or bodies. The
            // text after the last ';' becomes a final element that is executed too. For example,
            // "A;\nB;\n" gives "A", "\nB" and "\n".
            return codigo.Split(';');
        }

        /// <summary>
        /// Gera arquivo para inicialização do Fennotra
        /// </summary>
        /// <param name="conexao">string de conexão com o banco de dados</param>
        /// <returns>Lógico</returns>
        private bool gerarRegIni(string conexao)
        {
            // A new instance only adds the login and schema, so no ini is written. True is still
            // returned so callers carry on.
            if (rdbInstancia.Checked) return true;

            string iniFim = pastaSaida + @"\fennotra.ini";
            // Acrescentar 1 para idioma devido ao índice 0
            StreamWriter writerIni = new StreamWriter(iniFim, false, System.Text.Encoding.UTF8);
            // First line is two digits: language index + 1 followed by product index + 1. For
            // example, English (index 2) with PostgreSQL (index 3) gives "34". The second line is
            // the full connection string with the application credentials.
            writerIni.WriteLine((cboIdioma.SelectedIndex + 1).ToString() + (cboProduto.SelectedIndex + 1).ToString());
            writerIni.WriteLine(conexao);
            writerIni.Flush();
            writerIni.Close();
            // Logged after the file is closed, so this line appears only once the write has
            // finished.
            geraLog("fennotra.ini created: " + iniFim);

            // Exceptions from creating or writing the file are not caught here and surface before
            // any database work starts.
            return true;
        }

        #endregion "Método genérico"

        #region "Camada de Apresentação"

        /// <summary>
        /// Validates the two required texts, clears the log list, runs the routine for the selected
        /// product, and then closes the writer if the routine left it open.
        /// </summary>
        private void btnGerarBD_Click(object sender, EventArgs e)
        {
            if (txtStringConexao.Text.Trim() == "")
            {
                // Message language follows the same Tag rule as the captions.
                if (Tag.ToString() == "1") mensagem("Defina o string de conexão!");
                else mensagem("Define connection string!");
                return;
            }

            if (txtSenhaFennotra.Text.Trim() == "")
            {
                if (Tag.ToString() == "1") mensagem("Defina a senha FENNOTRA!");
                else mensagem("Define FENNOTRA password!");
                return;
            }

            lstLog.Items.Clear();
            // Case numbers follow the item order in the designer: SQL Server, Oracle, MySQL,
            // PostgreSQL. Reordering the items would change which routine runs and the product
            // code stored in the ini and in the conexao table.
            switch (cboProduto.SelectedIndex)
            {
                case 0: // SQL Server
                    instalaBdMsSql();
                    break;

                case 1: // Oracle
                    instalaBDOra();
                    break;

                case 2: // My SQL
                    instalaBDMySql();
                    break;

                case 3: // Postgre
                    instalaBDPg();
                    break;
            }

            // Closes the log of an install that ended without an error; the catch blocks close
            // their own.
            if (writer != null)
            {
                writer.Close();
                writer = null;
            }
        }

        /// <summary>
        /// Creates the MySQL login, the fennotra database and grants as the admin, then runs the
        /// scripts as the application login.
        /// </summary>
        private void instalaBDMySql()
        {
            // Variáveis locais
            string caminho = "";

            string[] ddl;

            // The password has its single quotes doubled below before it is placed in the quoted
            // literal. The login comes from the read-only field.
            string criarLogin = "CREATE user '{0}' identified by '{1}' ";

            // Values are bound as named parameters with AddWithValue, so the stored connection
            // string needs no quoting.
            string insereConexao = "insert into fennotra.conexao (codProdutoBD,txtStringConexao) values (@codProdutoBD,@txtStringConexao)";

            // Criar arquivo para a instalação
            if (logInstall() == "") return;

            // Gerar string de conexão
            string conexao = txtStringConexao.Text + " Database=fennotra; " + string.Format(fmConnIdMy, txtLoginFennotra.Text, txtSenhaFennotra.Text);

            // The ini text uses the application login and adds Database=fennotra, which the plain
            // server string lacks.
            if (rdbFennotra.Checked) if (!gerarRegIni(conexao)) return;

            try
            {
                connPadraoMy.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdMy, txtLogin.Text, txtSenha.Text);  // Sempre usar o login do admin BD para criar a estrutura do FENNOTRA
                // Opened before the application login exists, so every statement up to the grants
                // runs with admin rights.
                connPadraoMy.Open();

                myCmd.Connection = connPadraoMy;

                // Criar login
                myCmd.CommandText = string.Format(criarLogin, txtLoginFennotra.Text, txtSenhaFennotra.Text.Replace("'", "''"));
                // This statement is not passed through geraLog, so the password never reaches the
                // log list or file.
                myCmd.ExecuteNonQuery();

                // Criar estrutura
                myCmd.CommandText = geraLog("create database fennotra; ");
                // Fails if the database already exists. The catch then logs the error and skips
                // everything after it, and the login created above remains.
                myCmd.ExecuteNonQuery();

                // Incluidas para resolver erros que surgiram na versão 5.7 do MySQL
                myCmd.CommandText = geraLog("SET sql_mode = NO_BACKSLASH_ESCAPES; ");
                myCmd.ExecuteNonQuery();

                // The grants name 'fennotra' literally. They match the created login only because
                // txtLoginFennotra is read-only with the text "fennotra".
                myCmd.CommandText = geraLog("GRANT FILE ON *.* TO 'fennotra'@'%'; ");
                myCmd.ExecuteNonQuery();

                myCmd.CommandText = geraLog("GRANT CREATE TEMPORARY TABLES ON *.* TO 'fennotra'@'%'; ");
                myCmd.ExecuteNonQuery();

                myCmd.CommandText = geraLog("GRANT ALL PRIVILEGES ON fennotra.* TO 'fennotra'@'%'; ");
                myCmd.ExecuteNonQuery();

                // The admin phase ends here. A new instance stops after the login, database and
                // grants, without scripts or a conexao row.
                connPadraoMy.Close();
                if (rdbInstancia.Checked)
                {
                    if (Tag.ToString() == "1") mensagem(geraLog("Operação concluída com êxito! "));
                    else mensagem(geraLog("Operation success! "));
                    return;
                }

                // Reconnects as the application login that received the grants above. The string
                // has no Database key, so script statements run without a default database unless
                // the scripts select one.
                connPadraoMy.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdMy, txtLoginFennotra.Text, txtSenhaFennotra.Text);
                connPadraoMy.Open();
                myCmd.Connection = connPadraoMy;

                caminho = pastaAtual + "\\Fennotra Create My.ddl";
                // Five script files run in a fixed order: tables, views, initial data, then the
                // two files shared by all providers. Later files can depend on objects made by
                // earlier ones.
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    // Each piece is logged before it runs, so after a failure the last log line is
                    // the statement that failed.
                    myCmd.CommandText = geraLog(ddl[i]);
                    myCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\Fennotra Create Views My.ddl";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    myCmd.CommandText = geraLog(ddl[i]);
                    myCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\Fennotra Dados Iniciais My.txt";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    myCmd.CommandText = geraLog(ddl[i]);
                    myCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\Tipo Constante.sql";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    myCmd.CommandText = geraLog(ddl[i]);
                    myCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\j3.sql";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    myCmd.CommandText = geraLog(ddl[i]);
                    myCmd.ExecuteNonQuery();
                }

                myCmd.CommandText = geraLog(insereConexao);
                // The command is a field reused across clicks, so old parameters are cleared
                // first; a second install on the same form would otherwise add duplicates.
                myCmd.Parameters.Clear();
                // Product code is index + 1: SQL Server 1, Oracle 2, MySQL 3, PostgreSQL 4. This
                // is the same digit written second in fennotra.ini.
                myCmd.Parameters.AddWithValue("@codProdutoBD", cboProduto.SelectedIndex + 1);
                // For MySQL the stored text is the server string alone, with no credentials and no
                // Database key.
                myCmd.Parameters.AddWithValue("@txtStringConexao", txtStringConexao.Text);
                myCmd.ExecuteNonQuery();

                connPadraoMy.Close();

                if (Tag.ToString() == "1") mensagem(geraLog("Operação concluída com êxito! \nAtive o FENNOTRA DB Explorer com login = 1 e password = 0000"));
                else mensagem(geraLog("Operation success! \nActivate FENNOTRA DB Explorer with login = 1 and password = 0000"));
            }
            catch (Exception ex)
            {
                // The error text is logged first. The writer is then closed and nulled so
                // btnGerarBD_Click does not close it a second time.
                geraLog(ex.Message);
                writer.Close();
                writer.Dispose();
                writer = null;
                // Leaves the shared connection closed whichever step failed, ready for the next
                // click.
                connPadraoMy.Close();

                mensagem(ex.Message);
            }
        }

        /// <summary>
        /// Runs as the admin inside the database named in txtServico to create the SQL Server
        /// login, user, schema and role memberships. It then runs the scripts as the application
        /// login and stores a conexao row that includes the credentials.
        /// </summary>
        private void instalaBdMsSql()
        {
            // Variáveis locais
            string insereConexao = "insert into fennotra.conexao (codProdutoBD,txtStringConexao) values (@codProdutoBD,@txtStringConexao)";
            // {2} is the default database, taken from txtServico. CHECK_POLICY and
            // CHECK_EXPIRATION OFF skip the Windows password policy and expiry checks for this
            // login.
            string criarLogin = "CREATE LOGIN {0} WITH PASSWORD = N'{1}', DEFAULT_DATABASE =[{2}], CHECK_EXPIRATION = OFF, CHECK_POLICY = OFF ; ";
            // Brackets let the database name contain spaces.
            string iniciarBaseDados = "use [{0}]; ";

            string caminho = "";

            if (txtStringConexao.Text.Trim() == "")
            {
                mensagem("Defina o string de conexão!");
                return;
            }

            // Criar arquivo para a instalação
            if (logInstall() == "") return;

            string[] ddl;

            // Gerar string de conexão de acesso ao banco de dados
            string conexao = txtStringConexao.Text + string.Format(fmConnIdSql, txtLoginFennotra.Text, txtSenhaFennotra.Text);

            // Called without testing rdbFennotra; gerarRegIni itself skips the file for a new
            // instance.
            if (!gerarRegIni(conexao)) return;

            try
            {
                connPadraoSql.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdSql, txtLogin.Text, txtSenha.Text);
                connPadraoSql.Open();

                sqlCmd.Connection = connPadraoSql;
                // USE moves the admin session into the target database, so the user, schema and
                // role statements below are created there and not in the login's default database.
                sqlCmd.CommandText = geraLog(string.Format(iniciarBaseDados, txtServico.Text));
                sqlCmd.ExecuteNonQuery();

                sqlCmd.CommandText = string.Format(criarLogin, txtLoginFennotra.Text, txtSenhaFennotra.Text.Replace("'", "''"), txtServico.Text);
                sqlCmd.ExecuteNonQuery();

                // The schema is created under dbo first because the user does not exist yet.
                // Ownership moves to the user below, once the user has been created.
                sqlCmd.CommandText = geraLog("CREATE SCHEMA [fennotra] AUTHORIZATION [dbo]");
                sqlCmd.ExecuteNonQuery();

                // DEFAULT_SCHEMA makes unqualified names in the scripts resolve to fennotra when
                // they run under this login.
                sqlCmd.CommandText = geraLog("CREATE USER [fennotra] FOR LOGIN [fennotra] WITH DEFAULT_SCHEMA=[fennotra] ; ");
                sqlCmd.ExecuteNonQuery();

                // bulkadmin is a server role that grants BULK INSERT rights on the whole server,
                // not just this database.
                sqlCmd.CommandText = geraLog("ALTER SERVER ROLE[bulkadmin] ADD MEMBER[fennotra] ;");
                sqlCmd.ExecuteNonQuery();

                // db_owner lets the user create, alter and drop any object in this database.
                sqlCmd.CommandText = geraLog("ALTER ROLE [db_owner] ADD MEMBER [fennotra] ; ");
                sqlCmd.ExecuteNonQuery();

                sqlCmd.CommandText = geraLog("ALTER AUTHORIZATION ON SCHEMA::[fennotra] TO [fennotra] ;");
                sqlCmd.ExecuteNonQuery();

                connPadraoSql.Close();

                if (rdbInstancia.Checked)
                {
                    if (Tag.ToString() == "1") mensagem(geraLog("Operação concluída com êxito!"));
                    else mensagem(geraLog("Operacion success!"));
                    return;
                }

                // Reopening as the application login makes it the creator of every scripted
                // object. Initial Catalog comes from the generated string.
                connPadraoSql.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdSql, txtLoginFennotra.Text, txtSenhaFennotra.Text);
                connPadraoSql.Open();
                sqlCmd.Connection = connPadraoSql;

                caminho = pastaAtual + "\\Fennotra Create MS.ddl";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    sqlCmd.CommandText = geraLog(ddl[i]);
                    sqlCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\Fennotra Create Views.ddl";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    sqlCmd.CommandText = geraLog(ddl[i]);
                    sqlCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\Fennotra Dados Iniciais MS.txt";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    sqlCmd.CommandText = geraLog(ddl[i]);
                    sqlCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\Tipo Constante.sql";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    sqlCmd.CommandText = geraLog(ddl[i]);
                    sqlCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\j3.sql";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    sqlCmd.CommandText = geraLog(ddl[i]);
                    sqlCmd.ExecuteNonQuery();
                }

                // Changes only the text box. The row inserted below stores conexao, which was
                // built before this line, so the added space does not reach it.
                txtStringConexao.Text += " ";

                sqlCmd.CommandText = geraLog(insereConexao);
                sqlCmd.Parameters.Clear();
                sqlCmd.Parameters.AddWithValue("@codProdutoBD", cboProduto.SelectedIndex + 1);
                // Unlike the other three routines, SQL Server stores conexao, which carries the
                // application login and password.
                sqlCmd.Parameters.AddWithValue("@txtStringConexao", conexao);

                sqlCmd.ExecuteNonQuery();

                connPadraoSql.Close();

                if (Tag.ToString() == "1") mensagem(geraLog("Operação concluída com êxito! \nAtive o FENNOTRA com login = 1 e password = 0000"));
                else mensagem(geraLog("Operation success! \nActivate FENNOTRA with login = 1 and password = 0000"));
            }
            catch (Exception ex)
            {
                geraLog(ex.Message);
                writer.Close();
                writer.Dispose();
                writer = null;
                connPadraoSql.Close();

                mensagem(ex.Message);
            }
        }

        /// <summary>
        /// Applies session settings, creates the Oracle user and grants system privileges as the
        /// admin. A new instance stops after the temporary-table script; otherwise the routine
        /// reconnects as the new user and runs the full script set.
        /// </summary>
        private void instalaBDOra()
        {
            // Variáveis locais
            string caminho = "";

            string[] ddl;

            // Login and password are inserted without quotes, so the password has to be usable as
            // an unquoted Oracle identifier.
            string criarUser = "CREATE user {0} identified by {1} ";

            // With ODP.NET, parameters bind by position by default. The Add order below must
            // therefore match the order of :codProdutoBD and :txtStringConexao.
            string insereConexao = "insert into fennotra.conexao (codProdutoBD,txtStringConexao) values (:codProdutoBD,:txtStringConexao)";

            // Criar arquivo para a instalação
            if (logInstall() == "") return;

            // Gerar string de conexão
            string conexao = txtStringConexao.Text + string.Format(fmConnIdOra, txtLoginFennotra.Text, txtSenhaFennotra.Text);
            if (rdbFennotra.Checked) if (!gerarRegIni(conexao)) return;

            try
            {
                connPadraoOra.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdOra, txtLogin.Text, txtSenha.Text);
                connPadraoOra.Open();

                oraCmd.Connection = connPadraoOra;

                // Session settings come from a script file and apply only to this admin session,
                // before the user is created.
                caminho = pastaAtual + "\\Fennotra Alterar sessao Ora.txt";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    oraCmd.CommandText = geraLog(ddl[i]);
                    oraCmd.ExecuteNonQuery();
                }

                oraCmd.CommandText = string.Format(criarUser, txtLoginFennotra.Text, txtSenhaFennotra.Text);
                // Not logged, as in the other routines, so the password stays out of the log.
                oraCmd.ExecuteNonQuery();

                // unlimited tablespace removes per-tablespace quotas for the user. The grantee is
                // named literally here.
                oraCmd.CommandText = geraLog("Grant connect, create session, unlimited tablespace, create table, create view, create any sequence to fennotra ");
                oraCmd.ExecuteNonQuery();

                // A new instance still creates the temporary tables, but as the admin, and then
                // stops. The full install closes and reconnects as the new user instead.
                if (rdbInstancia.Checked)
                {
                    caminho = pastaAtual + "\\Fennotra Create Temp Table Ora.ddl";
                    ddl = obterComandoSql(caminho);

                    for (int i = 0; i < ddl.Length; i++)
                    {
                        oraCmd.CommandText = geraLog(ddl[i]);
                        oraCmd.ExecuteNonQuery();
                    }
                    connPadraoOra.Close();

                    if (Tag.ToString() == "1") mensagem(geraLog("Operação concluída com êxito! "));
                    else mensagem(geraLog("Operation success! "));
                    return;
                }
                connPadraoOra.Close();

                // Connected as the new user, unqualified objects in the scripts are created in
                // that user's own schema.
                connPadraoOra.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdOra, txtLoginFennotra.Text, txtSenhaFennotra.Text);
                connPadraoOra.Open();
                oraCmd.Connection = connPadraoOra;

                caminho = pastaAtual + "\\Fennotra Create Ora.ddl";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    oraCmd.CommandText = geraLog(ddl[i]);
                    oraCmd.ExecuteNonQuery();
                }

                // The temporary-table script runs here under the new user, after the tables and
                // before the views.
                caminho = pastaAtual + "\\Fennotra Create Temp Table Ora.ddl";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    oraCmd.CommandText = geraLog(ddl[i]);
                    oraCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\Fennotra Create Views Ora.ddl";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    oraCmd.CommandText = geraLog(ddl[i]);
                    oraCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\Fennotra Dados Iniciais Ora.txt";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    oraCmd.CommandText = geraLog(ddl[i]);
                    oraCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\Tipo Constante.sql";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    oraCmd.CommandText = geraLog(ddl[i]);
                    oraCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\j3.sql";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    oraCmd.CommandText = geraLog(ddl[i]);
                    oraCmd.ExecuteNonQuery();
                }

                oraCmd.CommandText = geraLog(insereConexao);
                // Same reused-field reason as the other routines; the product code is 2 while the
                // combo order is unchanged.
                oraCmd.Parameters.Clear();
                oraCmd.Parameters.Add(new OracleParameter("codProdutoBD", cboProduto.SelectedIndex + 1));
                oraCmd.Parameters.Add(new OracleParameter("txtStringConexao", txtStringConexao.Text));
                oraCmd.ExecuteNonQuery();

                connPadraoOra.Close();

                if (Tag.ToString() == "1") mensagem(geraLog("Operação concluída com êxito! \nAtive o FENNOTRA com login = 1 e password = 0000"));
                else mensagem(geraLog("Operation success! \nActivate FENNOTRA with login = 1 and password = 0000"));
            }
            catch (Exception ex)
            {
                geraLog(ex.Message);
                writer.Close();
                writer.Dispose();
                writer = null;
                connPadraoOra.Close();

                mensagem(ex.Message);
            }
        }

        /// <summary>
        /// Creates a PostgreSQL role, grants it server file reading and an owned schema, all as the
        /// admin. Unless this is a new instance, it then reconnects as that role to run the scripts
        /// and insert the conexao row.
        /// </summary>
        private void instalaBDPg()
        {
            // Variáveis locais
            string caminho = "";

            string[] ddl;

            // The role name is unquoted. The password literal gets its single quotes doubled where
            // this format is used.
            string criarLogin = "CREATE ROLE {0} WITH LOGIN NOSUPERUSER PASSWORD '{1}'; ";
            // {0} becomes the schema owner, so the application role owns the schema from the
            // moment it is created.
            string criarSchema = "CREATE schema fennotra authorization {0};";
            string grantSchema = "GRANT ALL ON schema fennotra TO {0};";
            string insereConexao = "insert into fennotra.conexao (codProdutoBD,txtStringConexao) values (@codProdutoBD,@txtStringConexao)";

            // The message is in Portuguese whatever Tag holds. Nothing has been logged or created
            // yet when this returns.
            if (txtServico.Text.Trim() == "")
            {
                mensagem("Banco de Dados não Informado!");
                return;
            }

            // Criar arquivo para a instalação
            if (logInstall() == "") return;

            // Gerar string de conexão
            string conexao = txtStringConexao.Text + string.Format(fmConnIdPg, txtLoginFennotra.Text, txtSenhaFennotra.Text);

            if (!gerarRegIni(conexao)) return;

            try
            {
                connPadraoPg.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdPg, txtLogin.Text, txtSenha.Text, txtServico.Text);   // Sempre usar o login do admin BD para criar o ambiente fennotra
                connPadraoPg.Open();

                PgCmd.Connection = connPadraoPg;

                PgCmd.CommandText = string.Format(criarLogin, txtLoginFennotra.Text, txtSenhaFennotra.Text.Replace("'", "''"));
                PgCmd.ExecuteNonQuery();

                // pg_read_server_files lets the role read files on the database server, such as
                // with COPY FROM a file path.
                PgCmd.CommandText = geraLog(string.Format("GRANT pg_read_server_files TO {0}; ", txtLoginFennotra.Text));
                PgCmd.ExecuteNonQuery();

                PgCmd.CommandText = geraLog(string.Format(criarSchema, txtLoginFennotra.Text));
                PgCmd.ExecuteNonQuery();

                PgCmd.CommandText = geraLog(string.Format(grantSchema, txtLoginFennotra.Text));
                PgCmd.ExecuteNonQuery();

                // A new instance stops once the role and schema exist.
                if (rdbInstancia.Checked)
                {
                    connPadraoPg.Close();

                    if (Tag.ToString() == "1") mensagem(geraLog("Operação concluída com êxito! "));
                    else mensagem(geraLog("Operation success! "));

                    return;
                }

                connPadraoPg.Close();

                connPadraoPg.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdPg, txtLoginFennotra.Text, txtSenhaFennotra.Text);   // Não serve para CREATE DATABASE
                // The default search_path starts with "$user", so with the login named fennotra,
                // unqualified names in the scripts resolve to the fennotra schema.
                connPadraoPg.Open();

                PgCmd.Connection = connPadraoPg;

                // Same file order as the other providers: tables, views, initial data, then the
                // two shared files.
                caminho = pastaAtual + "\\Fennotra Create Pg.ddl";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    PgCmd.CommandText = geraLog(ddl[i]);
                    PgCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\Fennotra Create Views Pg.ddl";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    PgCmd.CommandText = geraLog(ddl[i]);
                    PgCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\Fennotra Dados Iniciais Pg.txt";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    PgCmd.CommandText = geraLog(ddl[i]);
                    PgCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\Tipo Constante.sql";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    PgCmd.CommandText = geraLog(ddl[i]);
                    PgCmd.ExecuteNonQuery();
                }

                caminho = pastaAtual + "\\j3.sql";
                ddl = obterComandoSql(caminho);

                for (int i = 0; i < ddl.Length; i++)
                {
                    PgCmd.CommandText = geraLog(ddl[i]);
                    PgCmd.ExecuteNonQuery();
                }

                PgCmd.CommandText = geraLog(insereConexao);
                PgCmd.Parameters.Clear();
                // Npgsql matches parameters by the @ names here, so their order does not matter.
                PgCmd.Parameters.AddWithValue("@codProdutoBD", cboProduto.SelectedIndex + 1);
                PgCmd.Parameters.AddWithValue("@txtStringConexao", txtStringConexao.Text);
                PgCmd.ExecuteNonQuery();

                connPadraoPg.Close();

                if (Tag.ToString() == "1") mensagem(geraLog("Operação concluída com êxito! \nAtive o FENNOTRA com login = 1 e password = 0000"));
                else mensagem(geraLog("Operation success! \nActivate FENNOTRA with login = 1 and password = 0000"));
            }
            catch (Exception ex)
            {
                geraLog(ex.Message);
                writer.Close();
                writer.Dispose();
                writer = null;
                connPadraoPg.Close();

                mensagem(ex.Message);
            }
        }

        private void btnRetornar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the installation manual PDF for the current language from the program folder. Any
        /// failure, such as a missing file, is shown in the message box.
        /// </summary>
        private void btnManual_Click(object sender, EventArgs e)
        {
            try
            {
                string arquivo = "";
                if (Tag.ToString() == "1") arquivo = pastaAtual + "\\Fennotra Instman-PT.pdf";
                else arquivo = pastaAtual + "\\Fennotra Instman-EN.pdf";
                Process.Start(arquivo);
            }
            catch (Exception erro)
            {
                mensagem(erro.Message);
            }
        }

        /// <summary>
        /// Builds only the server part of the string. Credentials are added at connect time, so
        /// they never sit in the text box. For example, Oracle with host h, port 1521 and service
        /// ORCL gives HOST=h, PORT=1521, SERVICE_NAME=ORCL inside the descriptor.
        /// </summary>
        private void btnGerarString_Click(object sender, EventArgs e)
        {
            // With no product selected (index -1), no case matches and the text is left as it was.
            switch (cboProduto.SelectedIndex)
            {
                case 0: // SQL Server
                    txtStringConexao.Text = string.Format(fmConnStrSql, txtServidor.Text, txtServico.Text);
                    break;

                case 1: // Oracle
                    txtStringConexao.Text = string.Format(fmConnStrOra, txtServidor.Text, txtPorta.Text, txtServico.Text);
                    break;

                case 2: // My SQL
                    // fmConnStrMy has only {0}, so port and service are not placed. The install
                    // adds "Database=fennotra" itself.
                    txtStringConexao.Text = string.Format(fmConnStrMy, txtServidor.Text, txtPorta.Text, txtServico.Text);
                    break;

                case 3: // Postgre
                    txtStringConexao.Text = string.Format(fmConnStrPg, txtServidor.Text, txtPorta.Text, txtServico.Text);
                    break;
            }
        }

        /// <summary>
        /// Tests the admin credentials only; the application login does not exist until an install
        /// has run.
        /// </summary>
        private void btnConexao_Click(object sender, EventArgs e)
        {
            if (txtStringConexao.Text.Trim() == "")
            {
                mensagem("Defina o string de conexão!");
                return;
            }

            try
            {
                switch (cboProduto.SelectedIndex)
                {
                    case 0: // SQL Server
                        connPadraoSql.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdSql, txtLogin.Text, txtSenha.Text);
                        // Open followed right away by Close: success shows only that the server
                        // accepted the admin login with this string.
                        connPadraoSql.Open();
                        connPadraoSql.Close();
                        break;

                    case 1: // Oracle
                        connPadraoOra.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdOra, txtLogin.Text, txtSenha.Text);
                        connPadraoOra.Open();
                        connPadraoOra.Close();
                        break;

                    case 2: // My SQL
                        connPadraoMy.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdMy, txtLogin.Text, txtSenha.Text);
                        connPadraoMy.Open();
                        connPadraoMy.Close();
                        break;

                    case 3: // Postgre
                        connPadraoPg.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdPg, txtLogin.Text, txtSenha.Text);
                        connPadraoPg.Open();
                        connPadraoPg.Close();
                        break;
                }
                // The success text also goes to lstLog.
                if (Tag.ToString() == "1") mensagem(geraLog("Operação concluída com êxito! "));
                else mensagem(geraLog("Operation success! "));
            }
            catch (Exception erro)
            {
                // Failures go to the message box only and are not added to the log list.
                mensagem(erro.Message);
            }
        }

        private void geraInstancia()
        {
            try
            {
                switch (cboProduto.SelectedIndex)
                {
                    case 0: // SQL Server
                        connPadraoSql.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdSql, txtLogin.Text, txtSenha.Text);
                        connPadraoSql.Open();
                        connPadraoSql.Close();
                        break;

                    case 1: // Oracle
                        connPadraoOra.ConnectionString = txtStringConexao.Text + string.Format(fmConnIdOra, txtLogin.Text, txtSenha.Text);
                        connPadraoOra.Open();
                        connPadraoOra.Close();
                        break;

                    case 2: // My SQL
                        break;

                    case 3: // Postgre
                        break;
                }
                if (Tag.ToString() == "1") mensagem(geraLog("Operação concluída com êxito! "));
                else mensagem(geraLog("Operation success! "));
            }
            catch (Exception erro)
            {
                mensagem(erro.Message);
            }
        }

        /// <summary>
        /// Every message, success included, uses the Warning icon, and the title stays in
        /// Portuguese whatever Tag holds.
        /// </summary>
        private void mensagem(string msg)
        {
            MessageBox.Show(msg, "Configuração Fennotra", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Runs on every product change and overwrites whatever the user typed in service and port.
        /// Oracle gets ORCL and 1521, PostgreSQL 5432, and the other two get empty fields.
        /// </summary>
        private void cboProduto_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cboProduto.SelectedIndex)
            {
                case 0: // SQL Server
                    labServico.Text = "Serviço / Banco Dados:";
                    txtServico.Text = "";
                    txtPorta.Text = "";
                    break;

                case 1: // Oracle
                    labServico.Text = "Serviço:";
                    txtServico.Text = "ORCL";
                    txtPorta.Text = "1521";
                    break;

                case 2: // My SQL
                    labServico.Text = "Serviço / Banco Dados:";
                    txtServico.Text = "";
                    txtPorta.Text = "";
                    break;

                case 3: // Postgre
                    labServico.Text = "Banco de Dados:";
                    txtServico.Text = "";
                    txtPorta.Text = "5432";
                    break;
            }
        }

        /// <summary>
        /// Opens the license PDF for the current language the same way btnManual_Click opens the
        /// manual.
        /// </summary>
        private void btnEULA_Click(object sender, EventArgs e)
        {
            try
            {
                string arquivo = "";
                if (Tag.ToString() == "1") arquivo = pastaAtual + "\\EULA-PT.pdf";
                else arquivo = pastaAtual + "\\EULA-EN.pdf";
                Process.Start(arquivo);
            }
            catch (Exception erro)
            {
                mensagem(erro.Message);
            }
        }

        #endregion "Camada de Apresentação"
    }
}
