using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaSAA

    [Serializable]
    public class PropostaSAA
    {

    }

    #endregion

    #region Classe PropostasSAA

    [Serializable]
    public class PropostasSAA : List<PropostaSAA>
    {
        /// <summary>
        /// Construtor vazio (para outras peneiras...)
        /// </summary>
        public PropostasSAA() : base() { }
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="pList"></param>
        public PropostasSAA(List<PropostaSAA> pList) : base(pList) { }
    }

    #endregion
}
