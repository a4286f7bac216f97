using System;
using System.Data;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Util;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Data access for managers of promoters: each public method maps to one stored procedure,
    /// passing an object array in the procedure's parameter order; outputs are read back from the
    /// last element.
    /// </summary>
    internal class DispatcherGerente : DispatcherBaseJD, IExtrairDadosCSV, IDispatcherGerente
    {
        #region Stored Procedures

        private const String PROC_GERENTE_CONSULTA_CODIGO           = "IXTEREN_SP_GERENTECONSULTA_CODIGO";
        private const String PROC_GERENTE_CONSULTA_DESCRICAO        = "IXTEREN_SP_GERENTECONSULTA_DESCRICAO";
        private const String PROC_GERENTE_CONSULTA_CPF              = "IXTEREN_SP_GERENTECONSULTA_CPF";
        private const String PROC_GERENTE_CONSULTA_USUARIO          = "IXTEREN_SP_GERENTECONSULTA_USUARIO";
        private const String PROC_GERENTE_CONSULTA_PAGINADA_USUARIO = "IXTEREN_SP_GERENTECONSULTA_PAG_USUARIO";
        private const String PROC_GERENTE_DATASET_CSV               = "IXTEREN_SP_GERENTE_DATASET_CSV";
        private const String PROC_GERENTE_INCLUIR                   = "IXTEREN_SP_GERENTE_INCLUIR";
        private const String PROC_GERENTE_ALTERAR                   = "IXTEREN_SP_GERENTE_ALTERAR";
        private const String PROC_GERENTE_ALTERARSTATUS             = "IXTEREN_SP_GERENTE_ALTERARSTATUS";

        #endregion

        #region IDispatcherGerente

        /// <summary>
        /// Realiza a inclusão do Gerente e retorna o código gerado (último elemento).
        /// </summary>
        public Int32 IncluirGerente(Gerente pGer)
        {
            Object[] dados = { pGer.PromotoraGerente.Codigo, pGer.NomeGerente, pGer.CPF, pGer.NumeroCertificacao,
                               pGer.EnderecoComercial.CEP, pGer.EnderecoComercial.Logradouro, pGer.EnderecoComercial.Numero,
                               pGer.EnderecoComercial.Complemento, pGer.EnderecoComercial.Bairro, pGer.EnderecoComercial.Cidade, pGer.EnderecoComercial.UF,
                               pGer.TelefoneComercial.DDD, pGer.TelefoneComercial.NumeroTelefone, pGer.TelefoneCelular.DDD, pGer.TelefoneCelular.NumeroTelefone,
                               pGer.Email, pGer.DadosCadastro.UsuarioInclusao, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_GERENTE_INCLUIR, ref dados);

            return Convert.ToInt32(dados[dados.Length - 1]);
        }

        /// <summary>
        /// Grava alterações no Gerente pelo código; o usuário enviado é o da alteração.
        /// </summary>
        public void AlterarGerente(Gerente pGer)
        {
            Object[] dados = { pGer.Codigo, pGer.PromotoraGerente.Codigo, pGer.NomeGerente, pGer.CPF, pGer.NumeroCertificacao,
                               pGer.EnderecoComercial.CEP, pGer.EnderecoComercial.Logradouro, pGer.EnderecoComercial.Numero,
                               pGer.EnderecoComercial.Complemento, pGer.EnderecoComercial.Bairro, pGer.EnderecoComercial.Cidade, pGer.EnderecoComercial.UF,
                               pGer.TelefoneComercial.DDD, pGer.TelefoneComercial.NumeroTelefone, pGer.TelefoneCelular.DDD, pGer.TelefoneCelular.NumeroTelefone,
                               pGer.Email, pGer.DadosCadastro.UsuarioAlteracao };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_GERENTE_ALTERAR, ref dados);
        }

        public Gerentes ConsultarGerente_Usuario(Int32 pCodigoPromotora, String pLoginUsuario, TiposCartao.TipoSituacao pSituacao)
        {
            Object[] camposBD = { pCodigoPromotora, pLoginUsuario, TiposCartao.ConverterTipoSituacao(pSituacao) };
            return ConsultarGerentes(PROC_GERENTE_CONSULTA_USUARIO, camposBD);
        }

        public Gerente ConsultarGerente_Codigo(Int32 pCodigoGerente)
        {
            Object[] camposBD = { pCodigoGerente };
            Gerentes gerentes = ConsultarGerentes(PROC_GERENTE_CONSULTA_CODIGO, camposBD);
            return gerentes == null ? null : gerentes[0];
        }

        public Gerentes ConsultarGerente_CPF(String pCPF)
        {
            Object[] camposBD = { pCPF };
            return ConsultarGerentes(PROC_GERENTE_CONSULTA_CPF, camposBD);
        }

        /// <summary>
        /// The "N" flag asks the paged procedure for rows; the trailing 0 is the count output.
        /// </summary>
        public Gerentes ConsultarGerente_ListaPaginada(String pLoginUsuario, Int32 pCodigo, String pFiltroNome, String pFiltroCidade, Int32 pCodigoMatriz, Int32 pCodigoPromotora, String pStatus, Int32 pStartRow, Int32 pMaxRows)
        {
            Object[] camposBD = { pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pCodigoPromotora, pStatus, "N", pStartRow, pMaxRows, 0 };
            return ConsultarGerentes(PROC_GERENTE_CONSULTA_PAGINADA_USUARIO, camposBD);
        }

        /// <summary>
        /// Same procedure with flag "S": only the total, read from the last element.
        /// </summary>
        public Int32 ConsultarGerente_QtdListaPaginada(String pLoginUsuario, Int32 pCodigo, String pFiltroNome, String pFiltroCidade, Int32 pCodigoMatriz, Int32 pCodigoPromotora, String pStatus)
        {
            Object[] camposBD = { pLoginUsuario, pCodigo, pFiltroNome, pFiltroCidade, pCodigoMatriz, pCodigoPromotora, pStatus, "S", 0, 0, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_GERENTE_CONSULTA_PAGINADA_USUARIO, ref camposBD);

            return Convert.ToInt32(camposBD[camposBD.Length - 1]);
        }

        public void AlterarStatus(Int32 pCodigoGerente, TiposCartao.TipoSituacao pStatus)
        {
            Object[] dados = { pCodigoGerente, TiposCartao.ConverterTipoSituacao(pStatus) };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_GERENTE_ALTERARSTATUS, ref dados);
        }

        /// <summary>
        /// Retorna a descrição do gerente; o segundo elemento, com 80 espaços, é a saída.
        /// </summary>
        public String ConsultarDescricaoGerente(Int32 pCodigoGerente)
        {
            Object[] camposBD = { pCodigoGerente, String.Empty.PadLeft(80, ' ') };
            AcessoTabelasIXTEREN.ObterRegistros(PROC_GERENTE_CONSULTA_DESCRICAO, ref camposBD);

            return Convert.ToString(camposBD[camposBD.Length - 1]);
        }

        public DataSet GetDataSetToCSV(String pLoginUsuario)
        {
            Object[] camposBD = { pLoginUsuario };
            return AcessoTabelasIXTEREN.ObterRegistros(PROC_GERENTE_DATASET_CSV, ref camposBD);
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Null when the procedure returns no rows, as in the other dispatchers.
        /// </summary>
        private Gerentes ConsultarGerentes(String pProcedure, Object[] pCamposBD)
        {
            Gerentes gerentes = null;
            DataSet dsGerentes = AcessoTabelasIXTEREN.ObterRegistros(pProcedure, ref pCamposBD);
            if (dsGerentes.Tables.Count > 0 && dsGerentes.Tables[0].Rows.Count > 0)
            {
                gerentes = new Gerentes();
                foreach (DataRow row in dsGerentes.Tables[0].Rows)
                {
                    gerentes.Add(PreencherDataSetGerente(row));
                }
            }

            return gerentes;
        }

        private Gerente PreencherDataSetGerente(DataRow dr)
        {
            Gerente gerente = new Gerente
                              {
                                  Codigo             = Caracter.StrZ(Convert.ToString(dr["GECODGER"]), 6),
                                  PromotoraGerente   = { Codigo = Caracter.StrZ(Convert.ToString(dr["GECODPROM"]), 6) },
                                  NomeGerente        = Convert.ToString(dr["GENOMEGER"]),
                                  CPF                = Convert.ToString(dr["GECPF"]),
                                  NumeroCertificacao = Convert.ToString(dr["GENRCERT"]),
                                  EnderecoComercial  = { CEP = Convert.ToString(dr["GECEPCOM"]), Logradouro = Convert.ToString(dr["GEENDCOM"]),
                                                         Numero = Convert.ToString(dr["GENRENDCOM"]), Complemento = Convert.ToString(dr["GECMPLTOCOM"]),
                                                         Bairro = Convert.ToString(dr["GEBAICOM"]), Cidade = Convert.ToString(dr["GECIDCOM"]), UF = Convert.ToString(dr["GEUFCOM"]) },
                                  TelefoneComercial  = { DDD = Convert.ToString(dr["GEDDDCOM"]), NumeroTelefone = Convert.ToString(dr["GEFONECOM"]) },
                                  TelefoneCelular    = { DDD = Convert.ToString(dr["GEDDDCEL"]), NumeroTelefone = Convert.ToString(dr["GEFONECEL"]) },
                                  Email              = Convert.ToString(dr["GEEMAIL"]),
                                  DadosCadastro      = { DataDeCadastro = Convert.ToDateTime(dr["GEDTCAD"]), UsuarioInclusao = Convert.ToString(dr["GEUSUCAD"]),
                                                         DataDeAlteracao = Convert.ToDateTime(dr["GEDTALT"]), UsuarioAlteracao = Convert.ToString(dr["GEUSUALT"]) }
                              };

            return gerente;
        }

        #endregion
    }
}
