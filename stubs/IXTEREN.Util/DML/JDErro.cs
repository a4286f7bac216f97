// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: raising an error
// with its code and message.
using System;

namespace IXTEREN.Util.DML
{
    public static class JDErro
    {
        /// <summary>
        /// Raises the error: throws a JDErroException carrying the code and the message.
        /// </summary>
        public static void GerarErro(int pCodigo, string pMensagem)
        {
            throw new JDErroException(pCodigo, pMensagem);
        }
    }

    /// <summary>
    /// An error raised by JDErro.GerarErro: its message and its code.
    /// </summary>
    public class JDErroException : Exception
    {
        public int Codigo { get; }

        public JDErroException(int pCodigo, string pMensagem) : base(pMensagem)
        {
            Codigo = pCodigo;
        }
    }
}
