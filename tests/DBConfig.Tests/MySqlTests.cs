/*
 * Runs the form's MySQL path against a live server, then checks with its own SQL what the install
 * left behind. The constructor removes the fennotra database, the user and the ini file before
 * each test, so every test starts from a server without them.
 */
using System.IO;
using MySql.Data.MySqlClient;
using Xunit;

namespace DBConfig.Tests
{
    /// <summary>Against the real MariaDB server that ./test starts.</summary>
    public class MySqlTests
    {
        private static readonly string Senha = FormDriver.Setting("MYSQL_ADMIN_PASSWORD");

        public MySqlTests()
        {
            // Drops what an install made, so that the tests can run again.
            MySqlConnection.ClearAllPools();
            // Pools are cleared first so that no pooled connection of the fennotra login, opened
            // by an earlier install test, is kept while its user is dropped.
            Admin("DROP DATABASE IF EXISTS fennotra", "DROP USER IF EXISTS 'fennotra'@'%'");
            File.Delete(FormDriver.Ini);
        }

        private static object Admin(params string[] statements)
        {
            // Runs the statements as root with no database chosen; the tests compare its result as
            // one scalar, such as a count or a column value.
            return FormDriver.Sql(new MySqlConnection("Server=localhost; Uid=root; Pwd=" + Senha), statements);
        }

        [Fact]
        public void TestConnectionAcceptsTheAdminAndShowsTheRefusal()
        {
            FormDriver.Run("1", form =>
            {
                form.Produto = 2;
                // MySQL takes no service, so it is passed empty; a wrong password yields one
                // message carrying the server's refusal.
                Assert.Equal(new[] { "Operação concluída com êxito! " }, form.TestConnection("localhost", "", "root", Senha));
                Assert.Contains("Access denied for user 'root'", Assert.Single(form.TestConnection("localhost", "", "root", "errada")));
            });
        }

        [Fact]
        public void InstallCreatesTheDatabaseAndWritesLogAndIni()
        {
            FormDriver.Run("1", form =>
            {
                form.Produto = 2;
                Assert.Equal(new[] { "Operação concluída com êxito! \nAtive o FENNOTRA DB Explorer com login = 1 e password = 0000" },
                    form.Install("localhost", "", "root", Senha));
                // The ini holds the product code and the string for the fennotra login; its code
                // 13 is ten more than the 3 stored in conexao below.
                Assert.Equal(new[] { "13", "Server=localhost;  Database=fennotra; Uid=fennotra; Pwd=fennotra; " }, File.ReadAllLines(FormDriver.Ini));
                Assert.Contains("GRANT ALL PRIVILEGES ON fennotra.* TO 'fennotra'@'%'; ", form.Log);
            });
            Assert.Equal("3 Server=localhost; ", FormDriver.Sql(new MySqlConnection("Server=localhost; Uid=fennotra; Pwd=fennotra"),
                "select concat(codProdutoBD, ' ', txtStringConexao) from fennotra.conexao"));
            Assert.Equal("0000", Admin("select txtSenha from fennotra.usuario where codLogin = 1"));
            Assert.Equal(2L, Admin("select count(*) from fennotra.tipoconstante"));
        }

        [Fact]
        public void NewInstanceCreatesLoginAndDatabaseOnly()
        {
            FormDriver.Run("1", form =>
            {
                form.Produto = 2;
                // A new instance only makes the database and the login: no tables, no ini, and no
                // activation hint in the message.
                Assert.Equal(new[] { "Operação concluída com êxito! " }, form.Install("localhost", "", "root", Senha, novaInstancia: true));
                Assert.False(File.Exists(FormDriver.Ini));
            });
            Assert.Equal(0L, Admin("select count(*) from information_schema.tables where table_schema = 'fennotra'"));
            Assert.Equal(1L, Admin("select count(*) from information_schema.schemata where schema_name = 'fennotra'"));
            Assert.Equal(1L, Admin("select count(*) from mysql.user where user = 'fennotra'"));
        }
    }
}
