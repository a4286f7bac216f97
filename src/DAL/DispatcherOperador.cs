using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Util;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Data access for sales operators: each public method maps to one stored procedure, passing an
    /// object array in the procedure's parameter order; outputs are read back from the last element.
    /// </summary>
    internal class DispatcherOperador : DispatcherBaseJD, IExtrairDadosCSV, IDispatcherOperador
    {
        #region Stored Procedures

        private const String PROC_OPERADOR_CONSULTA_CODIGO           = "IXTEREN_SP_OPERADORCONSULTA_CODIGO";
        private const String PROC_OPERADOR_CONSULTA_DESCRICAO        = "IXTEREN_SP_OPERADORCONSULTA_DESCRICAO";
        private const String PROC_OPERADOR_CONSULTA_CPF              = "IXTEREN_SP_OPERADORCONSULTA_CPF";
        private const String PROC_OPERADOR_CONSULTA_USUARIO          = "IXTEREN_SP_OPERADORCONSULTA_USUARIO";
        private const String PROC_OPERADOR_CONSULTA_PAGINADA_USUARIO = "IXTEREN_SP_OPERADORCONSULTA_PAG_USUARIO";
        private const String PROC_OPERADOR_DATASET_CSV               = "IXTEREN_SP_OPERADOR_DATASET_CSV";
        private const String PROC_OPERADOR_INCLUIR                   = "IXTEREN_SP_OPERADOR_INCLUIR";
        private const String PROC_OPERADOR_ALTERAR                   = "IXTEREN_SP_OPERADOR_ALTERAR";
        private const String PROC_OPERADOR_ALTERARSTATUS             = "IXTEREN_SP_OPERADOR_ALTERARSTATUS";

        #endregion

        #region IDispatcherOperador

        /// <summary>
        /// Realiza a inclusão do Operador e retorna o código gerado (último elemento). The e-mails
        /// travel joined as in the promoter, each kept address followed by ';'.
        /// </summary>
        public Int32 IncluirOperador(Operador pOpe)
        {
            Object[] dados = { pOpe.GerenteOperador.Codigo, pOpe.NomeOperador, pOpe.CPF, pOpe.NumeroCertificacao, pOpe.CodigoBanco,
                               pOpe.EnderecoComercial.CEP, pOpe.EnderecoComercial.Logradouro, pOpe.EnderecoComercial.Numero,
                               pOpe.EnderecoComercial.Complemento, pOpe.EnderecoComercial.Bairro, pOpe.EnderecoComercial.Cidade, pOpe.EnderecoComercial.UF,
                               pOpe.TelefoneComercial.DDD, pOpe.TelefoneComercial.NumeroTelefone, pOpe.TelefoneCelular.DDD, pOpe.TelefoneCelular.NumeroTelefone,
                               ListaEmails(pOpe), pOpe.DadosCadastro.UsuarioInclusao, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_OPERADOR_INCLUIR, ref dados);

            return Convert.ToInt32(dados[dados.Length - 1]);
        }

        /// <summary>
        /// Grava alterações no Operador pelo código; o usuário enviado é o da alteração.
        /// </summary>
        public void AlterarOperador(Operador pOpe)
        {
            Object[] dados = { pOpe.Codigo, pOpe.GerenteOperador.Codigo, pOpe.NomeOperador, pOpe.CPF, pOpe.NumeroCertificacao, pOpe.CodigoBanco,
                               pOpe.EnderecoComercial.CEP, pOpe.EnderecoComercial.Logradouro, pOpe.EnderecoComercial.Numero,
                               pOpe.EnderecoComercial.Complemento, pOpe.EnderecoComercial.Bairro, pOpe.EnderecoComercial.Cidade, pOpe.EnderecoComercial.UF,
                               pOpe.TelefoneComercial.DDD, pOpe.TelefoneComercial.NumeroTelefone, pOpe.TelefoneCelular.DDD, pOpe.TelefoneCelular.NumeroTelefone,
                               ListaEmails(pOpe), pOpe.DadosCadastro.UsuarioAlteracao };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_OPERADOR_ALTERAR, ref dados);
        }

        public void AlterarStatus(Int32 pCodigoOperador, TiposCartao.TipoSituacao pStatus)
        {
            Object[] dados = { pCodigoOperador, TiposCartao.ConverterTipoSituacao(pStatus) };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_OPERADOR_ALTERARSTATUS, ref dados);
        }

        /// <summary>
        /// Retorna a descrição do operador; o segundo elemento, com 80 espaços, é a saída.
        /// </summary>
        public String ConsultarDescricaoOperador(Int32 pCodigoOperador)
        {
            Object[] camposBD = { pCodigoOperador, String.Empty.PadLeft(80, ' ') };
            AcessoTabelasIXTEREN.ObterRegistros(PROC_OPERADOR_CONSULTA_DESCRICAO, ref camposBD);

            return Convert.ToString(camposBD[camposBD.Length - 1]);
        }

        public Operador ConsultarOperador_Codigo(Int32 pCodigoOperador)
        {
            Object[] camposBD = { pCodigoOperador };
            Operadores operadores = ConsultarOperadores(PROC_OPERADOR_CONSULTA_CODIGO, camposBD);
            return operadores == null ? null : operadores[0];
        }

        public Operadores ConsultarOperador_CPF(String pCPF)
        {
            Object[] camposBD = { pCPF };
            return ConsultarOperadores(PROC_OPERADOR_CONSULTA_CPF, camposBD);
        }

        /// <summary>
        /// The "N" flag asks the paged procedure for rows; the trailing 0 is the count output.
        /// </summary>
        public Operadores ConsultarOperador_ListaPaginada(String pLoginUsuario, Int32 pCodigo, String pCpf, String pFiltroNome, String pFiltroCidade, String pCodigoMatriz, String pCodigoPromotora, String pCodigoGerente, String pStatus, Int32 pStartRow, Int32 pMaxRows)
        {
            Object[] camposBD = { pLoginUsuario, pCodigo, pCpf, pFiltroNome, pFiltroCidade, pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pStatus, "N", pStartRow, pMaxRows, 0 };
            return ConsultarOperadores(PROC_OPERADOR_CONSULTA_PAGINADA_USUARIO, camposBD);
        }

        /// <summary>
        /// Same procedure with flag "S": only the total, read from the last element.
        /// </summary>
        public Int32 ConsultarOperador_QtdListaPaginada(String pLoginUsuario, Int32 pCodigo, String pCpf, String pFiltroNome, String pFiltroCidade, String pCodigoMatriz, String pCodigoPromotora, String pCodigoGerente, String pStatus)
        {
            Object[] camposBD = { pLoginUsuario, pCodigo, pCpf, pFiltroNome, pFiltroCidade, pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pStatus, "S", 0, 0, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_OPERADOR_CONSULTA_PAGINADA_USUARIO, ref camposBD);

            return Convert.ToInt32(camposBD[camposBD.Length - 1]);
        }

        public Operadores ConsultarOperador_Usuario(Int32 pCodigoGerente, String pLoginUsuario, TiposCartao.TipoSituacao pSituacao)
        {
            Object[] camposBD = { pCodigoGerente, pLoginUsuario, TiposCartao.ConverterTipoSituacao(pSituacao) };
            return ConsultarOperadores(PROC_OPERADOR_CONSULTA_USUARIO, camposBD);
        }

        public DataSet GetDataSetToCSV(String pLoginUsuario)
        {
            Object[] camposBD = { pLoginUsuario };
            return AcessoTabelasIXTEREN.ObterRegistros(PROC_OPERADOR_DATASET_CSV, ref camposBD);
        }

        #endregion

        #region Métodos Privados

        private static String ListaEmails(Operador pOpe)
        {
            return String.Concat((pOpe.Email ?? new List<String>()).Where(s => !String.IsNullOrWhiteSpace(s)).Select(s => s + ";"));
        }

        /// <summary>
        /// Null when the procedure returns no rows, as in the other dispatchers.
        /// </summary>
        private Operadores ConsultarOperadores(String pProcedure, Object[] pCamposBD)
        {
            Operadores operadores = null;
            DataSet dsOperadores = AcessoTabelasIXTEREN.ObterRegistros(pProcedure, ref pCamposBD);
            if (dsOperadores.Tables.Count > 0 && dsOperadores.Tables[0].Rows.Count > 0)
            {
                operadores = new Operadores();
                foreach (DataRow row in dsOperadores.Tables[0].Rows)
                {
                    operadores.Add(PreencherDataSetOperador(row));
                }
            }

            return operadores;
        }

        private Operador PreencherDataSetOperador(DataRow dr)
        {
            Operador operador = new Operador
                                {
                                    Codigo             = Caracter.StrZ(Convert.ToString(dr["OPCODOPE"]), 6),
                                    GerenteOperador    = { Codigo = Caracter.StrZ(Convert.ToString(dr["OPCODGER"]), 6) },
                                    NomeOperador       = Convert.ToString(dr["OPNOMEOPE"]),
                                    CPF                = Convert.ToString(dr["OPCPF"]),
                                    NumeroCertificacao = Convert.ToString(dr["OPNRCERT"]),
                                    CodigoBanco        = Convert.ToString(dr["OPCODBCO"]),
                                    EnderecoComercial  = { CEP = Convert.ToString(dr["OPCEPCOM"]), Logradouro = Convert.ToString(dr["OPENDCOM"]),
                                                           Numero = Convert.ToString(dr["OPNRENDCOM"]), Complemento = Convert.ToString(dr["OPCMPLTOCOM"]),
                                                           Bairro = Convert.ToString(dr["OPBAICOM"]), Cidade = Convert.ToString(dr["OPCIDCOM"]), UF = Convert.ToString(dr["OPUFCOM"]) },
                                    TelefoneComercial  = { DDD = Convert.ToString(dr["OPDDDCOM"]), NumeroTelefone = Convert.ToString(dr["OPFONECOM"]) },
                                    TelefoneCelular    = { DDD = Convert.ToString(dr["OPDDDCEL"]), NumeroTelefone = Convert.ToString(dr["OPFONECEL"]) },
                                    Email              = Convert.ToString(dr["OPEMAIL"]).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
                                    DadosCadastro      = { DataDeCadastro = Convert.ToDateTime(dr["OPDTCAD"]), UsuarioInclusao = Convert.ToString(dr["OPUSUCAD"]),
                                                           DataDeAlteracao = Convert.ToDateTime(dr["OPDTALT"]), UsuarioAlteracao = Convert.ToString(dr["OPUSUALT"]) }
                                };

            return operador;
        }

        #endregion
    }
}
