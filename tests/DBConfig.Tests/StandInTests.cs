using System.IO;
using System.Linq;
using Xunit;

namespace DBConfig.Tests
{
    /// <summary>
    /// Against the SQL Server and Oracle stand-ins (stubs/dbstandin.py) that ./test starts: they run
    /// no SQL, and write each statement they receive, with its login and values, to the journal.
    /// </summary>
    public class StandInTests
    {
        private static readonly string Admin = FormDriver.Setting("STANDIN_ADMIN");
        private static readonly string Senha = FormDriver.Setting("STANDIN_PASSWORD");
        private static readonly string Journal = FormDriver.Setting("STANDIN_JOURNAL");
        /// <summary>
        /// This is zero when no journal exists yet, so the whole file is read later.
        /// </summary>
        private readonly long mark = File.Exists(Journal) ? new FileInfo(Journal).Length : 0;

        /// <summary>What the journal received since the test began.</summary>
        private string Received()
        {
            using (FileStream journal = File.OpenRead(Journal))
            {
                journal.Position = mark;
                return new StreamReader(journal).ReadToEnd();
            }
        }

        /// <summary>The journal entries for the statements of these scripts, split as the form splits them.</summary>
        private static string Scripts(string login, params string[] files)
        {
            // Every piece of a split on ';' becomes an entry, including the one after the last
            // ';': "a; b;" gives the lines "login> a", "login> b" and "login> ".
            return string.Concat(files.SelectMany(file => File.ReadAllText(file).Split(';')).Select(statement => login + "> " + statement.Trim() + "\n"));
        }

        [Fact]
        public void SqlServerTestConnectionAcceptsTheAdminAndShowsTheRefusal()
        {
            FormDriver.Run("1", form =>
            {
                // The catalog name fennotra_db goes in the service field for SQL Server, which is
                // product 0, the form's default here since Produto is not set.
                Assert.Equal(new[] { "Operação concluída com êxito! " }, form.TestConnection("localhost", "fennotra_db", Admin, Senha));
                // The refusal message names the admin login.
                Assert.Contains("Login failed for user '" + Admin + "'.", Assert.Single(form.TestConnection("localhost", "fennotra_db", Admin, "errada")));
            });
        }

        [Fact]
        public void SqlServerInstallRunsTheScriptsAsTheApplicationLogin()
        {
            // These are the statements the admin login sends itself, each as one journal entry
            // with its text unchanged, in this order.
            string admin = Admin + "> use [fennotra_db];\n"
                + Admin + "> CREATE LOGIN fennotra WITH PASSWORD = N'fennotra', DEFAULT_DATABASE =[fennotra_db], CHECK_EXPIRATION = OFF, CHECK_POLICY = OFF ;\n"
                + Admin + "> CREATE SCHEMA [fennotra] AUTHORIZATION [dbo]\n"
                + Admin + "> CREATE USER [fennotra] FOR LOGIN [fennotra] WITH DEFAULT_SCHEMA=[fennotra] ;\n"
                + Admin + "> ALTER SERVER ROLE[bulkadmin] ADD MEMBER[fennotra] ;\n"
                + Admin + "> ALTER ROLE [db_owner] ADD MEMBER [fennotra] ;\n"
                + Admin + "> ALTER AUTHORIZATION ON SCHEMA::[fennotra] TO [fennotra] ;\n";
            string conexao = "Data Source=localhost; Initial Catalog=fennotra_db; user id=fennotra; password=fennotra; ";
            // After the admin part come the scripts under the fennotra login, then the conexao
            // insert, whose journal entry lists its parameter values, 1 and the connection string,
            // each on an indented line.
            string install = admin
                + Scripts("fennotra", "Fennotra Create MS.ddl", "Fennotra Create Views.ddl", "Fennotra Dados Iniciais MS.txt", "Tipo Constante.sql", "j3.sql")
                + "fennotra> insert into fennotra.conexao (codProdutoBD,txtStringConexao) values (@codProdutoBD,@txtStringConexao)\n    1\n    " + conexao + "\n";
            FormDriver.Run("1", form =>
            {
                Assert.Equal(new[] { "Operação concluída com êxito! \nAtive o FENNOTRA com login = 1 e password = 0000" },
                    form.Install("localhost", "fennotra_db", Admin, Senha));
                // Ini code 11 pairs with the 1 inserted into conexao.
                Assert.Equal(new[] { "11", conexao }, File.ReadAllLines(FormDriver.Ini));
                Assert.Contains("ALTER ROLE [db_owner] ADD MEMBER [fennotra] ; ", form.Log);
                Assert.Equal(install, Received());
            });
            File.Delete(FormDriver.Ini);
            FormDriver.Run("1", form =>
            {
                // A new instance on SQL Server reports success without the trailing space or the
                // activation hint, and writes no ini.
                Assert.Equal(new[] { "Operação concluída com êxito!" }, form.Install("localhost", "fennotra_db", Admin, Senha, novaInstancia: true));
                Assert.False(File.Exists(FormDriver.Ini));
            });
            // The second run appends only the admin statements again.
            Assert.Equal(install + admin, Received());
        }

