/*
 * Reads and writes proposal records, the GED document checklist and a bank registry through stored
 * procedures, each called with a positional object array in the procedure's parameter order. Query
 * methods take results from the first table and return null when it is empty, not an empty object.
 * Every bank query shares PreencherDataSetMaximaBanco for row mapping. The paged listing and its
 * count call the same procedure: "N" in the third slot returns rows, while "S" writes a total into
 * the last slot. GetDataSetToCSV hands back the raw dataset for CSV extraction.
 */
using System;
using System.Data;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.DML;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Util.DAL;
using IXTEREN.Util.DAL.Base;
using IXTEREN.Util.Tipos;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherTelreNix : DispatcherBaseJD, IExtrairDadosCSV, IDispatcherTelreNix
    {
        private const string PROC_MAXIMA_PROPOSTA_INCLUIR = "IXTEREN_SP_MAXIMA_PROPOSTA_INCLUIR_V1";
        private const string PROC_MAXIMA_PROPOSTA_CONSULTAR = "IXTEREN_SP_MAXIMA_PROPOSTA_CONSULTAR";
        private const string PROC_MAXIMA_GED_CONSULTAR = "IXTEREN_SP_MAXIMA_GED_CONSULTAR";
        private const string PROC_MAXIMA_BANCOS_CONSULTAR = "IXTEREN_SP_MAXIMA_BANCOS_CONSULTAR_V5";
        private const string PROC_MAXIMA_BANCOS_INCLUIR = "IXTEREN_SP_MAXIMA_BANCOS_INCLUIR_V6";
        private const string PROC_MAXIMA_BANCOS_ALTERAR = "IXTEREN_SP_MAXIMA_BANCOS_ALTERAR_V5";
        private const string PROC_MAXIMA_BANCOS_DATASET_CSV = "IXTEREN_SP_MAXIMA_BANCOS_DATASET_CSV_V2";
        private const string PROC_MAXIMA_BANCOS_ATIVOS = "IXTEREN_SP_MAXIMA_BANCOS_ATIVOS_V2";
        private const string PROC_MAXIMA_BANCOS_LISTA_PAGINADA = "IXTEREN_SP_MAXIMA_BANCOS_LISTA_PAG_V3";

        /// <summary>
        /// Inclui a proposta de cartão para consulta de situação
        /// </summary>
        public void IncluirPropostaTelreNix(int pNumeroProposta, string pNumeroPropostaMaxima, string pNumeroContratoMaxima, string pLoginUsuario, TiposCartao.TipoSituacaoProposta pSituacaoProposta)
        {
            // DateTime.Now is sent as the registration time, so the stored value is the server's
            // local clock at the moment of the call.
            var request = new object[]
                {
                    pNumeroProposta,
                    pNumeroPropostaMaxima,
                    pNumeroContratoMaxima,
                    pLoginUsuario,
                    pSituacaoProposta.ToDefaultValue(),
                    DateTime.Now
                };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_MAXIMA_PROPOSTA_INCLUIR, ref request);
        }

        /// <summary>
        /// Consulta os documentos que precisam ser guardados em GED do banco máxima.
        /// </summary>
        /// <returns>Retorna a consulta realizada</returns>
        public MaximaGEDLista ConsultarCheckListGEDMaxima(TiposCartao.TipoProposta pTipoProposta)
        {
            // The proposal type is sent as the value produced by
            // TiposCartao.ConverterTipoProposta. On the way back, the MGTPPROP column goes through
            // the opposite overload.
            var request = new object[]
                {
                    TiposCartao.ConverterTipoProposta(pTipoProposta)
                };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_MAXIMA_GED_CONSULTAR, ref request);
            MaximaGEDLista retorno = null;
            // When no rows return, the method yields null rather than an empty MaximaGEDLista, so
            // callers must check for null before iterating. Each row adds one MaximaGED.
            if (ds.Tables[0].Rows.Count > 0)
            {
                retorno = new MaximaGEDLista();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    retorno.Add(new MaximaGED()
                    {
                        TipoProposta = TiposCartao.ConverterTipoProposta(Convert.ToInt32(dr["MGTPPROP"])),
                        TipoDocumento = TiposCartao.ConverterTipoDocumento(Convert.ToInt32(dr["MGTIPODOC"])),
                        SequencialBanco = Convert.ToInt32(dr["MGSEQBANCO"])
                    });
                }
            }
            return retorno;
        }
        /// <summary>
        /// Consulta os dados da proposta no banco máxima
        /// </summary>
        public MaximaProposta ConsultarPropostaTelreNix(int pNumeroProposta)
        {
            var request = new object[]
            {
                    pNumeroProposta,
            };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_MAXIMA_PROPOSTA_CONSULTAR, ref request);
            MaximaProposta retorno = null;
            // Only the first row is mapped. The situation arrives as a string and is converted by
            // ConverterTipoSituacaoProposta, while the proposal type comes from the PRTPPROP
            // column of the same row.
            if (ds.Tables[0].Rows.Count > 0)
            {
                retorno = new MaximaProposta();
                retorno.NumeroProposta = Convert.ToInt32(ds.Tables[0].Rows[0]["MRNRPROP"]);
                retorno.NumeroPropostaMaxima = Convert.ToString(ds.Tables[0].Rows[0]["MRNRPROPMAX"]);
                retorno.NumeroContratoMaxima = Convert.ToString(ds.Tables[0].Rows[0]["MRNROPERMAX"]);
                retorno.DataCadastro = Convert.ToDateTime(ds.Tables[0].Rows[0]["MRDTCAD"]);
                retorno.LoginCadastro = Convert.ToString(ds.Tables[0].Rows[0]["MRUSUCAD"]);
                retorno.SituacaoProposta = TiposCartao.ConverterTipoSituacaoProposta(Convert.ToString(ds.Tables[0].Rows[0]["MRSITPROP"]));
                retorno.TipoProposta = TiposCartao.ConverterTipoProposta(Convert.ToInt32(ds.Tables[0].Rows[0]["PRTPPROP"]));
            }
            return retorno;
        }

        /// <summary>
        /// Consulta os dados do banco máxima
        /// </summary>
        public MaximaBanco ConsultaDadosBanco(string pNumeroBanco)
        {
            var request = new object[]
                {
                    pNumeroBanco
                };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_MAXIMA_BANCOS_CONSULTAR, ref request);
            MaximaBanco retorno = null;
            // Returns null for an unknown bank number. Otherwise the first row goes through the
            // shared mapper, so this result has the same shape as the list methods.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                retorno = PreencherDataSetMaximaBanco(dr);
            }
            return retorno;
        }

        /// <summary>
        /// Consulta os bancos da Máxima.
        /// </summary>
        public MaximaBancos ConsultarBancos_ListaPaginada(int pNumeroBanco, string pNomeBanco,
            int pStartRow, int pMaxRows)
        {
            MaximaBancos retorno = null;

            // Slot three is "N" here, so the procedure returns rows instead of a count. The final
            // 0 is the output slot that ConsultarBancos_QtdListaPaginada reads; this method
            // ignores it.
            var request = new object[]
                {
                    pNumeroBanco,
                    pNomeBanco,
                    "N",
                    pStartRow,
                    pMaxRows,
                    0
                };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_MAXIMA_BANCOS_LISTA_PAGINADA, ref request);
            // Unlike the single-record queries, this checks that a table exists before reading it.
            // A null result means no bank matched the filter on this page.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                retorno = new MaximaBancos();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    retorno.Add(PreencherDataSetMaximaBanco(dr));
                }
            }
            return retorno;
        }

        /// <summary>
        /// Contagem dos bancos da Máxima.
        /// </summary>
        public int ConsultarBancos_QtdListaPaginada(int pNumeroBanco, string pNomeBanco)
        {
            // Uses the same procedure and filters as the paged list, but with "S" and zero paging
            // values. This keeps the total consistent with the filtered rows the list would
            // return.
            var request = new object[]
                {
                    pNumeroBanco,
                    pNomeBanco,
                    "S",
                    0,
                    0,
                    0
                };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_MAXIMA_BANCOS_LISTA_PAGINADA, ref request);
            // The count is read from the sixth element after the by-ref call. For example, if the
            // procedure writes 42 into request[5], the method returns 42.
            return Convert.ToInt32(request[request.Length - 1]);
        }

        /// <summary>
        /// Cadastra um banco da Máxima.
        /// </summary>
        public void IncluirBanco(string pNumeroBanco, string pNomeBanco, string pCNPJ,
            Tipos.TipoConta pTipoConta, string pAgencia, string pAgenciaDV, string pConta, string pContaDV,
            string pCodigoOperacao, string pBancoDigital, string pPermiteTransfer, string pAtivo, string pPermitePagamentoOperacao)
        {
            // The thirteen values must follow the procedure's parameter order. The flag strings
            // are stored as given, and the mapper later treats only "S" as true, so "N" or any
            // other value reads back as false.
            var request = new object[]
                {
                    pNumeroBanco,
                    pNomeBanco,
                    pCNPJ,
                    Tipos.ConverterTipoConta(pTipoConta),
                    pAgencia,
                    pAgenciaDV,
                    pConta,
                    pContaDV,
                    pCodigoOperacao,
                    pBancoDigital,
                    pPermiteTransfer,
                    pAtivo,
                    pPermitePagamentoOperacao
                };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_MAXIMA_BANCOS_INCLUIR, ref request);
        }

        /// <summary>
        /// Altera um banco da Máxima.
        /// </summary>
        public void AlterarBanco(string pNumeroBanco, string pNomeBanco, string pCNPJ,
            Tipos.TipoConta pTipoConta, string pAgencia, string pAgenciaDV, string pConta, string pContaDV,
            string pCodigoOperacao, string pBancoDigital, string pPermiteTransfer, string pAtivo, string pPermitePagamentoOperacao)
        {
            // Builds exactly the same array as IncluirBanco; only the procedure differs. Any
            // parameter change must be applied to both methods in the same order.
            var request = new object[]
                {
                    pNumeroBanco,
                    pNomeBanco,
                    pCNPJ,
                    Tipos.ConverterTipoConta(pTipoConta),
                    pAgencia,
                    pAgenciaDV,
                    pConta,
                    pContaDV,
                    pCodigoOperacao,
                    pBancoDigital,
                    pPermiteTransfer,
                    pAtivo,
                    pPermitePagamentoOperacao
                };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_MAXIMA_BANCOS_ALTERAR, ref request);
        }

        /// <summary>
        /// Consulta os bancos ativos da Máxima.
        /// </summary>
        public MaximaBancos ConsultarBancosAtivos()
        {
            MaximaBancos retorno = null;

            // The active-banks procedure takes no parameters, so an empty array is passed.
            var request = new object[]
                {
                };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_MAXIMA_BANCOS_ATIVOS, ref request);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                retorno = new MaximaBancos();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    retorno.Add(PreencherDataSetMaximaBanco(dr));
                }
            }

            return retorno;
        }
        /// <summary>
        /// Preenche os dados do banco máxima a partir da linha consultada
        /// </summary>
        private MaximaBanco PreencherDataSetMaximaBanco(DataRow dr)
        {
            // Yes/no columns are turned into booleans by comparing with "S". For example, "S"
            // gives true, while "N" or an empty value gives false.
            return new MaximaBanco
            {
                NumeroBanco = Convert.ToString(dr["MBNRBCO"]),
                NomeBanco = Convert.ToString(dr["MBNOMEBCO"]),
                CNPJ = Convert.ToString(dr["MBCNPJ"]),
                BancoDigital = Convert.ToString(dr["MBDIGITAL"]) == "S",
                TipoConta = Tipos.ConverterTipoConta(Convert.ToInt32(dr["MBTPCONTA"])),
                Agencia = Convert.ToString(dr["MBAGENCIA"]),
                AgenciaDV = Convert.ToString(dr["MBAGENCIADV"]),
                Conta = Convert.ToString(dr["MBCONTA"]),
                ContaDV = Convert.ToString(dr["MBCONTADV"]),
                CodigoOperacao = Convert.ToString(dr["MBCODOPE"]),
                PermiteTransfer = Convert.ToString(dr["MBTRANSFER"]) == "S",
                Ativo = Convert.ToString(dr["MBATIVO"]) == "S",
                PermitePagamentoOperacao = dr.ExisteCampo("MBPAGOPERACAO") ? Convert.ToString(dr["MBPAGOPERACAO"]) == "S" : false
            };
        }

        /// <summary>
        /// Returns the procedure's dataset unchanged for CSV extraction; the user login is the only
        /// parameter.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            object[] request = new object[] { pLoginUsuario };
            return AcessoTabelasIXTEREN.ObterRegistros(PROC_MAXIMA_BANCOS_DATASET_CSV, ref request);
        }
    }
}
