// Stand-in for the BPOCARTAO SQL Server database and its stored procedures, which can't be had.
// A query of procedure P answers with the DataSet written in P.xml; a command is appended to
// journal.txt (inside a TransactionScope, only once it completes); a query or a command takes its
// output values from the first row of P.xml's table SAIDA, else of its first table; raw SQL is
// handed on to SQLite over <key>.db. Every answer comes from the data folder, never from code.
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Transactions;

namespace IXTEREN.Dados
{
    internal class DALDadosArquivo : IDALDados
    {
        private const string ARQUIVO_JOURNAL = "journal.txt";
        private const string TABELA_SAIDA = "SAIDA";

        private readonly string pasta;
        private List<string> linhasPendentes;

        public DALDadosArquivo(string pPasta)
        {
            pasta = pPasta;
        }

        #region Transação

        public void BeginTrans()
        {
            linhasPendentes = new List<string>();
        }

        public void Commit()
        {
            List<string> linhas = linhasPendentes;
            linhasPendentes = null;
            if (linhas != null && linhas.Count > 0)
            {
                GravarJournal(linhas);
            }
        }

        public void Rollback()
        {
            linhasPendentes = null;
        }

        /// <summary>
        /// Commits or drops the held lines when the ambient transaction ends.
        /// </summary>
        private class Alistamento : IEnlistmentNotification
        {
            private readonly DALDadosArquivo dados;

            public Alistamento(DALDadosArquivo pDados)
            {
                dados = pDados;
            }

            public void Prepare(PreparingEnlistment pEnlistment)
            {
                pEnlistment.Prepared();
            }

            public void Commit(Enlistment pEnlistment)
            {
                dados.Commit();
                pEnlistment.Done();
            }

            public void Rollback(Enlistment pEnlistment)
            {
                dados.Rollback();
                pEnlistment.Done();
            }

            public void InDoubt(Enlistment pEnlistment)
            {
                dados.Rollback();
                pEnlistment.Done();
            }
        }

        #endregion

        #region Comandos

        public int ExecuteCmd(string pRequisicao, ref object[] pParametros)
        {
            Executar(pRequisicao, pParametros);
            return 0;
        }

        public void ExecuteCmdSemValidacao(string pRequisicao, string[] pNomes, ref object[] pValores, DbType[] pTipos, ParameterDirection[] pDirecoes)
        {
            Executar(pRequisicao, pValores);
        }

        private void Executar(string pRequisicao, object[] pParametros)
        {
            RegistrarComando(pRequisicao, pParametros);
            PreencherSaidas(LerArquivo(pRequisicao), pParametros);
        }

        /// <summary>
        /// One journal line a command: the procedure and its parameter values, held back while a
        /// transaction is open.
        /// </summary>
        private void RegistrarComando(string pRequisicao, object[] pParametros)
        {
            string linha = string.Join("|", new[] { pRequisicao }.Concat((pParametros ?? new object[0]).Select(FormatarValor)));
            if (linhasPendentes == null && Transaction.Current != null)
            {
                // Inside an ambient transaction (TransactionScope) the lines wait for its outcome.
                BeginTrans();
                Transaction.Current.EnlistVolatile(new Alistamento(this), EnlistmentOptions.None);
            }
            if (linhasPendentes != null)
            {
                linhasPendentes.Add(linha);
                return;
            }
            GravarJournal(new[] { linha });
        }

        private void GravarJournal(IEnumerable<string> pLinhas)
        {
            Directory.CreateDirectory(pasta);
            File.AppendAllLines(Path.Combine(pasta, ARQUIVO_JOURNAL), pLinhas);
        }

        /// <summary>
        /// The values of the first row of P.xml's table SAIDA (else of its first table), in column
        /// order, go into the last elements of the parameter array: the procedure's output
        /// parameters. The table SAIDA is then no result set.
        /// </summary>
        private static void PreencherSaidas(DataSet ds, object[] pParametros)
        {
            if (ds == null || ds.Tables.Count == 0)
            {
                return;
            }
            DataTable saida = ds.Tables[TABELA_SAIDA];
            if (saida != null)
            {
                ds.Tables.Remove(saida);
            }
            else
            {
                saida = ds.Tables[0];
            }
            if (pParametros == null || saida.Rows.Count == 0)
            {
                return;
            }
            DataRow linha = saida.Rows[0];
            int colunas = Math.Min(saida.Columns.Count, pParametros.Length);
            int inicio = pParametros.Length - colunas;
            for (int i = 0; i < colunas; i++)
            {
                pParametros[inicio + i] = linha[i];
            }
        }

        private static string FormatarValor(object pValor)
        {
            if (pValor == null || pValor is DBNull)
            {
                return "NULL";
            }
            if (pValor is DateTime data)
            {
                return data.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (pValor is Enum tipo)
            {
                // SQL Server receives an enum as its number.
                return tipo.ToString("D");
            }
            return Convert.ToString(pValor, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Consultas

        /// <summary>
        /// Like a command, a query takes its output values from P.xml (see PreencherSaidas).
        /// </summary>
        public DataSet GetDataSet(string pRequisicao, ref object[] pParametros)
        {
            return Consultar(pRequisicao, pParametros);
        }

        public DataSet GetDataSetSemValidacao(string pRequisicao, string[] pNomes, ref object[] pValores, DbType[] pTipos, ParameterDirection[] pDirecoes)
        {
            return Consultar(pRequisicao, pValores);
        }

        private DataSet Consultar(string pRequisicao, object[] pParametros)
        {
            DataSet ds = LerArquivo(pRequisicao);
            PreencherSaidas(ds, pParametros);
            return ds == null || ds.Tables.Count == 0 ? DataSetVazio() : ds;
        }

        /// <summary>
        /// Raw SQL under a connection key runs on SQLite over the file &lt;key&gt;.db of the data
        /// folder; each result set becomes one table.
        /// </summary>
        public DataSet GetDataSet(string pChave, string pSql)
        {
            Directory.CreateDirectory(pasta);
            var builder = new SqliteConnectionStringBuilder { DataSource = Path.Combine(pasta, pChave + ".db") };
            using (var conexao = new SqliteConnection(builder.ToString()))
            {
                conexao.Open();
                using (SqliteCommand comando = conexao.CreateCommand())
                {
                    comando.CommandText = pSql;
                    using (SqliteDataReader leitor = comando.ExecuteReader())
                    {
                        var ds = new DataSet();
                        while (!leitor.IsClosed)
                        {
                            var tabela = new DataTable("Table" + (ds.Tables.Count == 0 ? "" : ds.Tables.Count.ToString()));
                            tabela.Load(leitor);
                            ds.Tables.Add(tabela);
                        }
                        return ds;
                    }
                }
            }
        }

        private DataSet LerArquivo(string pRequisicao)
        {
            string arquivo = Path.Combine(pasta, pRequisicao + ".xml");
            if (!File.Exists(arquivo))
            {
                return null;
            }
            var ds = new DataSet();
            ds.ReadXml(arquivo);
            return ds;
        }

        private static DataSet DataSetVazio()
        {
            var ds = new DataSet();
            ds.Tables.Add(new DataTable());
            return ds;
        }

        #endregion
    }
}
