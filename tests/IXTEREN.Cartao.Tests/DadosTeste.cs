using System.Data;
using System.Globalization;
using IXTEREN.Dados;

// The data folder is a process-wide setting, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IXTEREN.Cartao.Tests
{
    /// <summary>
    /// A data folder of the test's own: points the setting IXTEREN_DADOS at it, writes the result
    /// sets of procedures and reads the journal of commands.
    /// </summary>
    public sealed class DadosTeste : IDisposable
    {
        private const string SAIDA = "SAIDA";

        public string Pasta { get; }

        public DadosTeste()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Pasta = Path.Combine(Path.GetTempPath(), "ixteren-testes", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Pasta, "BPOCARTAO"));
            Environment.SetEnvironmentVariable(FactoryDados.VARIAVEL_PASTA_DADOS, Pasta);
        }

        /// <summary>
        /// Writes P.xml of a database: one table a result set, each given as column names and rows;
        /// a table made by Saida holds the output values.
        /// </summary>
        public void Procedure(string pProcedure, params DataTable[] pTabelas)
        {
            Procedure("BPOCARTAO", pProcedure, pTabelas);
        }

        public void Procedure(string pBase, string pProcedure, params DataTable[] pTabelas)
        {
            var ds = new DataSet("Dados");
            foreach (DataTable tabela in pTabelas)
            {
                tabela.TableName = tabela.TableName == SAIDA ? SAIDA : "Tabela" + ds.Tables.Count;
                ds.Tables.Add(tabela);
            }
            Directory.CreateDirectory(Path.Combine(Pasta, pBase));
            ds.WriteXml(Path.Combine(Pasta, pBase, pProcedure + ".xml"), XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// The procedure's output values, in the order of its last parameters.
        /// </summary>
        public static DataTable Saida(params object[] pValores)
        {
            DataTable tabela = Tabela(pValores.Select((v, i) => SAIDA + i).ToArray(), pValores);
            tabela.TableName = SAIDA;
            return tabela;
        }

        /// <summary>
        /// A table whose columns take the types of the first row's values.
        /// </summary>
        public static DataTable Tabela(string[] pColunas, params object[][] pLinhas)
        {
            var tabela = new DataTable();
            for (int i = 0; i < pColunas.Length; i++)
            {
                Type tipo = pLinhas.Length > 0 && pLinhas[0][i] != null ? pLinhas[0][i].GetType() : typeof(string);
                tabela.Columns.Add(pColunas[i], tipo);
            }
            foreach (object[] linha in pLinhas)
            {
                tabela.Rows.Add(linha.Select(v => v ?? DBNull.Value).ToArray());
            }
            return tabela;
        }

        /// <summary>
        /// The journal lines of a database's commands.
        /// </summary>
        public string[] Journal(string pBase = "BPOCARTAO")
        {
            string arquivo = Path.Combine(Pasta, pBase, "journal.txt");
            return File.Exists(arquivo) ? File.ReadAllLines(arquivo) : new string[0];
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(FactoryDados.VARIAVEL_PASTA_DADOS, null);
            try { Directory.Delete(Pasta, true); } catch (IOException) { }
        }
    }
}
