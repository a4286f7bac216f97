/*
 * Stored-procedure access for commercial managers: list pages, a total count, a single lookup,
 * insert, update, and a raw DataSet for CSV export through IExtrairDadosCSV. Rows map the columns
 * GCCODGER, GCCPF and GCNOMEGER into DML.GerenteComercial. The paginated procedure returns rows
 * when its flag is "N" and writes a total into the last parameter when it is "S"; the insert also
 * returns its code through the last parameter.
 */
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Interfaces;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL.Dispatchers.GerenteComercial
{
    public class DispatcherGerenteComercial : DispatcherBaseJD, IExtrairDadosCSV
    {
        private const string PROC_GERENTE_COMERCIAL_ALTERAR = "IXTEREN_SP_GERENTE_COMERCIAL_ALTERAR_V1";
        private const string PROC_GERENTE_COMERCIAL_CONSULTA = "IXTEREN_SP_GERENTE_COMERCIAL_CONSULTA_V1";
        private const string PROC_GERENTE_COMERCIAL_DATASET_CSV = "IXTEREN_SP_GERENTE_COMERCIAL_DATASET_CSV_V1";
        private const string PROC_GERENTE_COMERCIAL_INCLUIR = "IXTEREN_SP_GERENTE_COMERCIAL_INCLUIR_V1";
        private const string PROC_GERENTE_COMERCIAL_LISTA_PAGINADA = "IXTEREN_SP_GERENTE_COMERCIAL_LISTA_PAGINADA_V1";

        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            object[] parametros = new object[] { pLoginUsuario };
            // The DataSet comes back exactly as the procedure produces it, with only the login
            // passed in.
            return AcessoTabelasIXTEREN.ObterRegistros(PROC_GERENTE_COMERCIAL_DATASET_CSV, ref parametros);
        }

        public GerentesComerciais GerenteComercial_ListaPaginada(string pLoginusuario, int pStartRow, int pMaxRows)
        {
            GerentesComerciais gerentes = new GerentesComerciais();
            // Parameters go in this order: login, flag, start row, max rows, output slot; only the
            // rows are used here.
            object[] parametros = new object[] { pLoginusuario, "N", pStartRow, pMaxRows, 0 };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_GERENTE_COMERCIAL_LISTA_PAGINADA, ref parametros);

            // No rows gives an empty GerentesComerciais, never null.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    DML.GerenteComercial gerente = new DML.GerenteComercial();
                    // Convert.ToInt32 throws on DBNull, so GCCODGER must hold a value; a NULL CPF
                    // or name becomes an empty string.
                    gerente.CodigoGerenteComercial = Convert.ToInt32(row["GCCODGER"]);
                    gerente.CPFGerenteComercial = Convert.ToString(row["GCCPF"]);
                    gerente.NomeGerenteComercial = Convert.ToString(row["GCNOMEGER"]);
                    gerentes.Add(gerente);
                }
            }

            return gerentes;
        }

        public int GerenteComercial_QtdListaPaginada(string pLoginusuario)
        {
            object[] parametros = new object[] { pLoginusuario, "S", 0, 0, 0 };
            // Counting goes through ObterRegistros but ignores the DataSet; the result is what the
            // data layer writes into the last slot.
            AcessoTabelasIXTEREN.ObterRegistros(PROC_GERENTE_COMERCIAL_LISTA_PAGINADA, ref parametros);
            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        public void AlterarGerenteComercial(DML.GerenteComercial pGerenteComercial)
        {
            // Code comes first, then name and CPF; the insert below sends name before CPF and no
            // code.
            object[] parametros = new object[] { pGerenteComercial.CodigoGerenteComercial, pGerenteComercial.NomeGerenteComercial, pGerenteComercial.CPFGerenteComercial };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_GERENTE_COMERCIAL_ALTERAR, ref parametros);
        }

        public int IncluirGerenteComercial(DML.GerenteComercial pGerenteComercial)
        {
            // The trailing 0 is replaced by the procedure's output, which becomes the return
            // value.
            object[] parametros = new object[] { pGerenteComercial.NomeGerenteComercial, pGerenteComercial.CPFGerenteComercial, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_GERENTE_COMERCIAL_INCLUIR, ref parametros);
            return Convert.ToInt32(parametros[parametros.Length - 1]);
        }

        public DML.GerenteComercial ConsultarGerenteComercial(int pCodigoGerenteComercial)
        {
            object[] parametros = new object[] { pCodigoGerenteComercial };
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_GERENTE_COMERCIAL_CONSULTA, ref parametros);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                DML.GerenteComercial gerente = new DML.GerenteComercial();
                gerente.CodigoGerenteComercial = Convert.ToInt32(row["GCCODGER"]);
                gerente.CPFGerenteComercial = Convert.ToString(row["GCCPF"]);
                gerente.NomeGerenteComercial = Convert.ToString(row["GCNOMEGER"]);
                return gerente;
            }

            // A code with no matching row gives null rather than an empty object.
            return null;
        }
    }
}
