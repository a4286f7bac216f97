/*
 * Reads and writes esteira models and their activities through stored procedures, turning result
 * rows into Esteira and AtividadeEsteira objects. Each public method builds a positional object
 * array and hands it by ref to AcessoTabelasIXTEREN. Queries map the first table of the returned
 * DataSet, while the insert and the count read the last array element back as their result. All
 * row mapping goes through PreencherDataSetEsteira and PreencherDataSetAtividadeEsteira, so every
 * lookup reads the same column names. Object lookups that find no rows return null rather than an
 * empty collection, and the CSV and origin methods pass the DataSet through unmapped.
 */
using IXTEREN.Cartao.DML;
using System;
using System.Data;
using IXTEREN.Util.DAL;

namespace IXTEREN.Cartao.DAL
{
    class DispatcherEsteira : DispatcherBaseJD, Padrao.Interfaces.IExtrairDadosCSV, IDispatcherEsteira
    {
        /// <summary>
        /// Each method's parameter array is positional, so its element order and count must match
        /// the procedure named here. PROC_ESTEIRA_CONSULTA serves both the full activity list and
        /// the single-activity lookup.
        /// </summary>
        private const string PROC_ESTEIRA_CONSULTA = "IXTEREN_SP_ESTEIRA_CONSULTAR_V8";
        private const string PROC_ESTEIRA_PROPOSTA_CONSULTA = "IXTEREN_SP_ESTEIRA_PROPOSTA_CONSULTAR_V11";

        private const string PROC_ESTEIRA_MODELO_INCLUIR = "IXTEREN_SP_ESTEIRA_MODELO_INCLUIR_V1";
        private const string PROC_ESTEIRA_MODELO_ALTERAR = "IXTEREN_SP_ESTEIRA_MODELO_ALTERAR_V1";
        /// <summary>
        /// Shared by the paged list and its count; the third parameter, "N" or "S", tells the
        /// procedure which of the two the call is for.
        /// </summary>
        private const string PROC_ESTEIRA_MODELO_LISTA_PAGINADA = "IXTEREN_SP_ESTEIRA_MODELO_LISTA_PAG_V1";

        private const string PROC_ESTEIRA_MODELO_CONSULTAR = "IXTEREN_SP_ESTEIRA_MODELO_CONSULTAR_V1";
        private const string PROC_ESTEIRA_DATASET_CSV = "IXTEREN_SP_ESTEIRA_DATASET_CSV_V3";

        private const string PROC_ESTEIRA_MODELO_CONSULTAR_LISTA = "IXTEREN_SP_ESTEIRA_MODELO_CONSULTAR_LISTA_V1";
        private const string PROC_ESTEIRA_MODELO2_CONSULTAR_LISTA_V2 = "IXTEREN_SP_ESTEIRA_MODELO2_CONSULTAR_LISTA_V2";

        private const string PROC_ESTEIRA_EXCLUIR = "IXTEREN_SP_ESTEIRA_EXCLUIR_V4";

        private const string PROC_ESTEIRA_INCLUIR = "IXTEREN_SP_ESTEIRA_INCLUIR_V9";

        private const string PROC_ATIV_EST_ORIGEM = "IXTEREN_SP_ESTEIRA_ATIV_EST_ORIGEM_V1";
        private const string PROC_ESTEIRA_ATIVIDADE_PROPOSTA_CONSULTAR = "IXTEREN_SP_ESTEIRA_ATIVIDADE_PROPOSTA_CONSULTAR_V1";

        private const string IXTEREN_SP_ESTEIRA_CONSULTAR_DIAGRAMA = "IXTEREN_SP_ESTEIRA_CONSULTAR_DIAGRAMA_V1";

        /// <summary>
        /// Returns null when the procedure yields no table or no row; otherwise only the first row
        /// is mapped, through PreencherDataSetEsteira.
        /// </summary>
        public Esteira ConsultarEsteira(int pCodigoEsteira)
        {
            object[] vParametros = { pCodigoEsteira };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_ESTEIRA_MODELO_CONSULTAR, ref vParametros);

            return vResultado.Tables.Count == 0 || vResultado.Tables[0].Rows.Count == 0 ? null : PreencherDataSetEsteira(vResultado.Tables[0].Rows[0]);
        }

