/*
 * Pairs a proposal number with its DocumentoFormalizacao list. The list starts empty, so Add works
 * without a null check unless someone assigns null.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaFormalizacao

    [Serializable]
    public class PropostaFormalizacao
    {
        public int NumeroProposta { get; set; }
        public List<DocumentoFormalizacao> DocumentosFormalizacao { get; set; } = new List<DocumentoFormalizacao>();
    }

    #endregion
}
