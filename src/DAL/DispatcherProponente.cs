/*
 * Persists a proponent and their phones through stored procedures, and reads them back into a
 * Cliente object. Inclusion inserts the proponent first, reads the new proponent code back out of
 * the parameter array, then inserts each phone under that code. Lookup fetches the proponent row
 * by code and, only when one exists, fetches its phones; PreencherDataSetProponente turns both
 * result sets into a single Cliente.
 */
using IXTEREN.Cartao.DML;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherProponente : DispatcherBaseJD, IDispatcherProponente
    {
        private const string PROC_PROPONENTE_INCLUIR = "IXTEREN_SP_PROPONENTE_INCLUIR";
        private const string PROC_PROPONENTE_TELEFONE_INCLUIR = "IXTEREN_SP_PROPONENTE_TELEFONEINCLUIR";
        private const string PROC_PROPONENTE_TELEFONE_EXCLUIR = "IXTEREN_SP_PROPONENTE_TELEFONEEXCLUIR";
        private const string PROC_PROPONENTE_TELEFONE_CONSULTAR_CODIGO = "IXTEREN_SP_PROPONENTE_TELEFONECONSULTA_CODIGO";
        private const string PROC_PROPONENTE_CONSULTAR_CODIGO = "IXTEREN_SP_PROPONENTECONSULTA_CODIGO";

        public int IncluirProponente(Cliente pCli)
        {
            // Starts at 0 and fills the last slot of the parameter array; after the call the
            // procedure's generated code is read back from that same slot.
            int codigoProponente = 0;

            #region Parâmetros da procedure
            object[] paramCliente = new object[]
            {
                pCli.CodigoCliente
                , pCli.DadosCliente.NomeCliente
                , pCli.DadosCliente.CPF
                , pCli.DadosCliente.DataNascimento
                , pCli.DadosCliente.DadosEmpresa.NumeroBeneficio
                , pCli.DadosCliente.Email
                , pCli.DadosCliente.DadosCadastro.UsuarioInclusao
                , codigoProponente
            };
            #endregion

            #region Inclusão da tabela PROPONENTE
            // The procedure receives the array by reference, so values it writes back land in
            // paramCliente itself.
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPONENTE_INCLUIR, ref paramCliente);
            // The code is taken from the last position, so codigoProponente must stay the final
            // element of the array above or the wrong value would be read.
            codigoProponente = Convert.ToInt32(paramCliente[paramCliente.Length - 1]);
            #endregion

            #region Inclusão da tabela PROPONENTE_TELEFONE
            // Runs only after the proponent insert, because every phone row needs the generated
            // code. An empty phone list inserts no phones. The variable paramCliente is reused and
            // replaced on each pass.
            foreach (Telefone tel in pCli.DadosCliente.Telefones)
            {
                paramCliente = new object[]
                {
                    codigoProponente
                    , IXTEREN.Padrao.DML.Tipos.ConverterTipoTelefone(tel.TipoTelefone) 
                    , tel.DDD
                    , tel.NumeroTelefone
                    , IXTEREN.Padrao.DML.Tipos.ConverterTipoOperadora(tel.Operadora)
                };

                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPONENTE_TELEFONE_INCLUIR, ref paramCliente);
            }
            #endregion

            return codigoProponente;
        }

        /// <summary>
        /// Returns null when no proponent row matches the code, and the phone query is made only
        /// when a row is found.
        /// </summary>
        public Cliente ConsultarProponente_Codigo(Int32 pCodigoProponente)
        {
            Cliente dsCliente = null;

            #region Parâmetros da procedure
            object[] param = new object[] { pCodigoProponente };
            #endregion

            #region consulta Cliente
            DataSet dsCli = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPONENTE_CONSULTAR_CODIGO, ref param);
            #endregion

            if (dsCli.Tables[0].Rows.Count > 0)
            {
                #region consulta telefone
                param = new object[] { pCodigoProponente };
                DataSet dsFone = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPONENTE_TELEFONE_CONSULTAR_CODIGO, ref param);
                #endregion

                // Only the first returned row is mapped; any extra rows are ignored.
                dsCliente = PreencherDataSetProponente(dsCli.Tables[0].Rows[0], dsFone);
            }
            return dsCliente;
        }

        /// <summary>
        /// Builds a new Cliente from the proponent row and adds one Telefone per phone row.
        /// Convert.ToString turns a DBNull column into an empty string, while the Int32 and
        /// DateTime conversions throw on DBNull.
        /// </summary>
        private Cliente PreencherDataSetProponente(DataRow pDrCli, DataSet pDsFone)
        {
            Cliente pCliente = new Cliente();

            pCliente.CodigoProponente = Convert.ToInt32(pDrCli["PCCODPROP"]);
            pCliente.CodigoCliente = Convert.ToInt32(pDrCli["PCCODCLI"]);
            pCliente.DadosCliente.NomeCliente = Convert.ToString(pDrCli["PCNOMECLI"]);
            // Person type is always set to physical person; it is not read from the row.
            pCliente.DadosCliente.TipoPessoa = Padrao.DML.Tipos.TipoPessoa.tpFisica;
            pCliente.DadosCliente.CPF = Convert.ToString(pDrCli["PCCPF"]);
            pCliente.DadosCliente.DataNascimento = Convert.ToDateTime(pDrCli["PCDTNASC"]);
            pCliente.DadosCliente.DadosEmpresa.NumeroBeneficio = Convert.ToString(pDrCli["PCNRBENEF"]);
            pCliente.DadosCliente.Email = Convert.ToString(pDrCli["PCEMAIL"]);
            pCliente.DadosCliente.DadosCadastro.DataDeCadastro = Convert.ToDateTime(pDrCli["PCDTCAD"]);
            pCliente.DadosCliente.DadosCadastro.UsuarioInclusao = Convert.ToString(pDrCli["PCUSUCAD"]);

            // A null phone set, one with no tables, or one with no rows leaves the phone list as
            // it was when Cliente was created.
            if (pDsFone != null && pDsFone.Tables.Count > 0 && pDsFone.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow drFone in pDsFone.Tables[0].Rows)
                {
                    Telefone pTelefone = new Telefone();
                    pTelefone.TipoTelefone = Padrao.DML.Tipos.ConverterTipoTelefone(Convert.ToInt32(drFone["PTTPTEL"]));
                    pTelefone.DDD = Convert.ToString(drFone["PTDDD"]);
                    pTelefone.NumeroTelefone = Convert.ToString(drFone["PTFONE"]);
                    pTelefone.Operadora = Padrao.DML.Tipos.ConverterTipoOperadora(Convert.ToInt32(drFone["PTOPERADORA"]));

                    pCliente.DadosCliente.Telefones.Add(pTelefone);
                }
            }

            return pCliente;
        }
    }
}