        /// <summary>
        /// Unfiltered list; an empty result comes back as null, not as an empty Esteiras.
        /// </summary>
        public Esteiras ConsultarListaEsteiras()
        {
            object[] vParametros = { };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_ESTEIRA_MODELO_CONSULTAR_LISTA, ref vParametros);
            return PreencherListaEsteiras(vResultado);
        }

        /// <summary>
        /// Same mapping as the parameterless overload, but through a different procedure that
        /// receives pCodigoPromotora.
        /// </summary>
        public Esteiras ConsultarListaEsteiras(int pCodigoPromotora)
        {
            object[] vParametros = { pCodigoPromotora };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_ESTEIRA_MODELO2_CONSULTAR_LISTA_V2, ref vParametros);
            return PreencherListaEsteiras(vResultado);
        }

        /// <summary>
        /// Shared by both list overloads: null, tableless or rowless input gives null, so callers
        /// must test for null before iterating; otherwise each row of the first table becomes one
        /// Esteira, in the order returned.
        /// </summary>
        private Esteiras PreencherListaEsteiras(DataSet ds)
        {

            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return null;

            Esteiras vEsteiras = new Esteiras();

            foreach (DataRow vDR in ds.Tables[0].Rows)
            {
                vEsteiras.Add(PreencherDataSetEsteira(vDR));
            }

            return vEsteiras;
        }

        /// <summary>
        /// Sends the name plus a trailing 0 slot and reads that last element back after the call as
        /// the new esteira code; the 0 only reserves the position and must stay last.
        /// </summary>
        public int IncluirEsteira(Esteira pEsteira)
        {
            object[] vParametros = new object[] { pEsteira.NomeEsteira, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_ESTEIRA_MODELO_INCLUIR, ref vParametros);
            return Convert.ToInt32(vParametros[vParametros.Length - 1]);
        }

        public void AlterarEsteira(Esteira pEsteira)
        {
            object[] vParametros = new object[] { pEsteira.CodigoEsteira, pEsteira.NomeEsteira };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_ESTEIRA_MODELO_ALTERAR, ref vParametros);
        }

        /// <summary>
        /// Sends the esteira code with the user login and DateTime.Now as the time stamp; nothing
        /// is read back.
        /// </summary>
        public void ExcluirAtividadesEsteira(int pCodigoEsteira, string pLoginUsuario)
        {
            object[] vParametros = new object[] { pCodigoEsteira, pLoginUsuario, DateTime.Now };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_ESTEIRA_EXCLUIR, ref vParametros);
        }

        /// <summary>
        /// Adds one activity per call. Enum fields go through the TiposCartao converters, and
        /// ValidaFase, ValidaAlcada, PermiteAprovacaoConsecutiva and OcultaUsuarioExterno become
        /// "S"/"N". PermiteRetornoFluxo and PermiteProcessamentoEmLote are sent as bool, matching
        /// the Convert.ToBoolean reads in PreencherDataSetAtividadeEsteira.
        /// </summary>
        public void IncluirAtividadeEsteira(int pCodigoEsteira, AtividadeEsteira pAtividadeEsteira)
        {
            object[] vParametros = new object[] {
                pCodigoEsteira, pAtividadeEsteira.NumeroAtividade,  pAtividadeEsteira.DescricaoAtividade, 
                pAtividadeEsteira.NumeroFase, pAtividadeEsteira.AtividadeAPR, pAtividadeEsteira.AtividadeAPRF, 
                pAtividadeEsteira.AtividadeREP, pAtividadeEsteira.AtividadePEN, pAtividadeEsteira.SituacaoAPR, 
                pAtividadeEsteira.SituacaoPEN, pAtividadeEsteira.SituacaoREP,
                TiposCartao.ConverterProcessoEsteira(pAtividadeEsteira.ProcessoEsteira),
                TiposCartao.ConverterTipoAcaoProcessoEsteira(pAtividadeEsteira.AcaoProcessoEsteira), 
                pAtividadeEsteira.ValidaFase ? "S" : "N", pAtividadeEsteira.ValidaAlcada ? "S" : "N", pAtividadeEsteira.PermiteAprovacaoConsecutiva ? "S" : "N",
                pAtividadeEsteira.PermiteRetornoFluxo,
                TiposCartao.ConverterTipoAcaoProcessoEsteira(pAtividadeEsteira.AcaoRepProcessoEsteira),
                TiposCartao.ConverterTipoAcaoProcessoEsteira(pAtividadeEsteira.AcaoPenProcessoEsteira),
                pAtividadeEsteira.PermiteProcessamentoEmLote, pAtividadeEsteira.HoraMaximaAprovacao ,
                pAtividadeEsteira.ScriptAprovacao,
                pAtividadeEsteira.DescricaoVisualizacaoExterna,
                pAtividadeEsteira.OcultaUsuarioExterno ? "S" : "N"
            };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_ESTEIRA_INCLUIR, ref vParametros);
        }

        /// <summary>
        /// Page of esteiras filtered by code and name. "N" in the third slot asks for rows,
        /// pStartRow and pMaxRows bound the page, and the trailing 0 fills the slot that the count
        /// variant reads. No rows gives null.
        /// </summary>
        public Esteiras ConsultarEsteira_ListaPaginada(int pCodigoEsteira, string pNomeEsteira, int pStartRow, int pMaxRows)
        {
            Esteiras vEsteiras = null;

            object[] vParametros = new object[] { pCodigoEsteira, pNomeEsteira, "N", pStartRow, pMaxRows, 0 };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_ESTEIRA_MODELO_LISTA_PAGINADA, ref vParametros);

            if (vResultado.Tables.Count > 0 && vResultado.Tables[0].Rows.Count > 0)
            {
                vEsteiras = new Esteiras();
                foreach (DataRow vDR in vResultado.Tables[0].Rows)
                {
                    vEsteiras.Add(PreencherDataSetEsteira(vDR));
                }
            }

            return vEsteiras;
        }

        /// <summary>
        /// Total for the same filter. It sends "S" in the third slot and zeros for paging, then
        /// reads the count from the last array element after the call. Pass the same pCodigoEsteira
        /// and pNomeEsteira as the paged call so the two agree.
        /// </summary>
        public int ConsultarEsteira_QtdListaPaginada(int pCodigoEsteira, string pNomeEsteira)
        {
            object[] vParametros = new object[] { pCodigoEsteira, pNomeEsteira, "S", 0, 0, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_ESTEIRA_MODELO_LISTA_PAGINADA, ref vParametros);
            return Convert.ToInt32(vParametros[vParametros.Length - 1]);
        }

        /// <summary>
        /// Maps EMCODEST and EMNOMEEST. Convert.ToInt32 throws on DBNull, so every row is expected
        /// to carry a code.
        /// </summary>
        private Esteira PreencherDataSetEsteira(DataRow dr)
        {
            return new Esteira()
            {
                CodigoEsteira = Convert.ToInt32(dr["EMCODEST"]),
                NomeEsteira = Convert.ToString(dr["EMNOMEEST"])
            };
        }

        /// <summary>
        /// Passes 0 as the activity number to PROC_ESTEIRA_CONSULTA and maps every returned row; an
        /// empty result gives null.
        /// </summary>
        public AtividadesEsteira ConsultarAtividadesEsteira(int pCodigoEsteira)
        {
            AtividadesEsteira vAtividadesEsteira = null;

            object[] vParametros = { pCodigoEsteira, 0 };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_ESTEIRA_CONSULTA, ref vParametros);
            if (vResultado.Tables.Count > 0 && vResultado.Tables[0].Rows.Count > 0)
            {
                vAtividadesEsteira = new AtividadesEsteira();
                foreach (DataRow vDR in vResultado.Tables[0].Rows)
                {
                    vAtividadesEsteira.Add(PreencherDataSetAtividadeEsteira(vDR));
                }
            }

            return vAtividadesEsteira;
        }

        /// <summary>
        /// Returns the UML_ESTEIRA text of the first row, or string.Empty when there is no data
        /// set, no table row or no such column.
        /// </summary>
        public string ConsultarDiagramaEsteira(int pCodigoEsteira)
        {
            object[] vParametros =  { pCodigoEsteira };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(IXTEREN_SP_ESTEIRA_CONSULTAR_DIAGRAMA, ref vParametros);
            if (vResultado == null || vResultado.Tables?.Count <= 0 || vResultado.Tables[0].Rows?.Count <= 0 || !vResultado.Tables[0].Rows[0].ExisteCampo("UML_ESTEIRA"))
                return string.Empty;

            return Convert.ToString(vResultado.Tables[0].Rows[0]["UML_ESTEIRA"]);
        }

        /// <summary>
        /// Looks up the activity linked to pNumeroProposta and maps only the first row; null when
        /// none comes back.
        /// </summary>
        public AtividadeEsteira ConsultarAtividadeEsteiraProposta(int pNumeroProposta)
        {
            object[] vParametros = { pNumeroProposta };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_ESTEIRA_PROPOSTA_CONSULTA, ref vParametros);

            return vResultado.Tables.Count > 0 && vResultado.Tables[0].Rows.Count > 0 ? PreencherDataSetAtividadeEsteira(vResultado.Tables[0].Rows[0]) : null;
        }

        /// <summary>
        /// Same procedure as ConsultarAtividadesEsteira but with a real activity number; only the
        /// first row is mapped.
        /// </summary>
        public AtividadeEsteira ConsultarAtividadeEsteira(int pCodigoEsteira, int pNumeroAtividade)
        {
            object[] vParametros = { pCodigoEsteira, pNumeroAtividade };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_ESTEIRA_CONSULTA, ref vParametros);

            return vResultado.Tables.Count > 0 && vResultado.Tables[0].Rows.Count > 0 ? PreencherDataSetAtividadeEsteira(vResultado.Tables[0].Rows[0]) : null;
        }

        /// <summary>
        /// True only when the first row's POSSUI_PROPOSTA is present, not DBNull and greater than
        /// zero. For example, 3 gives true, while 0, DBNull or no row at all gives false.
        /// </summary>
        public bool AtividadeEsteiraPossuiProposta(int pCodigoEsteira, int pNumeroAtividade)
        {
            object[] vParametros = { pCodigoEsteira, pNumeroAtividade };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_ESTEIRA_ATIVIDADE_PROPOSTA_CONSULTAR, ref vParametros);

            if (vResultado == null || vResultado.Tables.Count == 0 || vResultado.Tables[0].Rows.Count == 0)
                return false;

            var pPossuiPropostas = vResultado.Tables[0].Rows[0]["POSSUI_PROPOSTA"];

            return pPossuiPropostas != null && pPossuiPropostas != DBNull.Value && Convert.ToInt32(pPossuiPropostas) > 0;
        }

        /// <summary>
        /// Returns the raw DataSet unmapped, so callers read its columns directly.
        /// </summary>
        public DataSet ObterAtividadesEsteiraPorOrigem(int pCodigoPromotora, int pCodigoEmpregador)
        {
            object[] vParametros = new object[] { pCodigoPromotora, pCodigoEmpregador };
            return AcessoTabelasIXTEREN.ObterRegistros(PROC_ATIV_EST_ORIGEM, ref vParametros);
        }

        /// <summary>
        /// Columns read without an ExisteCampo check must be present in every procedure feeding
        /// this method. ETDESCRICAOEXT, ETOCULTAEXT, ETAPRCNS and PSUSUCAD are optional and fall
        /// back to empty text, false, false and an untouched CodigoUsuario.
        /// </summary>
        private AtividadeEsteira PreencherDataSetAtividadeEsteira(DataRow pDR)
        {
            AtividadeEsteira vAtividadeEsteira = new AtividadeEsteira();
            vAtividadeEsteira.CodigoEsteira = Convert.ToInt32(pDR["ETCODEST"]);
            vAtividadeEsteira.NumeroAtividade = Convert.ToInt32(pDR["ETNRATIV"]);
            vAtividadeEsteira.DescricaoAtividade = Convert.ToString(pDR["ETDESCRICAO"]);
            vAtividadeEsteira.DescricaoVisualizacaoExterna = pDR.ExisteCampo("ETDESCRICAOEXT") ? Convert.ToString(pDR["ETDESCRICAOEXT"]) : string.Empty;
            // Accepts more truthy forms than the "S"-only flags below, through CampoVerdadeiro.
            vAtividadeEsteira.OcultaUsuarioExterno = pDR.ExisteCampo("ETOCULTAEXT") && CampoVerdadeiro(pDR["ETOCULTAEXT"]);
            vAtividadeEsteira.NumeroFase = Convert.ToInt32(pDR["ETFASE"]);
            vAtividadeEsteira.ProcessoEsteira = TiposCartao.ConverterProcessoEsteira(Convert.ToString(pDR["ETPROCESSO"]));
            vAtividadeEsteira.AcaoProcessoEsteira = TiposCartao.ConverterTipoAcaoProcessoEsteira(Convert.ToString(pDR["ETTPACAO"]));
            vAtividadeEsteira.AtividadeAPR = Convert.ToString(pDR["ETNRAPR"]);
            vAtividadeEsteira.AtividadeAPRF = Convert.ToString(pDR["ETNRAPRF"]);
            vAtividadeEsteira.SituacaoAPR = Convert.ToString(pDR["ETSITAPR"]);
            vAtividadeEsteira.AcaoRepProcessoEsteira = TiposCartao.ConverterTipoAcaoProcessoEsteira(Convert.ToString(pDR["ETTPACAOREP"]));
            vAtividadeEsteira.AtividadeREP = Convert.ToString(pDR["ETNRREP"]);
            vAtividadeEsteira.SituacaoREP = Convert.ToString(pDR["ETSITREP"]);
            vAtividadeEsteira.AcaoPenProcessoEsteira = TiposCartao.ConverterTipoAcaoProcessoEsteira(Convert.ToString(pDR["ETTPACAOPEN"]));
            vAtividadeEsteira.AtividadePEN = Convert.ToString(pDR["ETNRPEN"]);
            vAtividadeEsteira.SituacaoPEN = Convert.ToString(pDR["ETSITPEN"]);
            // Only an exact "S" counts as true; "s", "1" or DBNull give false.
            vAtividadeEsteira.ValidaFase = Convert.ToString(pDR["ETCNSFASE"]) == "S";
            vAtividadeEsteira.ValidaAlcada = Convert.ToString(pDR["ETCNSALC"]) == "S";
            vAtividadeEsteira.PermiteAprovacaoConsecutiva = pDR.ExisteCampo("ETAPRCNS") && Convert.ToString(pDR["ETAPRCNS"]) == "S";
            // Convert.ToBoolean needs a bit or "True"/"False" text in these two columns; "S" or
            // DBNull would throw.
            vAtividadeEsteira.PermiteRetornoFluxo = Convert.ToBoolean(pDR["ETRETFLUXO"]);
            vAtividadeEsteira.PermiteProcessamentoEmLote = Convert.ToBoolean(pDR["ETPROCESSAEMLOTE"]);
            vAtividadeEsteira.HoraMaximaAprovacao = Convert.ToString(pDR["ETMAXHORAAPROVACAO"]);
            vAtividadeEsteira.ScriptAprovacao = Convert.ToString(pDR["ETSCRIPTAPR"]);

            if (pDR.ExisteCampo("PSUSUCAD"))
                vAtividadeEsteira.CodigoUsuario = Convert.ToInt32(pDR["PSUSUCAD"]);

            return vAtividadeEsteira;
        }

        /// <summary>
        /// Case-sensitive "S" or "1", or "true" in any case, count as true; anything else,
        /// including DBNull (converted to an empty string), is false. For example, "TRUE" gives
        /// true and "s" gives false.
        /// </summary>
        private static bool CampoVerdadeiro(object valor)
        {
            var normalizado = Convert.ToString(valor);
            return normalizado == "S" || normalizado == "1" || String.Equals(normalizado, bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        #region IXTEREN.Padrao.Interfaces.IExtrairDadosCSV Members

        /// <summary>
        /// CSV export source for IExtrairDadosCSV: returns the procedure's DataSet as is, keyed
        /// only by the user login.
        /// </summary>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            object[] vParametros = { pLoginUsuario };
            return AcessoTabelasIXTEREN.ObterRegistros(PROC_ESTEIRA_DATASET_CSV, ref vParametros);
        }

        #endregion
    }
}
