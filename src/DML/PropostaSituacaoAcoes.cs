/*
 * Serializable holder of three single-character flags. On a new instance each flag is the char
 * '\0' until it is set.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaSituacaoAcoes

    [Serializable]
    public class PropostaSituacaoAcoes
    {
        public char Aprovacao { get; set; }
        public char Pendencia { get; set; }
        public char Reprovacao { get; set; }
    }

    #endregion
}
