/*
 * Maintains formalizacao records and their tag keys through stored procedures. The single lookup
 * combines two calls: it maps the record row with PreencherDataSetFormalizacao, then attaches the
 * tags from ConsultarTAGsFormalizacao. The list lookup maps rows without tags. Capture options
 * travel as "S"/"N" text and become booleans again on reading, and the insert reads the new id
 * from the last element of the parameter array.
 */
using IXTEREN.Cartao.DML;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    class DispatcherFormalizacao : DispatcherBaseJD, IDispatcherFormalizacao
    {
        private const string PROC_FORMALIZACAO_INCLUIR = "IXTEREN_SP_FORMALIZACAO_INCLUIR_V2";
        private const string PROC_FORMALIZACAO_ALTERAR = "IXTEREN_SP_FORMALIZACAO_ALTERAR_V2";
        private const string PROC_FORMALIZACAO_LISTA = "IXTEREN_SP_FORMALIZACAO_LISTA_V2";
        private const string PROC_FORMALIZACAO_CONSULTAR = "IXTEREN_SP_FORMALIZACAO_CONSULTAR_V2";
        private const string PROC_FORMALIZACAO_TAGS_INCLUIR = "IXTEREN_SP_FORMALIZACAO_TAGS_INCLUIR";
        private const string PROC_FORMALIZACAO_TAGS_EXCLUIR = "IXTEREN_SP_FORMALIZACAO_TAGS_EXCLUIR";
        private const string PROC_FORMALIZACAO_TAGS_CONSULTAR = "IXTEREN_SP_FORMALIZACAO_TAGS_CONSULTAR";

        /// <summary>
        /// Returns null when no row comes back; tags are fetched in a second procedure call only
        /// after a row was found.
        /// </summary>
        public Formalizacao ConsultarFormalizacao(int pIDFormalizacao)
        {
            object[] vParametros = { pIDFormalizacao };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_FORMALIZACAO_CONSULTAR, ref vParametros);
            Formalizacao vFormalizacao = null;

            if (vResultado.Tables.Count > 0 && vResultado.Tables[0].Rows.Count > 0)
            {
                vFormalizacao = new Formalizacao();
                // Each row replaces the previous value, so when several rows arrive the last one
                // is kept.
                foreach (DataRow vDR in vResultado.Tables[0].Rows)
                {
                    vFormalizacao = PreencherDataSetFormalizacao(vDR);
                }

                vFormalizacao.TAGs = ConsultarTAGsFormalizacao(pIDFormalizacao);
            }
            return vFormalizacao;
        }

        /// <summary>
        /// Never returns null: no rows give an empty FormalizacaoTAGs. IDFormalizacao is set from
        /// the argument, not from the row, and only FTCHAVE is read.
        /// </summary>
        public FormalizacaoTAGs ConsultarTAGsFormalizacao(int pIDFormalizacao)
        {
            FormalizacaoTAGs vTags = new FormalizacaoTAGs();
            object[] vParametros = { pIDFormalizacao };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_FORMALIZACAO_TAGS_CONSULTAR, ref vParametros);
            if (vResultado.Tables.Count > 0 && vResultado.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow vDR in vResultado.Tables[0].Rows)
                {
                    vTags.Add(new FormalizacaoTAG()
                    {
                        IDFormalizacao = pIDFormalizacao,
                        Chave = Convert.ToString(vDR["FTCHAVE"])
                    });
                }
            }
            return vTags;
        }
        
        /// <summary>
        /// An empty result gives an empty Formalizacoes, and TAGs are not loaded for these items.
        /// </summary>
        public Formalizacoes ConsultarListaFormalizacao()
        {
            Formalizacoes vFormalizacoes = new Formalizacoes();
            object[] vParametros = { };
            DataSet vResultado = AcessoTabelasIXTEREN.ObterRegistros(PROC_FORMALIZACAO_LISTA, ref vParametros);
            if (vResultado.Tables.Count > 0 && vResultado.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow vDR in vResultado.Tables[0].Rows)
                {
                    vFormalizacoes.Add(PreencherDataSetFormalizacao(vDR));
                }
            }
            return vFormalizacoes;
        }
        
        /// <summary>
        /// pIDPasta is absent here, unlike in IncluirFormalizacao, so this call does not send
        /// IDPasta. Booleans become "S"/"N", and DateTime.Now is sent alongside the login.
        /// </summary>
        public void AlterarFormalizacao(int pIDFormalizacao, string pNomeFormalizacao, string pNomeDocumento, string pTipoDocumento, string pIDTemplate, bool pSelfie, bool pDocumentoIdentificacao, bool pLiveness, string pDocumentoAdicional, string pLoginUsuario)
        {
            object[] vParametros = { pIDFormalizacao, pNomeFormalizacao, pNomeDocumento, pTipoDocumento, pIDTemplate, pSelfie ? "S" : "N", pDocumentoIdentificacao ? "S" : "N", pLiveness ? "S" : "N", pDocumentoAdicional, pLoginUsuario, DateTime.Now};
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_FORMALIZACAO_ALTERAR, ref vParametros);
        }
        
        /// <summary>
        /// The trailing 0 reserves the last slot, which the call fills; its value is returned as
        /// the new formalizacao id. Parameter order must match the procedure, with IDPasta right
        /// after IDTemplate.
        /// </summary>
        public int IncluirFormalizacao(string pNomeFormalizacao, string pNomeDocumento, string pTipoDocumento, string pIDTemplate, string pIDPasta, bool pSelfie, bool pDocumentoIdentificacao, bool pLiveness, string pDocumentoAdicional, string pLoginUsuario)
        {
            object[] vParametros = { pNomeFormalizacao, pNomeDocumento, pTipoDocumento, pIDTemplate,  pIDPasta, pSelfie ? "S" : "N", pDocumentoIdentificacao ? "S" : "N", pLiveness ? "S" : "N", pDocumentoAdicional, pLoginUsuario, DateTime.Now, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_FORMALIZACAO_INCLUIR, ref vParametros);
            return Convert.ToInt32(vParametros[vParametros.Length - 1]);
        }

        /// <summary>
        /// Tags change one key per call, so adding or removing several keys takes one call each.
        /// </summary>
        public void IncluirFormalizacaoTAG(int pIDFormalizacao, string pChave)
        {
            object[] vParametros = {  pIDFormalizacao, pChave };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_FORMALIZACAO_TAGS_INCLUIR, ref vParametros);
        }
        
        public void ExcluirFormalizacaoTAG(int pIDFormalizacao, string pChave)
        {
            object[] vParametros = {  pIDFormalizacao, pChave };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_FORMALIZACAO_TAGS_EXCLUIR, ref vParametros);
        }

        /// <summary>
        /// Boolean flags are true only for an exact "S"; any other text or DBNull gives false.
        /// FRIDFORM must hold a value, since Convert.ToInt32 throws on DBNull. TAGs are not filled
        /// here.
        /// </summary>
        private Formalizacao PreencherDataSetFormalizacao(DataRow dr)
        {
            return new Formalizacao()
            {
                IDFormalizacao = Convert.ToInt32(dr["FRIDFORM"]),
                NomeFormalizacao = Convert.ToString(dr["FRNOMEFORM"]),
                NomeDocumento = Convert.ToString(dr["FRNOMEDOC"]),
                TipoDocumento = Convert.ToString(dr["FRTIPODOC"]),
                IDTemplate = Convert.ToString(dr["FRIDTEMPLATE"]),
                IDPasta = Convert.ToString(dr["FRIDPASTA"]),
                CapturarSelfie = Convert.ToString(dr["FRSELFIE"]) == "S",
                CapturarDocumentoIdentificacao = Convert.ToString(dr["FRDOCIDENT"]) == "S",
                CapturarLiveness = Convert.ToString(dr["FRLIVENESS"]) == "S",
                LoginUsuario = Convert.ToString(dr["FRUSUCAD"]),
                DocumentoAdicional = Convert.ToString(dr["FRDOCADICIONAL"])
            };
        }
    }
}
