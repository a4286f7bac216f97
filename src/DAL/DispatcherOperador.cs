using System;
using System.Collections.Generic;
using System.Linq;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Data access for sales operators: each public method maps to one stored procedure, passing an
    /// object array in the procedure's parameter order; outputs are read back from the last element.
    /// </summary>
    internal class DispatcherOperador : DispatcherBaseJD
    {
        #region Stored Procedures

        private const String PROC_OPERADOR_INCLUIR = "IXTEREN_SP_OPERADOR_INCLUIR";

        #endregion

        #region Métodos

        /// <summary>
        /// Realiza a inclusão do Operador e retorna o código gerado (último elemento). The e-mails
        /// travel joined as in the promoter, each kept address followed by ';'.
        /// </summary>
        public Int32 IncluirOperador(Operador pOpe)
        {
            String emails = String.Concat(pOpe.Email.Where(s => !String.IsNullOrWhiteSpace(s)).Select(s => s + ";"));
            Object[] dados = { pOpe.GerenteOperador.Codigo, pOpe.NomeOperador, pOpe.CPF, pOpe.NumeroCertificacao, pOpe.CodigoBanco,
                               pOpe.EnderecoComercial.CEP, pOpe.EnderecoComercial.Logradouro, pOpe.EnderecoComercial.Numero,
                               pOpe.EnderecoComercial.Complemento, pOpe.EnderecoComercial.Bairro, pOpe.EnderecoComercial.Cidade, pOpe.EnderecoComercial.UF,
                               pOpe.TelefoneComercial.DDD, pOpe.TelefoneComercial.NumeroTelefone, pOpe.TelefoneCelular.DDD, pOpe.TelefoneCelular.NumeroTelefone,
                               emails, pOpe.DadosCadastro.UsuarioInclusao, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_OPERADOR_INCLUIR, ref dados);

            return Convert.ToInt32(dados[dados.Length - 1]);
        }

        #endregion
    }
}