        [Fact]
        public void OracleTestConnectionAcceptsTheAdminAndShowsTheRefusal()
        {
            FormDriver.Run("1", form =>
            {
                form.Produto = 1;
                Assert.Equal(new[] { "Operação concluída com êxito! " }, form.TestConnection("localhost", "ORCL", Admin, Senha));
                Assert.Equal(new[] { "ORA-01017: invalid username/password; logon denied" }, form.TestConnection("localhost", "ORCL", Admin, "errada"));
            });
        }

        [Fact]
        public void OracleInstallRunsTheScriptsAsTheApplicationUser()
        {
            // The Oracle admin part is the session script, then the user creation and its grants,
            // all under the admin login.
            string admin = Scripts(Admin, "Fennotra Alterar sessao Ora.txt")
                + Admin + "> CREATE user fennotra identified by fennotra\n"
                + Admin + "> Grant connect, create session, unlimited tablespace, create table, create view, create any sequence to fennotra\n";
            string dataSource = "Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=localhost)(PORT=1521))(CONNECT_DATA=(SERVICE_NAME=ORCL))); ";
            // The Oracle insert binds :codProdutoBD and :txtStringConexao by position, with the
            // values 2 and the bare descriptor string.
            string install = admin
                + Scripts("fennotra", "Fennotra Create Ora.ddl", "Fennotra Create Temp Table Ora.ddl", "Fennotra Create Views Ora.ddl",
                    "Fennotra Dados Iniciais Ora.txt", "Tipo Constante.sql", "j3.sql")
                + "fennotra> insert into fennotra.conexao (codProdutoBD,txtStringConexao) values (:codProdutoBD,:txtStringConexao)\n    2\n    " + dataSource + "\n";
            FormDriver.Run("1", form =>
            {
                form.Produto = 1;
                Assert.Equal(new[] { "Operação concluída com êxito! \nAtive o FENNOTRA com login = 1 e password = 0000" },
                    form.Install("localhost", "ORCL", Admin, Senha));
                // Ini code 12, with the fennotra credentials appended to the descriptor string.
                Assert.Equal(new[] { "12", dataSource + "user id=fennotra; password=fennotra; " }, File.ReadAllLines(FormDriver.Ini));
                Assert.Equal(install, Received());
            });
            File.Delete(FormDriver.Ini);
            FormDriver.Run("1", form =>
            {
                form.Produto = 1;
                Assert.Equal(new[] { "Operação concluída com êxito! " }, form.Install("localhost", "ORCL", Admin, Senha, novaInstancia: true));
                Assert.False(File.Exists(FormDriver.Ini));
            });
            // For a new instance, Oracle also reruns the temp-table script as the admin login,
            // after the admin statements.
            Assert.Equal(install + admin + Scripts(Admin, "Fennotra Create Temp Table Ora.ddl"), Received());
        }
    }
}
