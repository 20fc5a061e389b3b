/*
 * Runs the form's PostgreSQL path against a live server, with fennotra as a schema in the postgres
 * database, and verifies the result through catalog queries made as postgres. Each test starts
 * with the schema, the role and the ini file removed.
 */
using System.IO;
using System.Windows.Forms;
using Npgsql;
using Xunit;

namespace DBConfig.Tests
{
    /// <summary>Against the real PostgreSQL server that ./test starts, in its database postgres.</summary>
    public class PostgresTests
    {
        private static readonly string Senha = FormDriver.Setting("PG_ADMIN_PASSWORD");

        public PostgresTests()
        {
            // Drops what an install made, so that the tests can run again.
            NpgsqlConnection.ClearAllPools();
            // The schema is dropped first because PostgreSQL refuses to drop a role that still
            // owns objects, and the install makes fennotra the schema's owner.
            Admin("DROP SCHEMA IF EXISTS fennotra CASCADE", "DROP ROLE IF EXISTS fennotra");
            File.Delete(FormDriver.Ini);
        }

        private static object Admin(params string[] statements)
        {
            // Pooling is off, so the admin connections are not held in a pool between calls.
            return FormDriver.Sql(new NpgsqlConnection("Host=localhost; Database=postgres; Pooling=false; user id=postgres; password=" + Senha), statements);
        }

        [Fact]
        public void TestConnectionAcceptsTheAdminAndShowsTheRefusal()
        {
            FormDriver.Run("1", form =>
            {
                form.Produto = 3;
                // Here the service field carries the database name, postgres.
                Assert.Equal(new[] { "Operação concluída com êxito! " }, form.TestConnection("localhost", "postgres", "postgres", Senha));
                Assert.Contains("password authentication failed", Assert.Single(form.TestConnection("localhost", "postgres", "postgres", "errada")));
            });
        }

        [Fact]
        public void InstallCreatesTheSchemaAndWritesLogAndIni()
        {
            FormDriver.Run("1", form =>
            {
                form.Produto = 3;
                Assert.Equal(new[] { "Operação concluída com êxito! \nAtive o FENNOTRA com login = 1 e password = 0000" },
                    form.Install("localhost", "postgres", "postgres", Senha));
                // Ini code 14 is ten more than the 4 stored in conexao, and only the ini string
                // carries the fennotra credentials.
                Assert.Equal(new[] { "14", "Host=localhost; Port=5432; Database=postgres; Pooling=true; user id=fennotra; password=fennotra; " },
                    File.ReadAllLines(FormDriver.Ini));
                Assert.Contains("GRANT ALL ON schema fennotra TO fennotra;", form.Log);
            });
            Assert.Equal("4 Host=localhost; Port=5432; Database=postgres; Pooling=true; ",
                Admin("select codProdutoBD || ' ' || txtStringConexao from fennotra.conexao"));
            Assert.Equal("0000", Admin("select txtSenha from fennotra.usuario where codLogin = 1"));
            // The table owner fennotra shows that the scripts ran as the application role, not as
            // postgres.
            Assert.Equal("fennotra", Admin("select tableowner from pg_tables where tablename = 'tipoconstante'"));
        }

        [Fact]
        public void NewInstanceCreatesRoleAndSchemaOnly()
        {
            FormDriver.Run("1", form =>
            {
                form.Produto = 3;
                Assert.Equal(new[] { "Operação concluída com êxito! " }, form.Install("localhost", "postgres", "postgres", Senha, novaInstancia: true));
                Assert.False(File.Exists(FormDriver.Ini));
            });
            // Casting nspowner through regrole yields the name of the owning role.
            Assert.Equal("fennotra", Admin("select nspowner::regrole::text from pg_namespace where nspname = 'fennotra'"));
            Assert.Equal(0L, Admin("select count(*) from pg_tables where schemaname = 'fennotra'"));
        }

        [Fact]
        public void InstallWithoutDatabaseNameWarnsAndTouchesNothing()
        {
            FormDriver.Run("1", form =>
            {
                form.Produto = 3;
                // A database name of only spaces is refused before anything runs: there is no log,
                // pastaSaida stays unset, and no role is created on the server.
                Assert.Equal(new[] { "Banco de Dados não Informado!" }, form.Install("localhost", " ", "postgres", Senha));
                Assert.Equal("", form.Form.pastaSaida);
                Assert.Empty(form.Get<ListBox>("lstLog").Items);
            });
            Assert.Equal(0L, Admin("select count(*) from pg_roles where rolname = 'fennotra'"));
        }
    }
}
