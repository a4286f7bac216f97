using System;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Data access for managers of promoters: each public method maps to one stored procedure,
    /// passing an object array in the procedure's parameter order; outputs are read back from the
    /// last element.
    /// </summary>
    internal class DispatcherGerente : DispatcherBaseJD
    {
        #region Stored Procedures

        private const String PROC_GERENTE_CONSULTA_DESCRICAO = "IXTEREN_SP_GERENTECONSULTA_DESCRICAO";
        private const String PROC_GERENTE_INCLUIR            = "IXTEREN_SP_GERENTE_INCLUIR";

        #endregion

        #region Métodos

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
        /// Descrição (nome) do gerente pelo código, devolvida no último parâmetro.
        /// </summary>
        public String ConsultarDescricaoGerente(Int32 pCodigoGerente)
        {
            Object[] camposBD = { pCodigoGerente, String.Empty.PadLeft(80, ' ') };
            AcessoTabelasIXTEREN.ObterRegistros(PROC_GERENTE_CONSULTA_DESCRICAO, ref camposBD);

            return Convert.ToString(camposBD[camposBD.Length - 1]);
        }

        #endregion
    }
}
