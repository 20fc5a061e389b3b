/*
 * Drives the setup form through FormDriver.Run, which hands each callback a wrapper for one form
 * opened with the given tag. The tests check control captions, product defaults, generated
 * connection strings and the warnings that stop testing and installing. Indexing the wrapper reads
 * or writes a control's text by name, Produto picks the database product, and Click returns the
 * messages a button produced.
 */
using System.Windows.Forms;
using Xunit;

namespace DBConfig.Tests
{
    public class FormTests
    {
        [Fact]
        public void OpensInPortugueseWithTag1AndInEnglishOtherwise()
        {
            // Tag "1" gives Portuguese captions; tag "3" gives English ones, including the hint
            // placed in the empty connection-string box.
            FormDriver.Run("1", form =>
            {
                Assert.Equal("Instalar BD", form["btnGerarBD"]);
                Assert.Equal("Serviço / Banco Dados:", form["labServico"]);
            });
            FormDriver.Run("3", form =>
            {
                Assert.Equal("Install BD", form["btnGerarBD"]);
                Assert.Equal("Data Base / Service", form["labServico"]);
                Assert.Equal("Do not include login and password", form["txtStringConexao"]);
            });
        }

        [Fact]
        public void ChoosingAProductFillsItsPortAndService()
        {
            FormDriver.Run("1", form =>
            {
                // Picking a product rewrites port and service: Oracle (1) gets 1521 and ORCL,
                // while PostgreSQL (3) gets 5432, an empty service and a relabelled service
                // caption.
                form.Produto = 1;
                Assert.Equal("1521", form["txtPorta"]);
                Assert.Equal("ORCL", form["txtServico"]);
                form.Produto = 3;
                Assert.Equal("5432", form["txtPorta"]);
                Assert.Equal("", form["txtServico"]);
                Assert.Equal("Banco de Dados:", form["labServico"]);
            });
        }

        [Fact]
        public void GeneratesEachProductsConnectionString()
        {
            FormDriver.Run("1", form =>
            {
                form["txtServidor"] = "srv";
                // Indexed by product: 0 builds a Data Source/Initial Catalog string, 1 an Oracle
                // descriptor with port 1521, 2 only the server, and 3 host, port 5432, database
                // and pooling. None of them carries a login or password.
                string[] expected =
                {
                    "Data Source=srv; Initial Catalog=db; ",
                    "Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=srv)(PORT=1521))(CONNECT_DATA=(SERVICE_NAME=db))); ",
                    "Server=srv; ",
                    "Host=srv; Port=5432; Database=db; Pooling=true; ",
                };
                for (int produto = 0; produto < expected.Length; produto++)
                {
                    form.Produto = produto;
                    // This is set after Produto, because choosing a product overwrites the service
                    // box.
                    form["txtServico"] = "db";
                    form.Click("btnGerarString");
                    Assert.Equal(expected[produto], form["txtStringConexao"]);
                }
            });
        }

        [Fact]
        public void TestAndInstallWithoutConnectionStringOnlyWarn()
        {
            FormDriver.Run("1", form =>
            {
                // A value of only spaces counts as no connection string; the warning must stop
                // both buttons before any log line is written or pastaSaida is set.
                form["txtStringConexao"] = " ";
                Assert.Equal(new[] { "Defina o string de conexão!" }, form.Click("btnConexao"));
                Assert.Equal(new[] { "Defina o string de conexão!" }, form.Click("btnGerarBD"));
                Assert.Empty(form.Get<ListBox>("lstLog").Items);
                Assert.Equal("", form.Form.pastaSaida);
            });
            FormDriver.Run("3", form =>
            {
                form["txtStringConexao"] = "";
                Assert.Equal(new[] { "Define connection string!" }, form.Click("btnGerarBD"));
            });
        }

        [Fact]
        public void InstallAsksForTheApplicationPasswordAndHidesIt()
        {
            FormDriver.Run("1", form =>
            {
                // The application password box starts empty and masked; a blank value blocks
                // installation with its own warning and leaves the log and pastaSaida untouched.
                Assert.Equal("", form["txtSenhaFennotra"]);
                Assert.Equal('*', form.Get<TextBox>("txtSenhaFennotra").PasswordChar);
                form["txtSenhaFennotra"] = " ";
                Assert.Equal(new[] { "Defina a senha FENNOTRA!" }, form.Click("btnGerarBD"));
                Assert.Empty(form.Get<ListBox>("lstLog").Items);
                Assert.Equal("", form.Form.pastaSaida);
            });
        }

        [Fact]
        public void ManualAndLicenceFindTheirPdfInTheWorkingDirectory()
        {
            // Under Mono, Process.Start of a document ends in the code's own catch: "Access denied"
            // when the file is there, "Cannot find the specified file" when it is not.
            foreach (string tag in new[] { "1", "3" })
                FormDriver.Run(tag, form =>
                {
                    Assert.Equal(new[] { "Access denied" }, form.Click("btnManual"));
                    Assert.Equal(new[] { "Access denied" }, form.Click("btnEULA"));
                });
        }
    }
}
