using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Falha que barra a importação de um modelo de esteira, com o motivo e a mensagem já formatada.
    /// </summary>
    public class FalhaImportacaoEsteiraException : Exception
    {
        public MotivoFalhaImportacaoEsteira Motivo { get; }

        /// <summary>
        /// A mensagem é um formato de string.Format quando há argumentos.
        /// </summary>
        public FalhaImportacaoEsteiraException(MotivoFalhaImportacaoEsteira pMotivo, string pMensagem, params object[] pArgs)
            : base(pArgs == null || pArgs.Length == 0 ? pMensagem : string.Format(pMensagem, pArgs))
        {
            Motivo = pMotivo;
        }
    }
}
